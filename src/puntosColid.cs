/*
 * While the turn system reports isPressed, estado is set to 0 below y -2 and to 1 otherwise.
 * Otherwise estado keeps its last value.
 */
using UnityEngine;

public class puntosColid : MonoBehaviour {

	public SpriteRenderer rend;
	public SistemaTurnos scriptTurnos;
	public int estado;

	void Awake () {
		rend = GetComponent<SpriteRenderer>();
		scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
	}

	// Update is called once per frame
	void Update () {

		if (scriptTurnos.isPressed) {
			if (this.transform.position.y < -2f) {
				estado = 0;
			} else {
				estado = 1;
			}
		}
	}
}
