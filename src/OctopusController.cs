/*
 * Runs the octopus NPC: the detection sphere toggles its animator. The player's collider hands in
 * the picked item for challenge 7 stages 0–2, or, when challenge 7 is off or past those stages,
 * opens the quest pick panel under area 6. Handed-in items travel as a number string in the name
 * of a new GameObject registered with ChallengeManagerInterface.
 */
using UnityEngine;

// Story and challenge NPC
public class OctopusController : NPCQuest {

	private const string questPickPanel = "uGUIMenus/QuestPickPanel";
	private GameObject questIndicator;
	private int octopusID;

	void Awake() {
		initializeComponents ();
		// Ninth child of the transform, so this depends on the prefab's child order.
		questIndicator = NPCTransform.GetChild (8).gameObject;
		octopusID = 6;
	}

	void Start () {
		getPlayer ();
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

			/***************************** Challenge7 *****************************/
			if (UserPrefs.currentChallenge7 == 0 && Variables.isChallenge7On) {
				if (Variables.isFruitsPicked) {
					// For example, stage 0 with fruits picked registers "1500" and clears the
					// flag; without the fruits nothing happens and no panel opens.
					acceptChallenge (1500.ToString());
					Variables.isFruitsPicked = false;
				}
			} else if (UserPrefs.currentChallenge7 == 1 && Variables.isChallenge7On) {
				if (Variables.isRoastedCrabPicked) {
					acceptChallenge (1510.ToString());
					Variables.isRoastedCrabPicked = false;
				}
			} else if (UserPrefs.currentChallenge7 == 2 && Variables.isChallenge7On) {
				if (Variables.isOctopusFoodPicked) {
					acceptChallenge (1520.ToString());
					Variables.isOctopusFoodPicked = false;
				}
			} else {
				if (GameObject.FindWithTag("QuestPickPanel") == null 
					&& !Variables.isChallengeOn) {
					Variables.areaID = octopusID;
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
		// Unlike the other quest NPCs here, the carrier object is destroyed after four seconds, so
		// anything read from it must happen before then.
		Destroy (obtainItem, 4f);
	}
}
