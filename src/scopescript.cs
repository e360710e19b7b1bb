/*
 * Moves a crosshair sideways while one of two UI buttons is held. oaoao and asgag start and stop
 * leftward motion, and rigth and rigth2 do the same for rightward motion. Update moves it at
 * velocity units per second and keeps it 4 units inside the camera's xMin and xMax.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class scopescript : MonoBehaviour
{


    public bool pointerDown;

    public bool pointerDown1;

    public float velocity;

    public GameObject cross;
    public CamaraSeguimiento scriptCam;

    private void Awake()
    {
        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
    }







    void Update()
    {
        if (pointerDown)
        {
            // With xMin 0, leftward motion stops once the cross is at x 4 or less.
            if(cross.GetComponent<Transform>().position.x > scriptCam.xMin + 4)
            {
                cross.transform.Translate(Vector3.left * Time.deltaTime * velocity);
            }
          

        }
        if (pointerDown1)
        {
            if (cross.GetComponent<Transform>().position.x < scriptCam.xMax - 4)
            {
                cross.transform.Translate(Vector3.right * Time.deltaTime * velocity);
            }
        }


    }




    /// <summary>
    /// Update touches cross only while a flag is set, and the flags are set only after this lookup.
    /// </summary>
    public void oaoao()

    {

        cross = GameObject.FindWithTag("cross");
        // Any x up to xMax allows leftward motion; the 4-unit margin is enforced in Update.
        if (cross.GetComponent<Transform>().position.x <= scriptCam.xMax)
        {
            pointerDown = true;
        }
        else
        {
            pointerDown = false;
        }
        

    }
    public void asgag()

    {
        pointerDown = false;
    }

    public void rigth()

    {
        cross = GameObject.FindWithTag("cross");
        // Any x from xMin up allows rightward motion; Update stops it 4 units before xMax.
        if(cross.GetComponent<Transform>().position.x >= scriptCam.xMin)
        {
            pointerDown1 = true;
        }
        else
        {
            pointerDown1 = false;
        }
        

    }
    public void rigth2()

    {
        pointerDown1 = false;
    }






}
