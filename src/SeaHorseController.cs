/*
 * Seahorse ally that circles at 1.3 units per second, turning one degree per physics step, while
 * the player's detection sphere overlaps it. Its animator runs only then.
 */
using UnityEngine;

public class SeaHorseController : NPCAlly {

	// Use this for initialization
	void Awake () 
	{
		initializeComponents ();
		setParameters (1.3f, 2.0f, 2.5f, 1.0f);
		useAnimator (true);


		isActive = false;
	}

	void Start()
	{
		getPlayer ();
	}
	
	void FixedUpdate () 
	{
		if (isActive) 
		{
			navigate ();
		}
	}

	private void OnTriggerEnter(Collider obj)
	{
		if (obj.CompareTag ("PlayerDetectionSphere")) 
		{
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
