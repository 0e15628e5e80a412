/*
 * Idle man NPC who never moves; his animator runs only while the player's detection sphere
 * overlaps him.
 */
using UnityEngine;

public class ManController : NPCAlly {

	void Awake ()
	{
		initializeComponents ();
		NPCAnim.idleAnimation ();
	}

	private void OnTriggerEnter(Collider obj)
	{
		if (obj.CompareTag ("PlayerDetectionSphere")) 
		{
			NPCAnim.turnOnAnimator ();
		}
	}

	private void OnTriggerExit(Collider obj)
	{
		if (obj.CompareTag ("PlayerDetectionSphere")) 
		{
			NPCAnim.turnOffAnimator ();
		}
	}

}
