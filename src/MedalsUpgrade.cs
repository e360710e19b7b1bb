/*
 * Each frame moves this object a fixed 12% of the remaining distance toward posDestino at a fixed
 * depth, then destroys it once it is within 0.6 units in the XY plane.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MedalsUpgrade : MonoBehaviour {

	public float velocity;
	public Transform posDestino;
	private Vector3 destino;

	void Awake () {
		velocity = 0.12f;
	}
	
	// Update is called once per frame
	void Update () {
		// Rebuilt every frame so a moving target is followed; for example, 10 units away becomes
		// 8.8 after one frame.
		destino = new Vector3(posDestino.position.x, posDestino.position.y, -7.98f);
		transform.position = Vector3.Lerp(transform.position, destino, velocity);

		if (Vector3.Distance(new Vector3(transform.position.x, transform.position.y, 0f), new Vector3(destino.x, destino.y, 0f)) <= 0.6f) {
			Destroy(this.gameObject);
		}

	}

}
