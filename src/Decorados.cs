/*
 * Gives the attached Destruible the sprite list chosen by tipo, then rebuilds the polygon collider
 * shortly after start.
 */
using System.Collections.Generic;
using UnityEngine;

public class Decorados : MonoBehaviour
{
    public Destruible scriptDest;

    public List<listasSprite> SpriteStore;
    
    public int tipo;
    private void Awake()
    {
        scriptDest = GetComponent<Destruible>();
        // Done in Awake so the list is in place before Destruible.Start shows its first sprite;
        // tipo must be a valid index into SpriteStore.
        scriptDest.estadoSprites = SpriteStore[tipo].listaInd;
    }
    void Start()
    {
        Invoke("ponerColider", 0.1f);
    }

    public void ponerColider()
    {
        // Replacing the collider lets Unity build a new outline from the sprite now shown.
        Destroy(GetComponent<PolygonCollider2D>());
        gameObject.AddComponent<PolygonCollider2D>();
    }
    [System.Serializable]
    public class listasSprite
    {
        public List<Sprite> listaInd;
    }
}
