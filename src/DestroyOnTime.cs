/*
 * Removes its object time seconds after Awake, so the inspector value applies.
 */
using UnityEngine;

public class DestroyOnTime : MonoBehaviour
{
    public float time = 1;
    private void Awake()
    {
        Destroy(this.gameObject,time);
    }
}
