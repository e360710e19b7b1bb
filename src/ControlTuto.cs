/*
 * Runs a scripted tutorial as a small state machine driven by the public estado field. Update
 * calls FuncionSecuencial every frame, and a nonzero estado schedules one step with Invoke before
 * being reset to 0, so each value starts its step just once. Diana targets write 3 to 7 into
 * estado when hit. Each step picks a voice clip by the saved language, plays it, swaps the visible
 * text panels and times its follow-up by the clip's length. The target steps also grant 100 ammo
 * of one weapon, refresh the ammo display and reveal the next target, and the last step hands
 * control to SistemaTurnos through Final.
 */
using UnityEngine;

public class ControlTuto : MonoBehaviour
{
    public Botones scriptBotones;
    public DisparoPlayer player;
    public AudioSource audio;
    public GameObject anteojosbuton;
    public GameObject botonSeleccion;
    public GameObject particulas;
    /// <summary>
    /// Set by SecuenciaSiete; once true, a CampoMinas call still pending from SecuenciaSeis does
    /// nothing.
    /// </summary>
    bool machacar2;
    /// <summary>
    /// Set by CuartaSecuencia; once true, a SecuenciaTresSegunda call still pending from
    /// TerceraSecuencia plays nothing.
    /// </summary>
    bool machacar;
    public SistemaTurnos scriptTurnos;
    public SAveManager savemanager;
    /// <summary>
    /// Copied from the save manager in Start; 0 selects the clips under the English header and 1
    /// the Spanish ones. Any other value leaves audio.clip unchanged and skips every Invoke placed
    /// inside a language branch.
    /// </summary>
    int lengua;

    public GameObject texto1;
    public GameObject texto2;
    public GameObject texto3;
    public GameObject texto4;
    public GameObject texto5;
    public GameObject texto6;
    public GameObject texto7;
    public GameObject texto8;
    public GameObject texto9;
   [Header("Ingles")]
    public AudioClip uno;
    public AudioClip dos;
    public AudioClip tres;
    public AudioClip cuatro;
    public AudioClip cinco;
    public AudioClip seis;
    public AudioClip siete;
    public AudioClip ocho;
    public AudioClip nueve;
    public AudioClip diez;
    [Header("Espanish")]

    public AudioClip unoE;
    public AudioClip dosE;
    public AudioClip tresE;
    public AudioClip cuatroE;
    public AudioClip cincoE;
    public AudioClip seisE;
    public AudioClip sieteE;
    public AudioClip ochoE;
    public AudioClip nueveE;
    public AudioClip diezE;

