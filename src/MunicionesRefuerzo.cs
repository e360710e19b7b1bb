using UnityEngine;

/// <summary>
/// May drop a supply crate above the timer at a random time and x position.
/// </summary>
public class MunicionesRefuerzo : MonoBehaviour {

	public bool paratesteo;
	//Referencia al cronometro para poner la caja sobre el
	public Transform cronoObj;
	public CamaraSeguimiento scriptCam;
	private float timeSend;
	private int Activar;
	private float posX;

	public GameObject prefabCaja;

	void Awake () {
		
		//buscamos el crono
		cronoObj = GameObject.FindGameObjectWithTag("crono").GetComponent<Transform>();
		
		scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();

		//Si no estamos testeando, es aleatorio si se lanza la caja y cuando
		if (!paratesteo) {
			// The int overload of Random.Range gives 0 to 3, and only 2 drops a crate, so the
			// chance is one in four.
			Activar = Random.Range(0, 4);
			timeSend = Random.Range(10f, 200f);
		} else {
			Activar = 2;
			Debug.Log(Activar);
			timeSend = 3f;
		}

		// Keeps the drop 2 units inside the camera bounds.
		posX = Random.Range(scriptCam.xMin + 2f, scriptCam.xMax - 2f);

		if (Activar == 2) {
			Invoke("LanzarCaja", timeSend);
		}
	}

	public void LanzarCaja () {
		// The crate spawns 35 units above the timer.
		Vector3 cajaPos = new Vector3(posX, cronoObj.position.y+35f, -5.8f);
		Instantiate(prefabCaja, cajaPos, Quaternion.Euler(0f, -25f, 0f));
	}
}
