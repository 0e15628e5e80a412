using UnityEngine;

/// <summary>
/// Keeps its object facing the main camera.
/// </summary>
public class LookAtCameraBehaviour : MonoBehaviour {

	void LateUpdate () {
		transform.LookAt (Camera.main.transform);
	}
}
