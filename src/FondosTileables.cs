/*
 * Gives each background layer a random horizontal texture offset, so the tiled backdrop starts at
 * a different spot each time NuevaFaseFondos runs. That happens in Awake and whenever other code
 * calls it. Three layers are always shifted, and FondoCuarto only when CuatroFondos is set.
 */
using UnityEngine;

public class FondosTileables : MonoBehaviour
{
    [Header("Seleccion 3/4fondos")]
    public bool CuatroFondos;

    [Header("Refefernces-Prefabs Fondos")]
    public GameObject FondoTrasero;
    public GameObject FondoMedio;
    public GameObject PrimerPlano;
    public GameObject mainCam;

    [Header("En caso de 4 fondos")]
    public GameObject FondoCuarto;

    [Header("Offset magnitude")]
    public float MinOffSet;
    public float MaxOffSet = 10f;
    private float offset1, offset2, offset3, offset4;

    private MeshRenderer r_fondoTrasero, r_fondoMedio, r_fondoPrimerPlano, r_cuarto;

    private void Awake()
    {
        NuevaFaseFondos();
    }

    public void NuevaFaseFondos()
    {
        r_fondoTrasero = FondoTrasero.GetComponent<MeshRenderer>();
        r_fondoMedio = FondoMedio.GetComponent<MeshRenderer>();
        r_fondoPrimerPlano = PrimerPlano.GetComponent<MeshRenderer>();

        // The float overload includes both ends, so with MinOffSet 0 and MaxOffSet 10 each offset
        // lies anywhere from 0 to 10.
        offset1 = Random.Range(MinOffSet, MaxOffSet);
        offset2 = Random.Range(MinOffSet, MaxOffSet);
        offset3 = Random.Range(MinOffSet, MaxOffSet);

        // Changing sharedMaterial shifts every renderer that uses the same material, and no
        // per-renderer material copy is made.
        r_fondoTrasero.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offset1, 0));
        r_fondoMedio.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offset2, 0));
        r_fondoPrimerPlano.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offset3, 0));

        if (CuatroFondos)
        {
            r_cuarto = FondoCuarto.GetComponent<MeshRenderer>();
            offset4 = Random.Range(MinOffSet, MaxOffSet);
            r_cuarto.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offset4, 0));
        }
    }
}
