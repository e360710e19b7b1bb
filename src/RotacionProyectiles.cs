/*
 * Spins a projectile every frame by per-axis angles chosen once in Awake, and stops for good when
 * the first 2D collision contact ends.
 */
using UnityEngine;

public class RotacionProyectiles : MonoBehaviour
{

    [Header("Rotaciones")]
    public bool X;
    public bool Y;
    public bool Z;

    float rotationx;
    float rotationy;
    float rotationz;

    bool activado = true;
    void Awake()
    {
        // Each enabled axis gets a random 10 to 30 degrees per frame; a disabled axis gets 0.
        if (X) {
            rotationx = Random.Range(10f, 30f);
        }
        else
        {
            rotationx = 0;
        }
        if (Y) {
            rotationy = Random.Range(10f, 30f);

        }
        else
        {
            rotationy = 0;
        }
        if (Z)
        {
            rotationz = Random.Range(10f, 30f);
        }
        else
        {
            rotationz = 0;
        }


    }

    // Update is called once per frame
    void Update()
    {
        if (activado)
        {
            // The angles are not scaled by Time.deltaTime, so spin speed depends on frame rate.
            this.transform.Rotate(rotationx, rotationy, rotationz);
        }
      
    }


    private void OnCollisionExit2D(Collision2D coll)
    {
       
       
            // Nothing sets it back to true, so the projectile stays still after this.
            activado = false;

        
    }
}