    public GameObject diana1;
    public GameObject diana2;
    public GameObject diana3;
    public GameObject diana4;
    public GameObject diana5;
    /// <summary>
    /// Starts at 1, so the first Update schedules PrimeraSecuencia. 0 means idle; FuncionSecuencial
    /// acts on 1 to 7 and ignores any other value.
    /// </summary>
    public int estado = 1;
    public AmmoAdmin ammoadmin;
    /// <summary>
    /// Each tag must exist in the scene, or GetComponent is called on null and throws. All nine
    /// panels are hidden here, before any step shows one.
    /// </summary>
    private void Awake()
    {
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        scriptBotones = GameObject.FindGameObjectWithTag("Movimientos").GetComponent<Botones>();
        audio = GetComponent<AudioSource>();
        anteojosbuton = GameObject.FindGameObjectWithTag("Anteojos");
        botonSeleccion = GameObject.FindGameObjectWithTag("seleccion");
        ammoadmin = GameObject.FindGameObjectWithTag("ammoadmin").GetComponent<AmmoAdmin>();
        texto1.SetActive(false);
        texto2.SetActive(false);
        texto3.SetActive(false);
        texto4.SetActive(false);
        texto5.SetActive(false);
        texto6.SetActive(false);
        texto7.SetActive(false);
        texto8.SetActive(false);
        texto9.SetActive(false);
    }
    void Start()
    {
        // Read in Start, after every scene object's Awake has run.
        lengua = savemanager.idioma;
        anteojosbuton.SetActive(false);
        botonSeleccion.SetActive(false);
        // Only the first target is visible; each later one is revealed by the step that follows
        // the previous target's hit.
        diana1.SetActive(true);
        diana2.SetActive(false);
        diana3.SetActive(false);
        diana4.SetActive(false);
        diana5.SetActive(false);
    }
    void Update()
    {
        FuncionSecuencial();
    }
    /// <summary>
    /// Invoke finds methods by their string name, so renaming any step method means changing the
    /// matching string as well.
    /// </summary>
    public void FuncionSecuencial()
    {
        switch (estado)
        {
            case (1):
                // Delays are in seconds. Resetting estado right after Invoke is what stops the
                // next frame from scheduling the same step again.
                Invoke("PrimeraSecuencia", 1);
                estado = 0;
                break;
            case (2):
                Invoke("TerceraSecuencia", 1);
                estado = 0;
                break;
            case (3):
                // The hit target is hidden and particles appear at this controller's position, not
                // the target's; the next step follows half a second later.
                diana1.SetActive(false);
                Instantiate(particulas,transform.position,Quaternion.identity);
                Invoke("CuartaSecuencia", 0.5f);
                estado = 0;
                break;
            case (4):
                diana2.SetActive(false);
                Instantiate(particulas, transform.position, Quaternion.identity);
                Invoke("SecuenciaCinco", 0.5f);
                estado = 0;
                break;
            case (5):
                diana3.SetActive(false);
                Invoke("SecuenciaSeis", 0.5f);
                estado = 0;
                break;
            case (6):
                diana4.SetActive(false);
                Invoke("SecuenciaSiete", 0.5f);
                estado = 0;
                break;
            case (7):
                diana5.SetActive(false);
                // The closing step stops any voice still playing and hides every earlier panel
                // before showing the last one.
                audio.Stop();
                ApIm();
                ApIm2();
                ApIm3();
                ApIm4();
                ApIm5();
                ApagarImagenes();
                texto9.SetActive(true);
                if (lengua == 0)
                {
                    audio.clip = diez;
                    // With a 3-second clip, texto9 is hidden after 3 s, while Final runs at 4 s
                    // regardless of the clip length.
                    Invoke("ApIm6", diez.length);
                }
                if (lengua == 1)
                {
                    audio.clip = diezE;
                    Invoke("ApIm6", diezE.length);
                }
                audio.Play();
                Invoke("Final", 4f);
                estado = 0;
                break;
        }
    }
    public void PrimeraSecuencia()
    {
        // SegundaSecuencia is timed to start when this clip ends; with an 8-second clip it runs 8
        // s after this method, about 9 s after the first Update.
        if(lengua == 0)
        {
            audio.clip = uno;
            Invoke("SegundaSecuencia", uno.length);
        }
        if (lengua == 1)
        {
            audio.clip = unoE;
            Invoke("SegundaSecuencia", unoE.length);
        }
        audio.Play();
        texto1.SetActive(true);
        texto2.SetActive(false);
        texto3.SetActive(false);
        texto4.SetActive(false);
    }
    public void SegundaSecuencia()
    {
        texto1.SetActive(false);
        texto2.SetActive(true);
        texto3.SetActive(false);
        texto4.SetActive(false);
        if (lengua == 0)
        {
            audio.clip = dos;
        }
        if (lengua == 1)
        {
            audio.clip = dosE;
        }
        audio.Play();
        // The scope button appears a fixed 6 s into the second clip, whatever that clip's length.
        Invoke("AbrirAnteojos",6f);
        //Scope
    }
    public void AbrirAnteojos()
    {
        anteojosbuton.SetActive(true);
    }
    public void TerceraSecuencia()
    {
        // Cuts off the second clip if it is still playing when this step begins.
        audio.Stop();
        texto1.SetActive(false);
        texto2.SetActive(false);
        texto3.SetActive(true);
        texto4.SetActive(false);
        if (lengua == 0)
        {
            audio.clip = cuatro;
            Invoke("SecuenciaTresSegunda",cuatro.length);
        }
        if (lengua == 1)
        {
            audio.clip = cuatroE;
            Invoke("SecuenciaTresSegunda", cuatroE.length);
        }
        audio.Play();
        // The weapon selection button appears 2 s into this step while the clip keeps playing.
        Invoke("AbrirArmas", 2f);
    }
    public void AbrirArmas()
    {
        botonSeleccion.SetActive(true);
    }
    /// <summary>
    /// Hides only the first three panels; texto4 to texto9 each have their own ApIm method so they
    /// can be timed separately.
    /// </summary>
    public void ApagarImagenes()
    {
        texto1.SetActive(false);
        texto2.SetActive(false);
        texto3.SetActive(false);

    }
    public void ApIm()
    {
        texto4.SetActive(false);
    }
    public void ApIm2()
    {
        texto5.SetActive(false);
    }
    public void ApIm3()
    {
        texto6.SetActive(false);
    }
    public void ApIm4()
    {
        texto7.SetActive(false);
    }
    public void ApIm5()
    {
        texto8.SetActive(false);
    }
    public void ApIm6()
    {
        texto9.SetActive(false);
    }

