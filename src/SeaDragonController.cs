/*
 * Runs a sea dragon NPC that calls navigate each physics step while isActive is set. The detection
 * sphere toggles its animator. For the object named RedSeaDragon, the player's collider hands in
 * the picked item for challenge 9 stage 0 or 1, or otherwise opens the quest pick panel under area
 * 8. Leaving the trigger destroys any open panel.
 */
using UnityEngine;

// Story and challenge NPC
public class SeaDragonController : NPCQuest {

	private const string questPickPanel = "uGUIMenus/QuestPickPanel";
	private GameObject questIndicator;
	private int SeaDragonID;

	void Awake() {
		initializeComponents ();
		setParameters (1.2f, 5.0f);
		// Only objects tagged RedSeaDragon get an indicator, so ToggleQuestIndicator should be
		// called only on those.
		if (CompareTag ("RedSeaDragon")) {
			questIndicator = NPCTransform.GetChild (2).gameObject;
		}
		SeaDragonID = 8;
	}

	void Start () {
		getPlayer ();
	}

	void FixedUpdate() {
		if (isActive) {
			navigate ();
		}
	}

	public void ToggleQuestIndicator(bool toggle) {
		// set quest indicator because of challenges in other NPCs
		questIndicator.SetActive (toggle);
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			NPCAnim.turnOnAnimator ();
		} 

		// The quest logic checks the object's name while Awake checks its tag, so a dragon needs
		// both for the indicator and the challenge handling.
		if (obj.CompareTag ("Player") && name.Equals("RedSeaDragon")) {

			if (UserPrefs.currentChallenge9 == 0 && Variables.isChallenge9On) {
				if (Variables.isMagicBookPicked) {
					acceptChallenge (1400.ToString());
					Variables.isMagicBookPicked = false;
				}
			} else if (UserPrefs.currentChallenge9 == 1 && Variables.isChallenge9On) {
				if (Variables.isScripturesPicked) {
					acceptChallenge (1410.ToString());
					Variables.isScripturesPicked = false;
				}
			} else {
				if (GameObject.FindWithTag("QuestPickPanel") == null 
					&& !Variables.isChallengeOn) {
					Variables.areaID = SeaDragonID;
					Instantiate (Resources.Load(questPickPanel));
				}
			} 
		}
	}

	void OnTriggerExit(Collider obj) {
		GameObject questPickGO = GameObject.FindWithTag("QuestPickPanel");
		if (questPickGO != null && obj.CompareTag ("Player")) {
			Destroy (questPickGO);
		}
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			NPCAnim.turnOffAnimator ();
		}
	}

	public override void acceptChallenge(string obj) {
		// send item number as message
		GameObject obtainItem = new GameObject();
		obtainItem.name = obj;
		ChallengeManagerInterface.Instance.registerForChallenge(obtainItem);
	}
}
