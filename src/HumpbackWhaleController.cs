/*
 * Humpback whale that circles at 0.7 units per second while the player's detection sphere overlaps
 * it. Its animator runs only during that time.
 */
using UnityEngine;

public class HumpbackWhaleController : NPCAlly {

	void Awake ()
	{
		initializeComponents ();
		setParameters (0.7f, 2.0f, 4.0f, 0.05f);
		useAnimator (true);

		// Set after setParameters, which would reset it; only its direction matters.
		turnAngle.Set (0.0f, 50.0f, 0.0f);
		isActive = false;
	}

	void Start ()
	{
		getPlayer ();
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
