using UnityEngine;

/// <summary>
/// Holds the item-use sound; it plays from the AudioSource on the same object.
/// </summary>
public class UseItemSound : MonoBehaviour
{
}
