/*
 * Tracks damage on breakable scenery by stepping through a list of sprites, one per hit, and
 * removes the object once the list runs out. Bridge pieces skip this counter and pass every hit to
 * their puentes script.
 */
using System.Collections.Generic;
using UnityEngine;

public class Destruible : MonoBehaviour
{
    public GameObject particulas;
    public GameObject particulasSmall;
    public List<Sprite> estadoSprites;
    SpriteRenderer renderSelf;
    public int estado = 0;
    public bool Rompible;
    public bool esrecompensa;
    public bool espuente;
    public bool esSmall;
    public puentes puenteScript;
    private void Start()
    {
        // renderSelf is fetched only for breakable objects, so CambioEstado depends on Rompible
        // being set.
        if(Rompible == true)
        {
            renderSelf = GetComponent<SpriteRenderer>();
            CambioEstado();
        }

    }
    public void CambioEstado()
    {
        if(espuente == false)
        {
            // Shows the sprite at index estado; if estado lies past the list, the sprite stays as
            // it was.
            for(int i = 0; i<estadoSprites.Count;i++)
            {
                if(i == estado)
                {
                    renderSelf.sprite = estadoSprites[i];
                }
            }
        }
       
    }

    public void RecibidoGolpe()
    {
        if(Rompible == true && espuente == false)
        {
            estado = estado + 1;
            // With three sprites, hits one and two show sprites 1 and 2; the third hit makes
            // estado 3, equal to Count, and destroys the object.
            if(estado < estadoSprites.Count)
            {
                CambioEstado();
            }
            else
            {
                // Reward objects vanish without particles; the others use the small or large
                // effect chosen by esSmall.
                if (esrecompensa == false)
                {
                    if(esSmall == false)
                    {
                        Instantiate(particulas, transform.position, Quaternion.identity);
                    }
                    else
                    {
                        Instantiate(particulasSmall, transform.position, Quaternion.identity);
                    }
                }
                Destroy(this.gameObject);
            }
        }
        if(espuente == true)
        {
            puenteScript.changing();
        }
        
    }
}
