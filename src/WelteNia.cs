/*
 * Plays an intro. Awake silences the AudioSource, enables the Animator after one second and loads
 * the FirstMenu scene after four. Animation events call Evento1 and Evento2 with 1 to play sound1
 * and sound2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WelteNia : MonoBehaviour
{
    public Animator anim;

    public AudioSource audio;

    public AudioClip sound1;
    public AudioClip sound2;


    private void Awake()
    {
        anim = GetComponent<Animator>();

        audio = GetComponent<AudioSource>();
        audio.Stop();

        Invoke("ActivarAnimator", 1);

        Invoke("EntrarEnEscenca", 4f);
    }

    public void ActivarAnimator()
    {
        anim.enabled = true;

    }

    public void Evento1(int i)
    {
        if (i == 1)
        {
            audio.clip = sound1;
            audio.Play();
        }
    }

    public void Evento2(int j)
    {
        if (j == 1)
        {
            audio.clip = sound2;
            audio.Play();
        }
    }

    public void EntrarEnEscenca()
    {
        SceneManager.LoadScene("FirstMenu");
    }
}
