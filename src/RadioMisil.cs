/*
 * A steerable missile flies along its local x axis every physics step, turns on its circle
 * collider after about half a second, and after timetoDestroy seconds destroys autoprefab and
 * hands control back to the turn system. Awake finds the turn system and two tagged UI buttons and
 * hooks their clicks to RotateUp and RotateDown, which turn the missile until it has exploded. Any
 * collision spawns the explosion effect, hides both buttons and destroys the missile.
 */
using UnityEngine;
using UnityEngine.UI;

public class RadioMisil : MonoBehaviour
{
    public GameObject autoprefab;
    public float bulletSpeed;
    public float timetoDestroy = 8f;
    public GameObject exploefx;
    public CircleCollider2D circulo;

    public SistemaTurnos scriptTurn;

    public GameObject botonObj1;
    public Button boton1;
    public GameObject botonObj2;
    public Button boton2;

    /// <summary>
    /// Set on collision; both rotate handlers check it and do nothing once it is true.
    /// </summary>
    bool explot;
    public float angle =10;
    /// <summary>
    /// Seconds accumulated since the first physics step; it decides when the collider turns on and
    /// when the flight times out.
    /// </summary>
    private float activador;
    private void Awake()
    {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        circulo = GetComponent<CircleCollider2D>();
        // Starts off so nothing can be hit until activador passes 0.5 in FixedUpdate.
        circulo.enabled = false;

        botonObj1 = GameObject.FindWithTag("rotarup");
        boton1 = botonObj1.GetComponent<Button>();
        boton1.onClick.AddListener(RotateUp);
        
        botonObj2 = GameObject.FindWithTag("rotardown");
        boton2 = botonObj2.GetComponent<Button>();
        boton2.onClick.AddListener(RotateDown);
        
        
       
        
    }
    /// <summary>
    /// 0 flies toward negative x; any other value flies toward positive x.
    /// </summary>
    public int dir;
    bool act = true;
    private void FixedUpdate()
    {


        if (dir == 0)
        {
            transform.Translate(Vector3.right *-bulletSpeed * Time.deltaTime);
        }
        else
        {
            transform.Translate(Vector3.right * bulletSpeed* Time.deltaTime);
        }

        

       


        // With a 0.02 s fixed step, about 26 steps pass before the collider is enabled.
        if (activador <= 0.5f)
        {
            activador += 1f * Time.deltaTime;
        }
        else
        {
            // act makes the collider switch happen only once.
            if (act)
            {
                circulo.enabled = true;
                act = false;
            }

            activador += 1f * Time.deltaTime;

            // With the default 8, the flight ends about 8 seconds after launch.
            if (activador > timetoDestroy)
            {
                
                
                Destroy(autoprefab);
                
                scriptTurn.FuncionCorrutina();

            }
        }



    }

    void OnCollisionEnter2D()
    {

        Instantiate(exploefx, transform.position, Quaternion.identity);

        explot = true;

        // The rotation buttons are hidden because the missile they steer is gone.
        botonObj1.SetActive(false);
        botonObj2.SetActive(false);

        Destroy(gameObject);
    }



    public void RotateUp()
    {
        if (!explot)
        {
            
            // Rotating about the z axis by angle degrees, default 10 per click, raises the flight
            // of a dir 0 missile; RotateDown turns by the opposite sign.
            transform.Rotate(Vector3.forward * -angle);


        }
    }

    public void RotateDown()
    {

        if (!explot)
        {
            
            // Same turn as RotateUp with the opposite sign, so it lowers the flight of a dir 0
            // missile.
            transform.Rotate(Vector3.forward * angle);
        }
    }







}
