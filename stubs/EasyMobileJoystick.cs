// Stand-in for the outside touch joystick package: position (each axis -1..1) follows the first
// touch dragged from where it began.
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour {

	public Vector2 position;
	public bool pause;
	public bool enableJoyStick;
	// Screen pixels of drag for a full deflection.
	public float radius = 100f;

	private Vector2 start;

	void Update () {
		if (pause || !enableJoyStick || Input.touchCount == 0) {
			position = Vector2.zero;
			return;
		}
		Touch touch = Input.GetTouch (0);
		if (touch.phase == TouchPhase.Began) {
			start = touch.position;
			position = Vector2.zero;
		} else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
			Vector2 offset = (touch.position - start) / radius;
			position = new Vector2 (Mathf.Clamp (offset.x, -1f, 1f), Mathf.Clamp (offset.y, -1f, 1f));
		} else {
			position = Vector2.zero;
		}
	}
}
