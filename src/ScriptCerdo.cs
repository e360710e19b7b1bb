using UnityEngine;

/// <summary>
/// On a unit's model, beside its Animator.
/// </summary>
public class ScriptCerdo : MonoBehaviour
{
    public void PierdeTurnoGuardaArma()
    {
        GetComponent<Animator>().SetBool("arma", false);
    }
}
