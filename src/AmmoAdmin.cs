/*
 * Shows or hides the twelve weapon buttons for the unit about to play. SistemaTurnos.DarTurno
 * calls updateammo with that unit, and updateammo passes each weapon's pickup flag and count to
 * MostrarBoton, which sets that button's visibility and its Text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The weapon buttons. A weapon's button shows while the unit has picked the weapon up and holds at
/// least one, with the count in its Text.
/// </summary>
public class AmmoAdmin : MonoBehaviour
{
    public GameObject botngranada;
    public GameObject botnprecision;
    public GameObject botnrayo;
    public GameObject botnveneno;
    public GameObject botgranadaFuerte;
    public GameObject botnsedante;
    public GameObject botnmissil;
    public GameObject botnradiomissil;
    public GameObject botnnapalm;
    public GameObject botncuracion;
    public GameObject botnpintura;
    public GameObject botnmultiple;

    public void updateammo(DisparoPlayer player)
    {
        MostrarBoton(botngranada, player.GranadaRecogidas, player.grenadeamount);
        MostrarBoton(botnprecision, player.GranadaPrecisionRecogida, player.precisionamount);
        MostrarBoton(botnrayo, player.RayoReocida, player.rayoamount);
        MostrarBoton(botnveneno, player.VenenoRecogido, player.venenoamount);
        MostrarBoton(botgranadaFuerte, player.GranadaFuerteRecogida, player.granadafuerteamount);
        MostrarBoton(botnsedante, player.SedanteRecogida, player.sedanteamount);
        MostrarBoton(botnmissil, player.MisilRecogido, player.missilamount);
        MostrarBoton(botnradiomissil, player.RadioMisilRecogido, player.radiomissilamount);
        MostrarBoton(botnnapalm, player.NapalRecogido, player.napalmamount);
        MostrarBoton(botncuracion, player.GranadaCurativaRecogida, player.curacionamount);
        MostrarBoton(botnpintura, player.RefuerzosRecogidos, player.paintamount);
        MostrarBoton(botnmultiple, player.MultipleRecogida, player.multipleamount);
    }

    void MostrarBoton(GameObject boton, bool recogida, int cantidad)
    {
        // A button shows only when the weapon has been picked up and at least one is left. A
        // weapon picked up with a count of 0 is hidden, and so is a count of 3 that was never
        // picked up.
        boton.SetActive(recogida && cantidad > 0);
        // The count is written even when the button is hidden. Passing true to
        // GetComponentInChildren lets it find the Text under a button that the line above has just
        // made inactive.
        boton.GetComponentInChildren<Text>(true).text = "" + cantidad;
    }
}
