using UnityEngine;

/// <summary>
/// Holds the sound of the level-up and activity tips (HDTS); it plays from the AudioSource on the
/// same object.
/// </summary>
public class LevelUpHDTSSound : MonoBehaviour
{
}
