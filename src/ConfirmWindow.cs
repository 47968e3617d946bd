using UnityEngine;

/// <summary>
/// The window that confirms a successful guild application.
/// </summary>
public class ConfirmWindow : MonoBehaviour
{
}