    //turno3
    public void SecuenciaTresSegunda()
    {
        // Skipped once the first target has been hit, because CuartaSecuencia sets machacar before
        // this delayed call fires.
        if (machacar == false)
        {
            audio.Stop();
            if (lengua == 0)
            {
                audio.clip = cinco;
                Invoke("ApagarImagenes", cinco.length);

            }
            if (lengua == 1)
            {
                audio.clip = cincoE;
                Invoke("ApagarImagenes", cincoE.length);
            }
            audio.Play();
        }
    }

    //turno4
    public void CuartaSecuencia()
    {
        audio.Stop();
        if (lengua == 0)
        {
            audio.clip = seis;
        }
        if (lengua == 1)
        {
            audio.clip = seisE;
        }
        ApagarImagenes();
        texto4.SetActive(true);
        // The grenade panel stays a fixed 20 s instead of following the clip length.
        Invoke("ApIm", 20);
        audio.Play();
        machacar = true;
        // Grants 100 grenades and marks them collected, then asks the ammo display to refresh from
        // the player before the second target appears.
        player.grenadeamount = 100;
        player.GranadaRecogidas = true;
        ammoadmin.updateammo(player);
        diana2.SetActive(true);
    }

    //turno5
    public void SecuenciaCinco()
    {
        audio.Stop();
        if (lengua == 0)
        {
            audio.clip = siete;
            Invoke("ApIm2", siete.length);
        }
        if (lengua == 1)
        {
            audio.clip = sieteE;
            Invoke("ApIm2", sieteE.length);
        }
        ApagarImagenes();
        // Hides the grenade panel at once when this step begins before its 20 s timer.
        ApIm();
        texto5.SetActive(true);          
        audio.Play();
        // Same grant pattern as CuartaSecuencia, here for missiles.
        player.missilamount = 100;
        player.MisilRecogido = true;
        ammoadmin.updateammo(player);
        diana3.SetActive(true);
    }
    //turno6
    public void SecuenciaSeis()
    {
        audio.Stop();
        if (lengua == 0)
        {
            audio.clip = ocho;
            Invoke("ApIm3", ocho.length);
            // CampoMinas is queued for the same moment as ApIm3, so the mine explanation replaces
            // this panel when the clip ends.
            Invoke("CampoMinas", ocho.length);
        }
        if (lengua == 1)
        {
            audio.clip = ochoE;
            Invoke("ApIm3", ochoE.length);
            Invoke("CampoMinas", ochoE.length);
        }
        ApagarImagenes();
        ApIm();
        ApIm2();
        texto6.SetActive(true);
        audio.Play();
        player.radiomissilamount = 100;
        player.RadioMisilRecogido = true;
        ammoadmin.updateammo(player);
        diana4.SetActive(true);
    }
    //turno 6 segunda
    public void CampoMinas()
    {
        // Runs only if the fourth target has not been hit yet, so a late call cannot interrupt the
        // next step's voice.
        if(machacar2 == false)
        {
            ApIm();
            ApIm2();
            ApIm3();
            ApagarImagenes();
            texto7.SetActive(true);
            audio.Stop();
            if (lengua == 0)
            {
                audio.clip = tres;
                Invoke("ApIm4", tres.length);
            }
            if (lengua == 1)
            {
                audio.clip = tresE;
                Invoke("ApIm4", tresE.length);
            }
            audio.Play();
        }
        
    }
    //turno7
    public void SecuenciaSiete()
    {
        audio.Stop();
        // Set first so the CampoMinas call still pending from the previous step no longer plays
        // anything.
        machacar2 = true;
        if (lengua == 0)
        {
            audio.clip = nueve;
            Invoke("ApIm5", nueve.length);
        }
        if (lengua == 1)
        {
            audio.clip = nueveE;
            Invoke("ApIm5", nueveE.length);
        }
        ApIm();
        ApIm2();
        ApIm3();
        ApIm4();
        ApagarImagenes();
        texto8.SetActive(true);
        audio.Play();
        player.rayoamount = 100;
        player.RayoReocida = true;
        ammoadmin.updateammo(player);
        diana5.SetActive(true);  
    }
    public void Final()
    {
        
        // Runs 4 s after the closing step began; hands play to the turn system and hides both
        // tutorial buttons.
        scriptTurnos.PasarTutorial();
        anteojosbuton.SetActive(false);
        botonSeleccion.SetActive(false);
    }
}
