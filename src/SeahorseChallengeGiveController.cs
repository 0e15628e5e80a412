/*
 * Opens the quest pick panel under area 10 when the player enters, provided none is open and no
 * challenge is running.
 */
using UnityEngine;

public class SeahorseChallengeGiveController : NPCQuest {

	private const string QuestPickPanel = "uGUIMenus/QuestPickPanel";
	private int areaID = 10;

	void Start () {
		areaID = 10;
	}

	void OnTriggerEnter (Collider col) {
		if (col.CompareTag ("Player") 
			&& GameObject.FindWithTag("QuestPickPanel") == null 
			&& !Variables.isChallengeOn) {
			Variables.areaID = areaID;
			Instantiate (Resources.Load (QuestPickPanel));
		}
	}
}
