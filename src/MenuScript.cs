/*
 * Handles menu buttons: most of them show the Loading object and then load a scene by name. Others
 * quit the app, open store or social pages, or try the Facebook app before falling back to the web
 * page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour {

	public GameObject Loading;
	public Animator anim;
	public AudioSource audio;
	public GameObject seleccionColor;

	void Start () {
		Loading.SetActive(false);
	}

	public void campaign () {
		Loading.SetActive(true);
		SceneManager.LoadScene("MenuCampaña");
	}

	/// <summary>
	/// Plays the transition animation and sound, then loads the upgrade menu 1.5 seconds later.
	/// Invoke uses the method name as a string, so renaming upgrademenu breaks the call.
	/// </summary>
	public void CambiartoUpgrade () {
		anim.enabled = true;
		audio.Play();
		seleccionColor.SetActive(false);
		Invoke("upgrademenu", 1.5f);
	}

	public void misions () {
		Loading.SetActive(true);
		SceneManager.LoadScene("MenuCampaña");
	}

	public void upgrademenu () {
		Loading.SetActive(true);
		SceneManager.LoadScene("UpgradeMenu");
	}

	public void tutorial () {
		Loading.SetActive(true);
		SceneManager.LoadScene("Tutorial");
	}

	public void AbrirMultijugador () {
		Loading.SetActive(true);
		SceneManager.LoadScene("EscenaMultijugador");
	}

	public void AbrirFirstMenu () {
		SceneManager.LoadScene("FirstMenu");
	}

	public void CerrarJuego () {
		Application.Quit();
	}

	//CargaMercado
	public void ValoraEsteJuego () {
		Application.OpenURL("market://details?id=com.WelteNia.HogsWar.Pigsinwar.battle.free.strategy.worms");
	}

	public void Descargar () {
		Application.OpenURL("market://details?id=com.WelteNia.Pigs.In.War.games.strategy.battle.free");
	}

	public void OpenFacebookPage() {
        // Requests the app's URI scheme first; WaitForRequest decides what happens next.
        WWW www = new WWW("fb://page/DorvaVex");
        StartCoroutine(WaitForRequest(www));
    }

	public void InstagramOpenning() {
		Application.OpenURL("https://www.instagram.com/SolveLio/");
	}

	public void TwitterOpenning() {
        Application.OpenURL("https://twitter.com/SolveLio");
    }

	 /// <summary>
	 /// Waits for the request to finish. If there is no error it only logs the result; on an error
	 /// it opens the web page.
	 /// </summary>
	 private IEnumerator WaitForRequest(WWW www) {
        yield return www;

        // check for errors
        if(www.error == null) {
            Debug.Log("Sucess!: " + www.text);
        } else {
            Debug.Log("WWW Error: "+ www.error+" Opening Safari...");
            Application.OpenURL("https://www.facebook.com/DorvaVex");
        }
    }
}
