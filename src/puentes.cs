/*
 * Three-stage object: Awake shows objeto1, and each call to changing moves to the next stage. The
 * third call spawns the regular or small particle prefab and destroys the object.
 */
using UnityEngine;

public class puentes : MonoBehaviour {

	public GameObject particulas;
	public GameObject particulasSmall;
	public GameObject objeto1;
	public GameObject objeto2;
	public GameObject objeto3;

	public bool esSmall;
	private int estado;

	void Awake () {
		objeto1.SetActive(true);
		objeto2.SetActive(false);
		objeto3.SetActive(false);
	}

	public void changing () {
		// estado starts at 0, so the first call reaches stage 1.
		estado += 1;

		switch (estado) {
			case 1:
				objeto1.SetActive(false);
				objeto2.SetActive(true);
				objeto3.SetActive(false);
				break;
			case 2:
				objeto1.SetActive(false);
				objeto2.SetActive(false);
				objeto3.SetActive(true);
				break;
			case 3:
				if (!esSmall) {
					Instantiate(particulas, this.transform.position, Quaternion.identity);
				} else {
					Instantiate(particulasSmall, this.transform.position, Quaternion.identity);
				}
				Destroy(this.gameObject);
				break;
		}
	}
}
