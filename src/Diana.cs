/*
 * Tutorial target whose Evento writes the next state into ControlTuto, mapping type 1 to 5 onto
 * estado 3 to 7.
 */
using UnityEngine;

public class Diana : MonoBehaviour
{
    public ControlTuto controltuto;
    public int type = 1;


    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    

    private void OnCollisionEnter2D(Collision2D coll)
    {
        // Only type 1 reacts to a Bala collision here; other types advance only when PasarEtapa is
        // called.
        if(coll.gameObject.tag == "Bala" && type == 1)
        {
            Evento();
        }
    }
    public void PasarEtapa()
    {
        Evento();
    }
    public void Evento()
    {
        switch (type)
        {
            case (1):
                controltuto.estado = 3;
                break;
            case (2):
                controltuto.estado = 4;
                break;
            case (3):
                controltuto.estado = 5;
                break;
            case (4):
                controltuto.estado = 6;
                break;
            case (5):
                controltuto.estado = 7;
                break;
        }
    }
}
