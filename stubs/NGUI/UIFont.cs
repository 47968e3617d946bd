// Replacement of NGUI's UIFont: a bitmap font asset, known here by its name only (no glyph data).
using UnityEngine;

/// <summary>Loaded with Resources.Load(path, typeof(UIFont)) from a .asset text file whose first
/// line is "UIFont"; the name is the file's.</summary>
public class UIFont : Object
{
}
