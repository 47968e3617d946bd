using UnityEngine;

/// <summary>
/// Holds a looping sound on the AudioSource of the same object: UIMsgReceive stops it when the login
/// screens open and plays it again when the game music has faded back in.
/// </summary>
public class TenLoopSound : MonoBehaviour
{
}
