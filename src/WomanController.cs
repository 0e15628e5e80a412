/*
 * Quest NPC that idles in its locomotion state at speed 0 and calls navigate each physics step
 * while the player's detection sphere is inside its trigger; its animator is on only then.
 */
using UnityEngine;

public class WomanController : NPCQuest {

	// Use this for initialization
	void Awake () {
		initializeComponents ();
		setParameters (1.25f, 10f);
		NPCAnim.locomotionAnimation ();
		NPCAnim.setLocomotionSpeed (0.0f);
	}

	void FixedUpdate () {
		if (isActive) {
			navigate ();
		}
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			isActive = true;
			NPCAnim.turnOnAnimator ();
		}
	}

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			isActive = false;
			NPCAnim.turnOffAnimator ();
		}
	}
}
