using UnityEngine;

/// <summary>
/// Turns this object toward the main camera every frame.
/// </summary>
public class LookAtCamara : MonoBehaviour {

	public Transform camara;
	// Use this for initialization
	void Awake () {
		camara = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		// Tracks the camera each frame so it keeps facing it as the camera moves.
		this.transform.LookAt(camara);
	}
}
