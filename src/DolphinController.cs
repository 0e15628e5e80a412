/*
 * Drives a dolphin ally through three movement modes picked each physics step: wandering,
 * following the player, and swimming away. The make methods switch between these modes. Entering
 * the player's detection sphere starts wandering when no challenge is on, and it always enables
 * the animator. During step 4 of challenge 6, touching the player arms following. Touching the
 * quest target registers a short-lived GameObject with the challenge manager.
 */
using UnityEngine;

public class DolphinController : NPCAlly {

	private bool isFollowPlayer;
	private bool isFollowSwitch;
	private bool isGoAway;

	void Awake () 
	{
		initializeComponents ();
		setParameters (3.0f, 9.0f, 5.0f, 0.1f);
		useAnimator (true);

		isActive = false;
		isFollowPlayer = false;
		isFollowSwitch = false;
		isGoAway = false;
	}

	void Start () 
	{
		getPlayer ();
	}
	
	void FixedUpdate () 
	{
		// Modes are checked in priority order, so isActive set by a trigger while following makes
		// the dolphin wander instead. Following with isFollowSwitch still false leaves it
		// motionless.
		if (isActive) 
		{
			navigate ();
		}
		else if (isFollowPlayer) 
		{
			if (isFollowSwitch) {
				followPlayer ();
			}
		}
		else if (isGoAway) 
		{
			goAway ();
		}
	}

	public void makeActive()
	{
		isActive = true;
		isFollowPlayer = false;
		isGoAway = false;
	}

	public void makeFollowPlayer()
	{
		isActive = false;
		isFollowPlayer = true;
		// Each attempt waits for the player's touch again.
		isFollowSwitch = false;
		isGoAway = false;
	}

	public void makeGoAway()
	{
		isActive = false;
		isFollowPlayer = false;
		isGoAway = true;
	}

	private void OnTriggerEnter(Collider obj)
	{
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			
			if (!Variables.isChallengeOn) {
				isActive = true;
			}
			NPCAnim.turnOnAnimator ();
		}

		if (obj.CompareTag ("Player")) 
		{
			SingeltonBase<SoundManager>.Instance.playAnimalSound(0);
		}

		if (Variables.isChallenge6On && UserPrefs.currentChallenge6.Equals (4))
		{
			if (obj.CompareTag ("Player") && !isFollowSwitch) {
				isFollowSwitch = true;
			}
			if (obj.name.Equals ("QuestDolphinTarget")) 
			{
				GameObject quest6 = new GameObject ();
				quest6.name = 123.ToString ();

				SingletonForScripts <ChallengeManagerInterface> . Instance .registerForChallenge (quest6);

				Destroy (quest6, 4.0f);
			}
		}
	}

	private void OnTriggerExit(Collider obj)
	{
		if (obj.CompareTag ("PlayerDetectionSphere")) 
		{
			
			if (!Variables.isChallengeOn) {
				isActive = false;
			}
			NPCAnim.turnOffAnimator ();
		}
	}



}
