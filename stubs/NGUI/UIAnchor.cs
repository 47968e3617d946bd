// Replacement of NGUI's UIAnchor: marks an object that sits at a side of the screen.
using UnityEngine;

/// <summary>The scene places the anchor's transform at its side of the screen; the game reads that
/// position to lay out panels beside it.</summary>
public class UIAnchor : MonoBehaviour
{
}
