/*
 * Drives the buttons of a pause or level-exit panel, choosing behaviour by the name of the
 * GameObject it sits on. Start pauses the game and does per-button setup; BtnOnClick then resumes
 * play, reloads scene index 2, or returns to MenuScene. Each branch clears the pause flag and
 * destroys the object tagged LevelExit.
 */
using UnityEngine;

public class LevelExitListener : MonoBehaviour {
	private GameObject manager;

	// Use this for initialization
	void Start () {
		// Cached so BtnOnClick can reach PauseResume; Resume, Cancel and Restart clicks need an
		// object named Manager in the scene.
		manager = GameObject.Find("Manager");

		if (this.gameObject.name.Equals("btn_Cancel"))
		{
			SingeltonBase<SubMenuManager>.Instance.EnableBackground();
		}

		if (this.name.Equals("btn_Restart")){
			SingeltonBase<SoundManager>.Instance.MuteMusic();
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		}

		Variables.isPaused = true ;
	}

	public void BtnOnClick()
	{
        if (UserPrefs.isMusic )
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();

		// Resume and Cancel share one path; any other name outside these three branches only gets
		// the music step above.
		if (this.name.Equals("btn_Resume") || this.name.Equals("btn_Cancel")) 
		{
            manager.GetComponent<PauseResume>().resumeGame();
		    Variables.isPaused = false ;

			Destroy(GameObject.FindWithTag("LevelExit")) ;
			Resources.UnloadUnusedAssets() ;

            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
		}
		else if(this.name.Equals("btn_Restart"))
		{
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            manager.GetComponent<PauseResume>().resumeGame();
            Variables.isPaused = false ;

			Destroy(GameObject.FindWithTag("LevelExit")) ;
			Resources.UnloadUnusedAssets() ;

			// Stops the HUD's activity and resets shared variables before reloading build index 2.
			GameObject.FindWithTag("Hud").GetComponent<EventHandler>().StopEverything() ;
			Variables.Reset () ;
			Application.LoadLevel (2);
		}
		else if (this.name.Equals("btn_Home")) 
		{
			Variables.isPaused = false;
			Destroy(GameObject.FindWithTag("LevelExit"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			Variables.Reset () ;
			GameObject.FindWithTag("Hud").GetComponent<EventHandler>().StopEverything() ;
			Resources.UnloadUnusedAssets() ;
			Application.LoadLevel("MenuScene") ;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		}
	}
}
