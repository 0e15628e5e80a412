/*
 * Handles the buttons of the quest-complete panel, each told apart by its GameObject name. Start
 * hides share buttons according to UserPrefs.canRecord. It also shows the share highlight while
 * the Twitter gem is unclaimed and starts a repeating punch animation on img_Share. OnBtnClick
 * first shows challenges and may show an end-of-level ad. It then resumes, restarts, returns home
 * or opens a social page.
 */
using UnityEngine;

public class QuestCompleteListener: MonoBehaviour {

	public QuestCompleteListener ()
	{
	}

	private GameObject manager;
	private GameObject Share;
	// Use this for initialization
	private void Start () { 
		manager = GameObject.Find("Manager");
		
		
		Share = GameObject.Find ("img_Share");
		PunchLogo ();
		
		
		
		// When recording is possible, the Facebook and Twitter buttons are hidden and unclickable.
		// When it is not, the btn_Everyplay button is hidden, so only one set of share options is
		// active.
		if (this.gameObject.name.Equals ("btn_Facebook")&&UserPrefs.canRecord) {
			CanvasGroup cg = this.gameObject.GetComponent<CanvasGroup> ();
			cg.alpha = 0;
			cg.interactable = false;
			cg.blocksRaycasts = false;
		}
		
		if (this.gameObject.name.Equals ("btn_Twitter")) {

			if(UserPrefs.canRecord)
			{
				CanvasGroup cg = this.gameObject.GetComponent<CanvasGroup> ();
				cg.alpha = 0;
				cg.interactable = false;
				cg.blocksRaycasts = false;
			}

			// The share label is made visible only while the gem for a Twitter share has not been
			// awarded.
			if(!UserPrefs.gemAwardedOnTwitterShare)
			{
				GameObject Label= GameObject.Find("img_Share");
				Label.GetComponent<CanvasGroup>().alpha=1;
			}
		}
	
		if (this.gameObject.name.Equals ("btn_Everyplay")&&!UserPrefs.canRecord) {
			CanvasGroup cg = this.gameObject.GetComponent<CanvasGroup> ();
			cg.alpha = 0;
			cg.interactable = false;
			cg.blocksRaycasts = false;
		}
	}
	
	//ON Quest Complete panel
	public void OnBtnClick () {

		// Runs for every button on this panel, before the name is checked.
		SingletonForScripts<ChallengeManager>.Instance.showChallenges();

		// For example, challenge counters 1,1,0,0,0,0 sum to 2, so the ad shows. A sum of 1 or
		// less skips it.
		if(UserPrefs.currentChallenge1+UserPrefs.currentChallenge2+UserPrefs.currentChallenge3+UserPrefs.currentChallenge4+UserPrefs.currentChallenge5+UserPrefs.currentChallenge6>1)
		{
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		}

		if (this.name.Equals ("btn_Resume") || this.name.Equals ("btn_Cancel")||this.name.Equals ("btn_Next")) {
			
			// The panel is destroyed and assets released before the state changes back to
			// GAMEPLAY.
			Destroy (GameObject.FindWithTag ("QuestComplete"));
			Resources.UnloadUnusedAssets ();
			
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
			
		} else if (this.name.Equals ("btn_Restart")) {
			
			Destroy (GameObject.FindWithTag ("QuestComplete"));
			Resources.UnloadUnusedAssets ();
			
			// Reloads the scene at build index 2, then sets the GAMEPLAY state with the click
			// sound.
			UnityEngine.Application.LoadLevel(2);
			
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		} 
		else if(this.name.Equals("btn_Home"))
		{
			// Sound is first set to NONE. After MenuScene is requested, the click sound plays
			// along with the MAINMENU state.
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE);
			Destroy (GameObject.FindWithTag ("QuestComplete"));
			Resources.UnloadUnusedAssets ();

			Application.LoadLevel ("MenuScene");
			
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MAINMENU);
		}
		else if (this.name.Equals ("btn_Facebook")) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("MainMenu:Facebook");
			ShowFacebook ();
		}
		else if (this.name.Equals ("btn_Twitter")) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("MainMenu:Twitter");
			ShowTwitter ();
		}
	}
	
	public void PunchLogo() {
		// Schedules itself again after 2.5 seconds, so the two-second punch on Share repeats for
		// as long as this component is alive.
		Invoke ("PunchLogo", 2.5f);
		iTween.PunchScale (Share,new Vector3(1.5f,1.5f,1.5f),2);
	}
	
	private void ShowFacebook () {
		// The fan flag is set before the page opens, regardless of what the user does there.
		UserPrefs.isFbFan =true;
		Application.OpenURL ("http://www.facebook.com/000000000000000");
	}
	
	private void ShowTwitter () {
		// The announcer flag is likewise set before the page is opened.
		UserPrefs.isTwitterAnnouncer=true;
		Application.OpenURL ("http://www.twitter.com/Brilaro");
		
	}
}
