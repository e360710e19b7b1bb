using UnityEngine;

/// <summary>
/// A computer unit in single player. Its attack animation's events take the acorn out and throw it
/// with DisparaEnemigo.
/// </summary>
public class Enemigo : MonoBehaviour
{
    public float vida = 100f;
    public bool Camuflaje;
    public bool dormido;
    public Animator CerdoAnim;
    public AudioSource source;
    public AudioClip damageclip;
    public GameObject bellotaEnMano;
    /// <summary>
    /// The acorn thrown: a DestroyBalls shot with esBellota.
    /// </summary>
    public GameObject prefabBellota;
    public float fuerzaLanzamiento = 20f;
    public SistemaTurnos scriptTurnos;

    void Awake()
    {
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        CerdoAnim = GetComponentInChildren<Animator>();
        source = GetComponent<AudioSource>();
    }

    public void QuitarCamuflaje()
    {
        Camuflaje = false;
    }

    /// <summary>
    /// Ends the attack and throws the acorn from the hand toward a unit of the players' side.
    /// </summary>
    public void DisparaEnemigo()
    {
        CerdoAnim.SetBool("ataque", false);
        Transform objetivo = scriptTurnos.players[Random.Range(0, scriptTurnos.players.Count)].transform;
        GameObject bellota = Instantiate(prefabBellota, bellotaEnMano.transform.position, Quaternion.identity);
        Vector3 direccion = (objetivo.position - bellotaEnMano.transform.position).normalized;
        bellota.GetComponent<Rigidbody2D>().AddForce(direccion * fuerzaLanzamiento, ForceMode2D.Impulse);
    }
}
