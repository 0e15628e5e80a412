/*
 * Ally fish that calls navigate every physics step while the player's detection sphere is inside
 * its trigger, with its animator turned off.
 */
using UnityEngine;

public class TropicalfishController : NPCAlly {

	void Awake () {
		initializeComponents ();
		setParameters (2f, 0f, 3f, 0.1f);
		useAnimator (false);
	}

	void FixedUpdate () {
		if (isActive) {
			navigate ();
		}
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			isActive = true;
		}
	}

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			isActive = false;
		}
	}
}
