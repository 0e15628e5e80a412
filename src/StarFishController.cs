/*
 * Quest NPC whose challenge give and accept overrides are empty, so it only initializes its
 * components.
 */
using UnityEngine;

public class StarFishController : NPCQuest {

	// Use this for initialization
	void Awake () {
		initializeComponents ();
	}

	void Start () {

	}

	public override void giveChallenge (int areaID) {
	}

	public override void acceptChallenge(string obj) {
	}
}
