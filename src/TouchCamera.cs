using UnityEngine;

/// <summary>
/// Moves the camera by dragging; switched off while a menu is open.
/// </summary>
public class TouchCamera : MonoBehaviour
{
}
