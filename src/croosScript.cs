/*
 * Acts on a marker when caerayo is called: it either drops a lightning object at its position or
 * brings a new player down from above. For the player case it restores the active unit's grenade
 * and aim buttons, spawns playerPrefab 15 units higher, adds it to the players list and points the
 * camera at it. In both cases it then calls ParaScope on each unit whose turno is set on the side
 * whose turn it is.
 */
using UnityEngine;


public class croosScript : MonoBehaviour
{
    public bool rayoOplayer;
    public GameObject ParticulasNube;
    public GameObject sonidoAlegria;
    public GameObject rayo;
    public CamaraSeguimiento scriptCam;
    public GameObject playerPrefab;
    GameObject plyr;

    public SistemaTurnos scriptTurnos;
    private void Awake()
    {
        scriptCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamaraSeguimiento>();
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
    }
    public void caerayo()
    {
        if (rayoOplayer == false)
        {
            Instantiate(rayo, transform.position, Quaternion.identity);
        }
        else
        {
            // && binds tighter than ||, so this means single-player, or multiplayer on the
            // players' turn; the enemigos branch below covers the remaining case.
            if (scriptTurnos.Multijugador == false || scriptTurnos.Multijugador == true && scriptTurnos.turnPl == true)
            {
                for (int i = 0; i < scriptTurnos.players.Count; i++)
                {
                    if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno == true)
                    {
                        scriptTurnos.botonGranada.SetActive(true);
                        scriptTurnos.botonUp.SetActive(true);
                        scriptTurnos.botonDown.SetActive(true);
                    }
                }
            }
            if (scriptTurnos.Multijugador == true && scriptTurnos.turnPl == false)
            {
                for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
                {
                    if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno == true)
                    {
                        scriptTurnos.botonGranada.SetActive(true);
                        scriptTurnos.botonUp.SetActive(true);
                        scriptTurnos.botonDown.SetActive(true);
                    }
                }
            }
            // esscurrir hacia el pl
            Vector3 PosiPlayer = new Vector3(transform.position.x, transform.position.y + 15f, transform.position.z);
            // Spawns 15 units above the marker, at the same x and z.
            plyr = Instantiate(playerPrefab, PosiPlayer, Quaternion.identity);

            // The new unit joins players even on the enemies' turn in multiplayer, so the
            // ParaScope loop below may reach it.
            scriptTurnos.players.Add(plyr);
            Instantiate(sonidoAlegria, PosiPlayer, Quaternion.identity);
            // The camera switches to following the new unit.
            scriptCam.movimiento = true;
            scriptCam.target = plyr.GetComponent<Transform>();
        }
        // Same side test as above, now stopping the scope for whichever unit has the turn.
        if (scriptTurnos.Multijugador == false || scriptTurnos.Multijugador == true && scriptTurnos.turnPl == true)
        {
            for(int i = 0; i < scriptTurnos.players.Count; i++)
            {
                if (scriptTurnos.players[i].GetComponent<DisparoPlayer>().turno == true)
                {
                    scriptTurnos.players[i].GetComponent<DisparoPlayer>().ParaScope();
                }
            }
        }
        if (scriptTurnos.Multijugador == true && scriptTurnos.turnPl == false)
        {
            for (int i = 0; i < scriptTurnos.enemigos.Count; i++)
            {
                if (scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().turno == true)
                {
                    scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().ParaScope();
                }
            }
        }
    }
}
