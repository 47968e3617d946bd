using UnityEngine;

/// <summary>
/// The coordinate display of the scene; the UI keeps a reference to it.
/// </summary>
public class coordinate : MonoBehaviour
{
}
