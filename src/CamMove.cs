using UnityEngine;

/// <summary>
/// Mission menu camera: moves forward while animamosCamara is set, the run-up before a mission loads.
/// </summary>
public class CamMove : MonoBehaviour
{
    public bool animamosCamara;
    public float velocidad = 10f;

    void Update()
    {
        if (animamosCamara)
        {
            transform.Translate(Vector3.forward * velocidad * Time.deltaTime);
        }
    }
}
