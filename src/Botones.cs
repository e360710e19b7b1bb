using UnityEngine;

/// <summary>
/// Marks the object of the move buttons, tagged "Movimientos", beside MovimientoPlayer.
/// </summary>
public class Botones : MonoBehaviour
{
}
