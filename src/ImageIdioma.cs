/*
 * Shows the English or Spanish sprite on the attached Image, depending on the save manager's
 * idioma value. Start applies it once; CambioRapido reapplies it on demand. Values other than 0
 * and 1 leave the sprite as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageIdioma : MonoBehaviour {

	public SAveManager savemanager;
	private Image image;
	public Sprite ingles;
	public Sprite espanol;
	
	void Awake () {
		savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
		image = GetComponent<Image>();
	}

	void Start () {	
		if (savemanager.idioma == 0) {
			image.sprite = ingles;
		} 
		if (savemanager.idioma == 1) {
			image.sprite = espanol;
		}
	}

	/// <summary>
	/// Same choice as Start, callable later, for example right after the object is reactivated.
	/// </summary>
	public void CambioRapido () {
		if (savemanager.idioma == 0) {
			image.sprite = ingles;
		}
		if (savemanager.idioma == 1) {
			image.sprite = espanol;
		}
	}
}
