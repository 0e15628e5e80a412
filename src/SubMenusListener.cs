using UnityEngine;

/// <summary>
/// Click handling, by button name, for the views without a listener of their own: the quest pick
/// panel, the decorate-home popup and the main menu. Made with new by OnClickHandlerScript.
/// </summary>
public class SubMenusListener {

	public void myOnClick (GameObject button) {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);

		if (button.name.Equals ("btn_Accept")) {
			SingletonForScripts<ChallengeManager>.Instance.hideChallenges ();
			SingletonForScripts<ChallengeManager>.Instance.startLocationChallenge (Variables.areaID);
			Object.Destroy (GameObject.FindWithTag ("QuestPickPanel"));
		} else if (button.name.Equals ("btn_Cancel") || button.name.Equals ("btn_Close")) {
			Object.Destroy (button.transform.root.gameObject);
		} else if (button.name.Equals ("btn_Play")) {
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
		}
	}
}
