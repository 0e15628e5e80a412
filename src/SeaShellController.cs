/*
 * Closes the shell with its attack animation when the player enters, and reopens it to idle five
 * seconds after the player leaves.
 */
using UnityEngine;

public class SeaShellController : NPCQuest {

	const float openingTime = 5.0f;
	private bool isOpen;

	void Awake() {
		initializeComponents ();
		isOpen = true;
	}

	void Start () {
		getPlayer ();
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag ("Player")) {
			// While the shell is closed, re-entering does nothing, and the pending reopen still
			// fires.
			if (isOpen) {
				NPCAnim.attackAnimation ();
				isOpen = false;
			}
		}
	}

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag ("Player")) {
			Invoke ("openSeaShell", openingTime);
		}
	}

	private void openSeaShell() {
		isOpen = true;
		NPCAnim.idleAnimation ();
	}
}
