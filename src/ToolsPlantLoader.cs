using UnityEngine;

/// <summary>
/// The scene's slot for the resource loader of the plant (scenery) pictures; the UI keeps a
/// reference to it.
/// </summary>
public class ToolsPlantLoader : MonoBehaviour
{
}
