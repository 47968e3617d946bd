using UnityEngine;

/// <summary>
/// Holds the looping login music; UIMsgReceive starts and stops the AudioSource on the same object.
/// </summary>
public class TenLoopSound : MonoBehaviour
{
}
