using UnityEngine;

/// <summary>
/// Passes objective messages to the ChallengeManager; the message object's name is the objective
/// id.
/// </summary>
public class ChallengeManagerInterface : SingletonForScripts<ChallengeManagerInterface> {

	public void registerForChallenge (GameObject msg) {
		SingletonForScripts<ChallengeManager>.Instance.updateChallenge (int.Parse (msg.name));
	}
}
