using UnityEngine;

/// <summary>
/// The VIP purchase alert that grows in over the game screen.
/// </summary>
public class VIPAlert : MonoBehaviour
{
}
