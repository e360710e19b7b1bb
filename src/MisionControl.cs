/*
 * Sets up the level-select buttons. The first currentlevel buttons are tinted, numbered and wired:
 * below level 5 they start a level, and at exactly 5 they open the store page. A level button
 * plays a sound, starts the camera animation, and after 0.65 seconds loads that level's scene by
 * build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MisionControl : MonoBehaviour {
    
    public CamMove camara;
	private SAveManager savemanager;
	public int stagenum;
	public GameObject canvasLoading;
	public AudioSource audio;
	public AudioClip aceleracion;

	void Start () {
		audio = GetComponent<AudioSource>();
		audio.Stop();
		canvasLoading.SetActive(false);
		savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
		ColorearBoton();

		Button[] buttons = GetComponentsInChildren<Button>();

		// Expects at least currentlevel child buttons. The button name is set to its 1-based
		// number because cargaescena reads the number back from the name.
		for (int i = 0; i < savemanager.currentlevel; i++) {
			int n = i+1;
			buttons[i].name = ""+n;
			Text btext = buttons[i].GetComponentInChildren<Text>();
			btext.text = ""+n;

			if (savemanager.currentlevel < 5) {
				buttons[i].onClick.AddListener(cargaescena);
			}
			if (savemanager.currentlevel == 5) {
				buttons[i].onClick.AddListener(cragaplaystore);
			}
		}

		// Relabels every button, including locked ones, so each shows its position.
		for (int i = 0; i < buttons.Length; i++) {
			int n = i + 1;
			Text thetext = buttons[i].GetComponentInChildren<Text>();
			thetext.text = "" + n;
		}
	}

		public void cargaescena () {
			audio.clip = aceleracion;
			audio.Play();
			GameObject button = EventSystem.current.currentSelectedGameObject;
			// The clicked button comes from the EventSystem; its name must parse as an integer.
			stagenum = int.Parse(button.name);
			camara.animamosCamara = true;
			Invoke("AbrirTrasAnimacion",0.65f);
		}

	public void AbrirTrasAnimacion () {
		// Adds one to turn the button number into a build index: button "3" loads scene 4.
		stagenum += 1;
		canvasLoading.SetActive(true);
		SceneManager.LoadScene(stagenum);
	}

		//Se llama desde el Start para darle un color a los botones
		public void ColorearBoton () {
			Button[] buttons = GetComponentsInChildren<Button>();
			
			// Only the unlocked buttons are tinted; a color value outside 0 to 4 leaves them
			// unchanged.
			for (int i = 0; i < savemanager.currentlevel; i++) {
				switch (savemanager.color) {
					case 0:
						buttons[i].image.color = new Color32(236, 102, 102, 255);
						break;
					case 1:
						buttons[i].image.color = new Color32(47, 109, 255, 255);
						break;
					case 2:
						buttons[i].image.color = new Color32(111, 199, 112, 255);
						break;
					case 3:
						buttons[i].image.color = new Color32(171, 182, 195, 255);
						break;
					case 4:
						buttons[i].image.color = new Color32(255, 222, 14, 255);
						break;
				}
			}
		}

		public void cragaplaystore () {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.WelteNia.Pigs.In.War.games.strategy.battle.free");
		}
}
