/*
 * Moves, turns and jumps the character whose DisparoPlayer has turno set, driven by UI press and
 * release methods. Pressing a direction sets a flag that Update turns into a call to
 * MoverIzquierda or MoverDerecha each frame; releasing it stops the walk and resets oneTime. Every
 * action first requires that no turn coroutine is running and no shot is in progress. A character
 * holding a weapon does not walk; the first press puts the weapon away instead and blocks movement
 * for one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovimientoPlayer : MonoBehaviour {

	public SistemaTurnos scriptTurnos;
	public CamaraSeguimiento scriptCam;
	private GameObject playerActivo;

	/// <summary>
	/// Set by the press methods and cleared by the release methods; Update reads them every frame.
	/// </summary>
	public bool moveIZ;
	public bool moveDE;

	private Vector2 dir;
	public float Velocidad = 4f;
	public float fuerzaSalto = 35f;

	/// <summary>
	/// True at the start of each press, so rotation and weapon holstering happen only on that
	/// press's first frame.
	/// </summary>
	public bool oneTime = true;
	/// <summary>
	/// Jump cooldown, cleared by Salto and restored two seconds later by Pausa.
	/// </summary>
	private bool preparado = true;
	/// <summary>
	/// False for one second after holstering, until Guardando runs.
	/// </summary>
	private bool ArmaGuardada = true;

	void Awake () {
		scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
		scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
	}

	void Update () {
		if (moveIZ) {
			MoverIzquierda();
		}

		if (moveDE) {
			MoverDerecha();
		}
	}

	/// <summary>
	/// Searches the players list for the character whose turn it is. In multiplayer the enemigos
	/// list is searched afterwards, so a match there replaces one found among players. If nobody
	/// matches, playerActivo keeps its previous value.
	/// </summary>
	public void seleccionPlayer () {
		if (!scriptTurnos.Multijugador) {
			for (int i = 0; i < scriptTurnos.players.Count; i++) {
				if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno) {
					playerActivo = scriptTurnos.players[i];
				break;
				}
			}
		} else {
			for (int i = 0; i < scriptTurnos.players.Count; i++) {
				if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno) {
					playerActivo = scriptTurnos.players[i];
					break;
				}
			}
			for (int i = 0; i < scriptTurnos.enemigos.Count; i++) {
				if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno) {
					playerActivo = scriptTurnos.enemigos[i];
					break;
				}
			}
		}
	}

	public void pulsarDE () {
		moveDE = true;
		
	}

	/// <summary>
	/// Release handler: stops the walk animation, clears the flag, and frees the camera from
	/// following.
	/// </summary>
	public void NopulsarDE () {
		DejardeAndar();
		moveDE = false;
		oneTime = true;
		scriptCam.movimiento = false;
	}

	public void pulsarIZ () {
		moveIZ = true;		
	}

	public void NopulsarIZ () {
		DejardeAndar();
		moveIZ = false;
		oneTime = true;
		scriptCam.movimiento = false;
	}

	public void DejardeAndar () {
		// Uses the same turn and shot guards as movement, so releasing a button mid-shot does
		// nothing.
		if (!scriptTurnos.corrutinaOn && scriptTurnos.noDisparo) {
			if (scriptTurnos.players.Count > 0) {
				seleccionPlayer();
				playerActivo.GetComponent<DisparoPlayer>().DejardeAndar();
			}
		}
	}

	/// <summary>
	/// Moves the active character along its local right axis at Velocidad units per second, 4 by
	/// default. Turning it 180 degrees about Y makes that axis point left in world space.
	/// </summary>
	public void MoverIzquierda () {
		if (!scriptTurnos.corrutinaOn && scriptTurnos.noDisparo && ArmaGuardada && preparado) {
			if (scriptTurnos.players.Count > 0) {
				seleccionPlayer();
				if (playerActivo.GetComponent<DisparoPlayer>().OnGround && playerActivo.GetComponent<DisparoPlayer>().turno) {
					if (!playerActivo.GetComponent<DisparoPlayer>().armaEnMano) {
						if (oneTime) {
							playerActivo.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
							oneTime = false;
						}
						scriptCam.target = playerActivo.transform;
						scriptCam.movimiento = true;
						playerActivo.GetComponent<DisparoPlayer>().Andamos();
						playerActivo.transform.Translate(Vector2.right * Velocidad * Time.deltaTime);
						// Sets animator layer 3's weight to zero while walking.
						playerActivo.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetLayerWeight(3, 0f);
					} else if (oneTime) {
						for (int i = 0; i < scriptTurnos.players.Count; i++) {
							if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno) {
								scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = false;
								scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
								scriptTurnos.cronoRender.enabled = true;
								ArmaGuardada = false;
								// Invoke uses the method name as a string, so Guardando must keep
								// its name.
								Invoke("Guardando", 1f);
							}
						}
						if (scriptTurnos.Multijugador) {
							for (int i = 0; i < scriptTurnos.enemigos.Count; i++) {
								if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno) {
									scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = false;
									scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
									scriptTurnos.cronoRender.enabled = true;
									ArmaGuardada = false;
									Invoke("Guardando", 1f);
								}
							}
						}
						scriptTurnos.Scope.SetActive(false);
						scriptTurnos.botonRayo1.SetActive(false);
						scriptTurnos.botonRayo2.SetActive(false);
						playerActivo.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
						oneTime = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Mirrors MoverIzquierda with no rotation, so local right is world right.
	/// </summary>
	public void MoverDerecha () {
		if (!scriptTurnos.corrutinaOn && scriptTurnos.noDisparo && ArmaGuardada && preparado) {
			if (scriptTurnos.players.Count > 0) {
				seleccionPlayer();
				if (playerActivo.GetComponent<DisparoPlayer>().OnGround && playerActivo.GetComponent<DisparoPlayer>().turno) {
					if (!playerActivo.GetComponent<DisparoPlayer>().armaEnMano) {
						if (oneTime) {
							playerActivo.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
							oneTime = false;
						}
						scriptCam.target = playerActivo.transform;
						scriptCam.movimiento = true;
						playerActivo.GetComponent<DisparoPlayer>().Andamos();
						playerActivo.transform.Translate(Vector2.right * Velocidad * Time.deltaTime);
						playerActivo.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetLayerWeight(3, 0f);
					} else if (oneTime) {
						for (int i = 0; i < scriptTurnos.players.Count; i++) {
							if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno) {
								scriptTurnos.players[i].GetComponent<DisparoPlayer>().armaEnMano = false;
								scriptTurnos.players[i].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
								scriptTurnos.cronoRender.enabled = true;
								ArmaGuardada = false;
								Invoke("Guardando", 1f);
							}
						}
						if (scriptTurnos.Multijugador) {
							for (int i = 0; i < scriptTurnos.enemigos.Count; i++) {
								if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno) {
									scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().armaEnMano = false;
									scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().scriptcerdo.PierdeTurnoGuardaArma();
									scriptTurnos.cronoRender.enabled = true;
									ArmaGuardada = false;
									Invoke("Guardando", 1f);
								}
							}
						}
						scriptTurnos.Scope.SetActive(false);
						scriptTurnos.botonRayo1.SetActive(false);
						scriptTurnos.botonRayo2.SetActive(false);
						playerActivo.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
						oneTime = false;
					}
				}
			}
		}
	}

	public void Guardando() {
		ArmaGuardada = true;
	}

	/// <summary>
	/// Makes the grounded, unarmed active character jump toward the side it faces. Calls
	/// ConexionSalto at once, applies the impulse half a second later in waitSalto, and blocks
	/// further jumps for two seconds.
	/// </summary>
	public void Salto () {
		if (preparado) {
			if (!scriptTurnos.corrutinaOn && scriptTurnos.noDisparo) {
				if (scriptTurnos.players.Count > 0) {
					seleccionPlayer();
					
					if (playerActivo.GetComponent<DisparoPlayer>().OnGround &&
						!playerActivo.GetComponent<DisparoPlayer>().armaEnMano &&
						playerActivo.GetComponent<DisparoPlayer>().turno) {
							seleccionPlayer();
							// Reads the quaternion's y component, not an angle: Euler(0,0,0) gives
							// 0 and Euler(0,180,0) gives 1, so a nonzero value means facing left.
							if (playerActivo.transform.rotation.y == 0) {
								// With fuerzaSalto 35, this becomes an impulse of (26.25, 43.75),
								// or (-26.25, 43.75) when facing left.
								dir = new Vector2(Vector2.right.x * 0.75f, 1.25f);
							} else if (playerActivo.transform.rotation.y != 0) {
								dir = new Vector2(Vector2.right.x * -0.75f, 1.25f);
							}
							scriptCam.target = playerActivo.transform;
							scriptCam.movimiento = true;
							playerActivo.GetComponent<DisparoPlayer>().ConexionSalto();
							StartCoroutine(waitSalto());
							preparado = false;
							playerActivo.GetComponent<DisparoPlayer>().scriptcerdo.GetComponent<Animator>().SetLayerWeight(3, 0f);
							Invoke("Pausa", 2f);
					}
				}
			}
		}
	}

	public void Pausa () {
		preparado = true;
	}


	/// <summary>
	/// The impulse uses the dir stored by Salto, then the camera is pointed at the current active
	/// character again.
	/// </summary>
	IEnumerator waitSalto () {
		yield return new WaitForSeconds(0.5f);
		playerActivo.GetComponent<Rigidbody2D>().AddForce(dir * fuerzaSalto, ForceMode2D.Impulse);
		seleccionPlayer();
		scriptCam.target = playerActivo.transform;
		scriptCam.movimiento = true;

	}
}
