using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Turn system. The players' side starts; each shot that ends calls FuncionCorrutina, which after a
/// short wait hands the turn to the next unit of the other side. In single player the computer's
/// unit attacks through its Animator, and its acorn ending calls FuncionCorrutina again.
/// </summary>
public class SistemaTurnos : MonoBehaviour
{
    public List<GameObject> players;
    public List<GameObject> enemigos;
    public bool Multijugador;
    /// <summary>
    /// True while the players' side has the turn; in multiplayer the other side is enemigos.
    /// </summary>
    public bool turnPl = true;
    /// <summary>
    /// True while a turn change runs; movement is blocked meanwhile.
    /// </summary>
    public bool corrutinaOn;
    public bool noDisparo = true;
    public bool isPressed;
    public float esperaTurno = 2f;

    public Renderer cronoRender;
    public GameObject Scope;
    public GameObject botonRayo1;
    public GameObject botonRayo2;
    [Header("Disparo y punteria")]
    public GameObject botonGranada;
    public GameObject botonUp;
    public GameObject botonDown;
    public AmmoAdmin ammoadmin;

    int indicePlayer = -1;
    int indiceEnemigo = -1;

    void Awake()
    {
        ammoadmin = GameObject.FindGameObjectWithTag("ammoadmin").GetComponent<AmmoAdmin>();
    }

    void Start()
    {
        DarTurno(true);
    }

    void Update()
    {
        isPressed = Input.GetMouseButton(0);
    }

    /// <summary>
    /// A shot has ended. A call while a turn change runs changes nothing.
    /// </summary>
    public void FuncionCorrutina()
    {
        if (!corrutinaOn)
        {
            StartCoroutine(CambioTurno());
        }
    }

    IEnumerator CambioTurno()
    {
        corrutinaOn = true;
        yield return new WaitForSeconds(esperaTurno);
        DarTurno(!turnPl);
        noDisparo = true;
        corrutinaOn = false;
    }

    /// <summary>
    /// End-turn button: the unit with the turn puts its weapon away and the turn passes.
    /// </summary>
    public void BotonTurno()
    {
        if (!corrutinaOn)
        {
            foreach (DisparoPlayer unidad in UnidadesHumanas())
            {
                if (unidad.turno)
                {
                    unidad.armaEnMano = false;
                    unidad.scriptcerdo.PierdeTurnoGuardaArma();
                }
            }
        }
        FuncionCorrutina();
    }

    public void PasarTutorial()
    {
        SceneManager.LoadScene("FirstMenu");
    }

    List<DisparoPlayer> UnidadesHumanas()
    {
        List<DisparoPlayer> unidades = new List<DisparoPlayer>();
        foreach (GameObject p in players)
        {
            unidades.Add(p.GetComponent<DisparoPlayer>());
        }
        if (Multijugador)
        {
            foreach (GameObject e in enemigos)
            {
                unidades.Add(e.GetComponent<DisparoPlayer>());
            }
        }
        return unidades;
    }

    /// <summary>
    /// Gives the turn to the next unit of one side. A unit asleep sleeps through that turn and
    /// wakes; when the whole side sleeps, the turn goes back to the other side.
    /// </summary>
    void DarTurno(bool aPlayers)
    {
        foreach (DisparoPlayer unidad in UnidadesHumanas())
        {
            unidad.turno = false;
        }
        turnPl = aPlayers;
        List<GameObject> lado = aPlayers ? players : enemigos;
        bool humano = aPlayers || Multijugador;
        for (int k = 0; k < lado.Count; k++)
        {
            if (aPlayers)
            {
                indicePlayer = (indicePlayer + 1) % lado.Count;
            }
            else
            {
                indiceEnemigo = (indiceEnemigo + 1) % lado.Count;
            }
            int i = aPlayers ? indicePlayer : indiceEnemigo;
            if (humano)
            {
                DisparoPlayer unidad = lado[i].GetComponent<DisparoPlayer>();
                if (unidad.dormido)
                {
                    unidad.dormido = false;
                    continue;
                }
                unidad.turno = true;
                ammoadmin.updateammo(unidad);
            }
            else
            {
                Enemigo enemigo = lado[i].GetComponent<Enemigo>();
                if (enemigo.dormido)
                {
                    enemigo.dormido = false;
                    continue;
                }
                enemigo.CerdoAnim.SetBool("ataque", true);
            }
            Scope.SetActive(false);
            botonRayo1.SetActive(false);
            botonRayo2.SetActive(false);
            botonGranada.SetActive(humano);
            botonUp.SetActive(humano);
            botonDown.SetActive(humano);
            return;
        }
        if ((aPlayers ? enemigos : players).Count > 0)
        {
            DarTurno(!aPlayers);
        }
    }
}
