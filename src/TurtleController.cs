/*
 * Runs the turtle NPC: while the player's detection sphere is inside its trigger, it navigates
 * with its animator on. The player's collider hands in the picked item for the current challenge 8
 * stage, or, when challenge 8 is off or past stage 2, opens the quest pick panel under area 7.
 * Handed-in items go to ChallengeManagerInterface as the name of a new GameObject. Leaving the
 * trigger destroys any open panel.
 */
using UnityEngine;

// Story and challenge NPC
public class TurtleController : NPCQuest {

	private const string questPickPanel = "uGUIMenus/QuestPickPanel";
	private GameObject questIndicator;
	private int turtleID;

	void Awake() {
		initializeComponents ();
		setParameters (1.5f, 5.0f);
		// Third child of the transform, so this depends on the prefab's child order.
		questIndicator = NPCTransform.GetChild (2).gameObject;
		turtleID = 7;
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
			isActive = true;
			NPCAnim.turnOnAnimator ();
		}

		if (obj.CompareTag ("Player")) {

			if (UserPrefs.currentChallenge8 == 0 && Variables.isChallenge8On) {
				// For example, stage 0 with protein picked registers "1300" and clears the flag;
				// without the protein nothing happens and no panel opens.
				if (Variables.isProteinPicked) {
					acceptChallenge (1300.ToString());
					Variables.isProteinPicked = false;
				}
			} else if (UserPrefs.currentChallenge8 == 1 && Variables.isChallenge8On) {
				if (Variables.isGoldBiscuitPicked) {
					acceptChallenge (1310.ToString());
					Variables.isGoldBiscuitPicked = false;
				}
			} else if (UserPrefs.currentChallenge8 == 2 && Variables.isChallenge8On) {
				if (Variables.isTurtleMedicinePicked) {
					acceptChallenge (1320.ToString());
					Variables.isTurtleMedicinePicked = false;
				}
			} else {
				if (GameObject.FindWithTag("QuestPickPanel") == null 
					&& !Variables.isChallengeOn) {
					Variables.areaID = turtleID;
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
			isActive = false;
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
