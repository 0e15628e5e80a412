using UnityEngine;

/// <summary>
/// Marks the camera of the selection menu.
/// </summary>
public class PlayerSelectionCamera : MonoBehaviour {
}
