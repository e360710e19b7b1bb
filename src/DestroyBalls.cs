/*
 * Governs a fired projectile: it counts collisions, damages the player or enemy it hits and ends
 * the shot through the turn system. Hitting a character or reaching numChoques collisions destroys
 * it after FuncionCorrutina; outliving timeMax destroys it after BotonTurno.
 */
using UnityEngine;

public class DestroyBalls : MonoBehaviour
{
    /// <summary>
    /// With the default of 4, the shot bursts on its fourth contact of any kind, walls and ground
    /// included.
    /// </summary>
    public int numChoques = 4;
    public int OnGround = 0;
    public float damage = 5f;
    public bool esBellota;
    public GameObject particulas;
    public bool esBala;
    public GameObject sonidoBala;
    public float timeMax = 15f;
    public SistemaTurnos scriptTurn;
    /// <summary>
    /// Seconds since the shot appeared, accumulated from Time.deltaTime.
    /// </summary>
    float crono;

    private void Awake()
    {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
    }
    private void Start()
    {
        
    }

    void Update()
    {  

        // A shot that's still alive after timeMax seconds calls BotonTurno once and is removed.
        if(crono < timeMax)
        {
            crono = crono + 1 * Time.deltaTime;
        }
        else
        {
            scriptTurn.BotonTurno();
            Destroy(this.gameObject);
        }
        
        if (OnGround >= numChoques)
        {
            // Acorns leave particles and bullets leave a sound object; a shot flagged as neither
            // simply disappears.
            if (esBellota == true)
            {
                Instantiate(particulas, this.transform.position, Quaternion.identity);
            }
            if (esBala == true)
            {
                Instantiate(sonidoBala, this.transform.position, Quaternion.identity);
            }
                scriptTurn.FuncionCorrutina();
                Destroy(this.gameObject);
        }      
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        // Every contact counts, including the one that hits a character just before the shot is
        // destroyed.
        OnGround = OnGround + 1;
        if(coll.gameObject.tag == "Player")
        {
            coll.gameObject.GetComponent<DisparoPlayer>().vida = coll.gameObject.GetComponent<DisparoPlayer>().vida - damage;
            coll.gameObject.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Daño",true);
            coll.gameObject.GetComponent<DisparoPlayer>().RecoverDamage();
            scriptTurn.FuncionCorrutina();
            Destroy(this.gameObject);
        }
        if (coll.gameObject.tag == "Enemy")
        {
            // In single-player games Enemy-tagged objects carry Enemigo; in multiplayer they are
            // players and take the same damage path as Player.
            if (scriptTurn.Multijugador == false)
            {
                if (coll.gameObject.GetComponent<Enemigo>().Camuflaje == false)
                {
                    coll.gameObject.GetComponent<Enemigo>().vida = coll.gameObject.GetComponent<Enemigo>().vida - damage;
                    coll.gameObject.GetComponent<Enemigo>().CerdoAnim.SetBool("damage", true);
                    scriptTurn.FuncionCorrutina();
                    Destroy(this.gameObject);
                }
                else
                {
                    // A camouflaged enemy loses its camouflage and takes half damage; with the
                    // default 5 it loses 2.5 life.
                    coll.gameObject.GetComponent<Enemigo>().QuitarCamuflaje();
                    coll.gameObject.GetComponent<Enemigo>().vida = coll.gameObject.GetComponent<Enemigo>().vida - (damage/2);
                    coll.gameObject.GetComponent<Enemigo>().CerdoAnim.SetBool("damage", true);
                    scriptTurn.FuncionCorrutina();
                    Destroy(this.gameObject);
                }
            }
            else
            {
                coll.gameObject.GetComponent<DisparoPlayer>().vida = coll.gameObject.GetComponent<DisparoPlayer>().vida - damage;
                coll.gameObject.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);
                coll.gameObject.GetComponent<DisparoPlayer>().RecoverDamage();
                scriptTurn.FuncionCorrutina();
                Destroy(this.gameObject);
            }
        }
    }
}
