/*
 * Copies power into the Image's fillAmount every frame, so the marker always matches the value set
 * elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndicadorPoer : MonoBehaviour {

	public Image Marcador;
	public float power;


	void Start () {
		
	}
	

	void Update () {
		Marcador.fillAmount = power;
	}
}
