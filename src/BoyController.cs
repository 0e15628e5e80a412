/*
 * Runs a story NPC: the detection sphere toggles its animator, and the player's own collider
 * either hands in a picked item for the current challenge 5 stage or opens the quest pick panel
 * under area 4. Handing in registers a new GameObject, named with a number string, with
 * ChallengeManagerInterface. Leaving the trigger destroys any open panel.
 */
using UnityEngine;

// story NPC
public class BoyController : NPCQuest {

	private const string questPickPanel = "uGUIMenus/QuestPickPanel";
	private GameObject questIndicator;
	private int childID;

	void Awake() {
		initializeComponents ();
		NPCAnim.idleAnimation ();
		// Third child of the transform, so this depends on the prefab's child order.
		questIndicator = NPCTransform.GetChild (2).gameObject;
		childID = 4;
	}

	public void ToggleQuestIndicator(bool toggle) {
		// set quest indicator because of challenges in other NPCs
		questIndicator.SetActive (toggle);
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			NPCAnim.turnOnAnimator ();
		}
			
		if (obj.CompareTag ("Player")) {

			// While challenge 5 is on, stages 0–4 only handle items. For example, stage 1 with the
			// diamond picked registers "1200" and clears the flag; without the diamond nothing
			// happens and no panel opens.
			if (UserPrefs.currentChallenge5 == 0 && Variables.isChallenge5On) {
				if (Variables.isBeadPicked) {
					// Stage 0 only clears the bead flag; nothing is registered.
					Variables.isBeadPicked = false;
				}
			} else if (UserPrefs.currentChallenge5 == 1 && Variables.isChallenge5On) {
				if (Variables.isDiamondPicked) {
					acceptChallenge (1200.ToString());	// reward item id
					Variables.isDiamondPicked = false;
				}
			} else if (UserPrefs.currentChallenge5 == 2 && Variables.isChallenge5On) {
				if (Variables.isRubyPicked) {
					acceptChallenge (1400.ToString());
					Variables.isRubyPicked = false;
				}
			} else if (UserPrefs.currentChallenge5 == 3 && Variables.isChallenge5On) {
				if (Variables.isGoldenFishPicked) {
					acceptChallenge (1600.ToString());
					Variables.isGoldenFishPicked = false;
				}
			} else if (UserPrefs.currentChallenge5 == 4 && Variables.isChallenge5On) {
				if (Variables.isTreasurePicked) {
					acceptChallenge (210.ToString());
					Variables.isTreasurePicked = false;
				}
			} else {
				if (GameObject.FindWithTag("QuestPickPanel") == null 
					&& !Variables.isChallengeOn) {
					Variables.areaID = childID;
					Instantiate (Resources.Load(questPickPanel));
				}
			}
		}
	}

	void OnTriggerExit(Collider obj) {
		// Only the player leaving closes an open quest panel.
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
