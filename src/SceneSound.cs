using UnityEngine;

/// <summary>
/// Holds the scene's background sound; it plays from the AudioSource on the same object.
/// </summary>
public class SceneSound : MonoBehaviour
{
}
