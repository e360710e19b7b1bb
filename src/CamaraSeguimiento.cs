using UnityEngine;

/// <summary>
/// On the main camera: while movimiento is set, follows target along x, kept within xMin..xMax.
/// </summary>
public class CamaraSeguimiento : MonoBehaviour
{
    public bool movimiento;
    public Transform target;
    public float xMin;
    public float xMax;

    void Update()
    {
        if (movimiento && target != null)
        {
            transform.position = new Vector3(Mathf.Clamp(target.position.x, xMin, xMax), transform.position.y, transform.position.z);
        }
    }
}
