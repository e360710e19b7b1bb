/*
 * Fragment that, on creation, is pushed in one of five randomly chosen directions and destroys
 * itself after timeDestroy seconds. A fragment that touches a player or enemy adds damage to that
 * character's vida, points the following camera at it, and is removed.
 */
using UnityEngine;

public class MetrallaSanacion : MonoBehaviour {

	public CamaraSeguimiento scriptCam;
	public SistemaTurnos scriptTurn;
	public float timeDestroy = 4f;
	public float damage = 5f;

	void Awake () {
		scriptTurn = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
		scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
		// The integer overload excludes the upper bound, so iRando is 1 to 5 and a switch case
		// always matches.
		int iRando = Random.Range(1, 6);
		Vector2 vec = new Vector2 ();
		
		switch (iRando) {
			case 1:
				vec = new Vector2 (Random.Range (-250, -300), Random.Range (250, 300));
			break;
			case 2:
				vec = new Vector2 (Random.Range (300, 350), Random.Range (300, 350));
			break;
			case 3:
				vec = new Vector2 (Random.Range (250, 300), Random.Range (250, 300));
			break;
			case 4:
				vec = new Vector2 (Random.Range (-350, -300), Random.Range (300, 350));
			break;
			case 5:
				vec = new Vector2 (Random.Range (-200, -350), Random.Range (200, 350));
			break;
		}

		GetComponent<Rigidbody2D>().AddForce(vec);
		// Destroy is scheduled here, so a fragment that hits nothing still disappears after 4
		// seconds by default.
		Destroy(this.gameObject, timeDestroy);
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Player") {
			coll.gameObject.GetComponent<DisparoPlayer>().vida += damage;
			scriptCam.movimiento = true;
			scriptCam.target = coll.gameObject.GetComponent<Transform>();
			Destroy(this.gameObject);
		}
		// In multiplayer, enemies carry DisparoPlayer rather than Enemigo, so the component
		// fetched must match the mode.
		if (!scriptTurn.Multijugador) {			
			if (coll.gameObject.tag == "Enemy") {
				coll.gameObject.GetComponent<Enemigo>().vida += damage;
				scriptCam.movimiento = true;
				scriptCam.target = coll.gameObject.GetComponent<Transform>();
				Destroy(this.gameObject);
			}
		} else {
			if (coll.gameObject.tag == "Enemy") {
				coll.gameObject.GetComponent<DisparoPlayer>().vida += damage;
				scriptCam.movimiento = true;
				scriptCam.target = coll.gameObject.GetComponent<Transform>();
				Destroy(this.gameObject);
			}
		}
	}
}
