/*
 * Receives animation events for an enemy. The Animator calls these methods with an int, and each
 * acts only when the value is 1. Speech spans two frames: EmpezarHablar picks a random clip index
 * and sets Hablamos, then Update plays that clip in the saved language. Invoke calls
 * FinConversacion when the clip ends, which sets terminaHablar and stops the source. The other
 * events show or hide bellotaEnMano, fire through the Enemigo script, play its damage clip or
 * spawn effect prefabs.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventosEnemigos : MonoBehaviour
{

    public int forevento;
    public int foridle;
    public int sacararma;
    public int paradisparo;

    public int hablar;

    public bool Hablamos;

    public Animator Anim;

    public Enemigo ScriptEnemigo;

    [Header("ingles")]
    public List<AudioClip> listaVoces; 
    [Header("espanis")]
    public List<AudioClip> listaVoces2;
    private int selecSource;

    private SAveManager savemanager;
    public AudioSource source;

    public int pedete;
    public int erupt;
    [Header("Detalles")]
    public GameObject prefabPedo;
    public GameObject prefabEructo;
    public Transform posPedo;
    public Transform posEructo;


    private void Awake(){

        // Awake needs an object tagged GameController with SAveManager, since Update reads its
        // idioma every frame while Hablamos is set.
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();

        Anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
        // This silences the source at start; only a speech event leads Update to assign and play a
        // clip.
        source.Stop();
    }

    private void Update(){
        if(Hablamos == true){
            if (savemanager.idioma == 0){
                source.clip = listaVoces[selecSource];
                // Example: index 10 gives 0.7, index 30 gives 0.4, and index 90 first gets 0.7 and
                // is then overridden to 0.35 by the last test.
                if (selecSource < 27 || selecSource >= 57)
                {
                    source.volume = .7f;
                }

                if (selecSource >= 27 && selecSource < 57)
                {
                    source.volume = .4f;
                }

                if (selecSource >= 85)
                {
                    source.volume = .35f;
                }
                source.Play();
                // Hablamos is cleared right after, so each speech event plays one clip.
                Invoke("FinConversacion", source.clip.length);
                Hablamos = false;
            }

            // The Spanish list is indexed with a value drawn from the English list's size, so
            // listaVoces2 needs at least listaVoces.Count clips. An idioma other than 0 or 1
            // plays nothing and leaves Hablamos set.
            if (savemanager.idioma == 1)
            {
                source.volume = .4f;
                source.clip = listaVoces2[selecSource];
                source.Play();
                Invoke("FinConversacion", source.clip.length);
                Hablamos = false;
            }
            
        }
    }

    public void FinConversacion(){
        Anim.SetBool("terminaHablar", true);
        source.Stop();
    }

    /// <summary>
    /// Only the value 1 clears the damage bool; forevento is then set back to 0.
    /// </summary>
    public void EventoAnim(int estad){
        forevento = estad;

        if (forevento == 1) {
            Anim.SetBool("damage",false);
            forevento = 0;
        }
    }

    public void EventSound(int value){
        if(value == 1){
            ScriptEnemigo.source.clip = ScriptEnemigo.damageclip;
            ScriptEnemigo.source.Play();
        }
    }

    public void RestoreIdle(int rest) {
        foridle = rest;

        if (foridle == 1) {
            Anim.SetInteger("idle",0);
        }
    }

    public void EventSacarArma(int now){
        sacararma = now;

        if (sacararma == 1) {
            ScriptEnemigo.bellotaEnMano.SetActive(true);
        }
    }

    public void EventDisparo(int disp){
        paradisparo = disp;

        // DisparaEnemigo is called before bellotaEnMano is hidden.
        if (paradisparo == 1) {
            ScriptEnemigo.DisparaEnemigo();
            ScriptEnemigo.bellotaEnMano.SetActive(false);
        }
    }

    public void EmpezarHablar(int habl){
        hablar = habl;

        if(hablar == 1)
        {
            Debug.Log("Eventoo");
            Hablamos = true;
            // The integer max is exclusive, so with 90 clips the index runs 0 to 89.
            selecSource = Random.Range(0, listaVoces.Count);
            hablar = 0;
        }
    }

    public void FrenteActivoEvent(){

    }

    /// <summary>
    /// Each call with 1 spawns one prefabPedo at posPedo's position; Eruptar does the same with
    /// prefabEructo at posEructo.
    /// </summary>
    public void Peerse(int now){
        pedete = now;
        if(pedete == 1)
        {
            Instantiate(prefabPedo, posPedo.position, Quaternion.identity);
            pedete = 0;
        }
    }

    public void Eruptar(int nowe){
        erupt = nowe;
        if (erupt == 1)
        {
            Instantiate(prefabEructo, posEructo.position, Quaternion.identity);
            erupt = 0;
        }
    }

}
