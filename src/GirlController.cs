/*
 * Girl NPC that swims in a slow circle at 1 unit per second, turning 0.5 degrees each physics
 * step, only while the player's detection sphere overlaps her.
 */
using UnityEngine;

public class GirlController : NPCAlly {

	void Awake ()
	{
		initializeComponents ();
		setParameters (1.0f, 0.0f, 0.0f,0.5f);
		NPCAnim.locomotionAnimation ();
		NPCAnim.setLocomotionSpeed (1.0f);

		// Must follow setParameters, which resets it; only the direction counts.
		turnAngle.Set (0.0f, 2.0f, 0.0f);
		isActive = false;
	}

	void FixedUpdate () 
	{
		if (isActive) {
			navigate ();
		}

	}

	private void OnTriggerEnter(Collider obj)
	{
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			isActive = true;
			NPCAnim.turnOnAnimator ();
		}
	}

	private void OnTriggerExit(Collider obj)
	{
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			isActive = false;
			NPCAnim.turnOffAnimator ();
		}
	}
}
