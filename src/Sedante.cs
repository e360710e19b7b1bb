/*
 * A sleep dart that, on hitting a Player-tagged object or an Enemy-tagged one, marks the target
 * asleep, subtracts damage from its vida, starts its damage animation, plays the pop clip,
 * advances the turn, spawns Ronquido and removes itself 0.2 s later. In multiplayer, Enemy-tagged
 * targets are handled through DisparoPlayer; in single player, through Enemigo. If nothing is hit,
 * End runs after 6 seconds, plays the pop clip and advances the turn.
 */
using UnityEngine;

public class Sedante : MonoBehaviour
{

    public SistemaTurnos scriptTurn;

    public float damage = 2.0f;
    public CircleCollider2D collid;

    public GameObject Ronquido;

    public AudioSource source;
    public AudioClip pop;

    void Awake()
    {
        scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        source = GetComponent<AudioSource>();
        collid = GetComponent<CircleCollider2D>();
        // Invoke belongs to this component, so it does not fire once the object has been
        // destroyed.
        Invoke("End", 6f);
    }


    void OnCollisionEnter2D(Collision2D coll)

    {





        // Collisions with objects of any other tag change nothing.
        if (coll.gameObject.tag == "Player")
        {

            coll.gameObject.GetComponent<DisparoPlayer>().dormido = true;

            coll.gameObject.GetComponent<DisparoPlayer>().vida -= damage;

            // The player animator uses the bool "Daño", while the Enemigo branch sets "damage".
            coll.gameObject.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);

            // Only DisparoPlayer targets get RecoverDamage; the Enemigo branch does not call it.
            coll.gameObject.GetComponent<DisparoPlayer>().RecoverDamage();
            source.Stop();
            source.clip = pop;
            source.Play();

            scriptTurn.FuncionCorrutina();
            Instantiate(Ronquido, transform.position, Quaternion.identity);
            // The 0.2 s delay lets the pop start, and the collider is disabled at once so no
            // second contact advances the turn again.
            Destroy(gameObject, 0.2f);
            collid.enabled = false;
        }

        // Multijugador decides which component an Enemy-tagged target is read through.
        if(scriptTurn.Multijugador != true)
        {
            if (coll.gameObject.tag == "Enemy")
            {

                coll.gameObject.GetComponent<Enemigo>().dormido = true;

                coll.gameObject.GetComponent<Enemigo>().vida -= damage;

                coll.gameObject.GetComponent<Enemigo>().CerdoAnim.SetBool("damage", true);


                source.Stop();
                source.clip = pop;
                source.Play();


                scriptTurn.FuncionCorrutina();
                Instantiate(Ronquido, transform.position, Quaternion.identity);
                Destroy(gameObject, 0.2f);
                collid.enabled = false;
            }


        }
        else
        {
            if (coll.gameObject.tag == "Enemy")
            {

                // In multiplayer the opposing Enemy-tagged character carries DisparoPlayer rather
                // than Enemigo.
                coll.gameObject.GetComponent<DisparoPlayer>().dormido = true;

                coll.gameObject.GetComponent<DisparoPlayer>().vida -= damage;

                coll.gameObject.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetBool("Daño", true);

                coll.gameObject.GetComponent<DisparoPlayer>().RecoverDamage();
                source.Stop();
                source.clip = pop;
                source.Play();

                scriptTurn.FuncionCorrutina();
                Instantiate(Ronquido, transform.position, Quaternion.identity);
                Destroy(gameObject, 0.2f);
                collid.enabled = false;
            }
        }
























    }
    /// <summary>
    /// The timeout path plays the pop and advances the turn without touching any target.
    /// </summary>
    public void End()
    {   
        
            source.Stop();
        source.clip = pop;
        source.Play();
        scriptTurn.FuncionCorrutina();
            Destroy(gameObject, 0.2f);


       
    }




}
