// Replacement of the GrayscaleEffect image effect: turns the camera's picture gray while enabled (no renderer here, only that state).
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
}
