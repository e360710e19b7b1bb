using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A unit of the players' side (of both sides in multiplayer): its life, turn, sleep and ground
/// state, the weapons it has picked up, and its model's animations.
/// </summary>
public class DisparoPlayer : MonoBehaviour
{
    public bool turno;
    public float vida = 100f;
    public bool dormido;
    /// <summary>
    /// True while the unit touches something below it.
    /// </summary>
    public bool OnGround;
    public bool armaEnMano;
    public SistemaTurnos scriptTurnos;
    /// <summary>
    /// The script on the unit's model, which holds its Animator.
    /// </summary>
    public ScriptCerdo scriptcerdo;
    public float tiempoDaño = 1f;

    [Header("Municiones")]
    public int grenadeamount;
    public int precisionamount;
    public int rayoamount;
    public int venenoamount;
    public int granadafuerteamount;
    public int sedanteamount;
    public int missilamount;
    public int radiomissilamount;
    public int napalmamount;
    public int curacionamount;
    public int paintamount;
    public int multipleamount;

    [Header("Recogidas")]
    public bool GranadaRecogidas;
    public bool GranadaPrecisionRecogida;
    public bool RayoReocida;
    public bool VenenoRecogido;
    public bool GranadaFuerteRecogida;
    public bool SedanteRecogida;
    public bool MisilRecogido;
    public bool RadioMisilRecogido;
    public bool NapalRecogido;
    public bool GranadaCurativaRecogida;
    public bool RefuerzosRecogidos;
    public bool MultipleRecogida;

    Animator anim;
    List<GameObject> suelos = new List<GameObject>();

    void Awake()
    {
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        scriptcerdo = GetComponentInChildren<ScriptCerdo>();
        anim = scriptcerdo.GetComponent<Animator>();
    }

    /// <summary>
    /// Clears the hurt animation after tiempoDaño seconds.
    /// </summary>
    public void RecoverDamage()
    {
        Invoke("QuitarDaño", tiempoDaño);
    }

    public void QuitarDaño()
    {
        anim.SetBool("Daño", false);
    }

    public void Andamos()
    {
        anim.SetBool("andar", true);
    }

    public void DejardeAndar()
    {
        anim.SetBool("andar", false);
    }

    public void ConexionSalto()
    {
        anim.SetBool("salto", true);
    }

    /// <summary>
    /// Stops aiming: the scope is hidden and the weapon put away.
    /// </summary>
    public void ParaScope()
    {
        scriptTurnos.Scope.SetActive(false);
        armaEnMano = false;
        scriptcerdo.PierdeTurnoGuardaArma();
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.transform.position.y < transform.position.y)
        {
            suelos.Add(coll.gameObject);
            OnGround = true;
            anim.SetBool("salto", false);
        }
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        suelos.Remove(coll.gameObject);
        OnGround = suelos.Count > 0;
    }
}
