/*
 * Runs the gameplay HUD. It forwards on-screen buttons to the player's PlayerController and
 * RotatePlayerUpDown components, animates the health bars and a bloody-screen flash, mirrors the
 * UserPrefs spell counts, and keeps a challenge countdown. State is shared with other scripts
 * through the static Variables and UserPrefs classes. setChallengeTimer starts decrementTimer once
 * per second. The countdown ends when it runs out, through stopTimerOnFailure, or through
 * StopTimerOnSuccess, and each of these calls CancelInvoke, which drops every pending Invoke on
 * this component.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EventHandler : MonoBehaviour {

	/// <summary>
	/// Found once in Start by tag; the control button and attack handlers go through it.
	/// </summary>
	private GameObject player;

	public CanvasGroup triggerButtonPanel;
	public Image triggerButton;

	//--Challenge Variables--
	private int challengeTimer, challengeTimerTotal;

	//   *Player*
	//--Attack Variables--
	private float attackTimeStamp, attackInterval;
	/// <summary>
	/// Set while the attack button is held; LateUpdate then repeats MeleeAttack at most once per
	/// attackInterval.
	/// </summary>
	private bool isRepeatAttack;

	public CanvasGroup playerHealthPanel;
	public Image playerHealthBar;
	/// <summary>
	/// updatedPlayerHealth is the fill fraction, 0 to 1, that the bar drains toward. The bar hides
	/// once playerHealthDisplayDuration seconds pass after playerHitTimeStamp.
	/// </summary>
	private float updatedPlayerHealth, playerHealthDisplayDuration, playerHitTimeStamp;
	//   *Enemy*
	public CanvasGroup enemyHealthPanel;
	public Image enemyHealthBar;

	//--Spell Variables--
	public Text fireSpellCounter, thunderSpellCounter;

	//--Tutorial Variables--
	public CanvasGroup tutorialChallengePanel;
	public Text tutorialDescription;

	//--Health Bar Variables--
	public CanvasGroup bloodyScreen;

	//--UI Sprites--
	private ReferenceScript spriteReferences;

	private Text timeText;

	public Texture2D thumbnail;
	/// <summary>
	/// Set once the countdown passes its halfway point while recording is allowed, and cleared when
	/// the timer runs out.
	/// </summary>
	private bool snapshotTaken;

	/// <summary>
	/// Counts countdown timeouts on this HUD; every second one shows a level-end ad.
	/// </summary>
	private int adsStatus = 0;

	void Start () 
	{
		SingeltonBase<SoundManager>.Instance.setGameLevelSounds (GameManager.SoundState.GAMEPLAYSOUND);

		player = GameObject.FindWithTag ("Player");

		//--Load the sprite references if they are not in the scene yet
		if (GameObject.FindWithTag ("Referrer") == null) {
			// With no Referrer in the scene, the prefab is loaded from Resources, so SetBtnImage
			// has sprite references either way.
			GameObject spriteRef = (GameObject)Instantiate (Resources.Load ("Referrer"));
			spriteReferences = spriteRef.GetComponent<ReferenceScript> ();
		} else {
			spriteReferences = GameObject.FindWithTag ("Referrer").GetComponent<ReferenceScript> ();
		}


		//--Player
		attackInterval = 1.15f;
		attackTimeStamp = Time.time;
		playerHealthDisplayDuration = 10.0f;
		playerHitTimeStamp = Time.time;

		Variables.isPlayerHealthBarShowing = false;
		Variables.isEnemyHealthBarShowing = false;
				 
		UpdateLabels ();
		thumbnail = new Texture2D (250, 200);

	}

	void LateUpdate () {

		if (isRepeatAttack) {
			// Example: with the last attack at 10.0 s and the button held, the next fires on the
			// first frame after 11.15 s. The stamp takes the current time rather than adding the
			// interval, so a late frame pushes later attacks back.
			if (Time.time > (attackTimeStamp + attackInterval)) 
			{
				attackTimeStamp = Time.time;
				player.GetComponent<PlayerController> ().MeleeAttack ();
			}

		}
		if (Variables.isPlayerHealthBarShowing) {

			// Drains the fill by one unit per second toward the target from setPlayerHealth, so a
			// drop from 1.0 to 0.5 shows over about half a second. The bar is never raised here.
			if (playerHealthBar.fillAmount > updatedPlayerHealth) {
				playerHealthBar.fillAmount -= Time.deltaTime;
			}
				
			// Hides the bar once 10 s pass without a call to setPlayerHitTimeStamp; each hit
			// restarts that wait.
			if (Time.time > (playerHealthDisplayDuration + playerHitTimeStamp)) {
				playerHitTimeStamp = Time.time;
				hidePlayerHealthBar ();
			}
		}
	}

	public void blinkBloodyScreen()
	{
		StartCoroutine (fadeScreen (0.75F, 0.0F, 3.0f));
	}

	IEnumerator fadeScreen(float startAlpha, float endAlpha, float duration)
	{		
		// time runs from 0 to 1 in steps of deltaTime/duration, so with duration 3 the alpha goes
		// from 0.75 toward 0 over about three seconds, one step per fixed update.
		float speed = 1f/duration;

		for(float time = 0; time < 1; time += Time.deltaTime * speed)
		{
			bloodyScreen.alpha = Mathf.Lerp(startAlpha,endAlpha,time);
			yield return new WaitForFixedUpdate();
		}
	}

	public void showPlayerHealthBar()
	{		
		Variables.isPlayerHealthBarShowing = true;
		playerHealthPanel.alpha = 1.0F;
	}

	public void hidePlayerHealthBar()
	{		
		Variables.isPlayerHealthBarShowing = false;
		playerHealthPanel.alpha = 0.0F;
	}

	public void setPlayerHealth(int currentHealth, int totalHealth)
	{
		// The casts keep the division from truncating; for example, 30 of 120 gives 0.25.
		updatedPlayerHealth = ((float)currentHealth / (float)totalHealth);
	}

	public void setPlayerHitTimeStamp()
	{
		playerHitTimeStamp = Time.time;
	}

	public void showEnemyHealthBar()
	{
		Variables.isEnemyHealthBarShowing = true;
		enemyHealthPanel.alpha = 1.0F;
	}

	public void hideEnemyHealthBar()
	{		
		Variables.isEnemyHealthBarShowing = false;
		enemyHealthPanel.alpha = 0.0F;
	}
		
	public void setEnemyHealth(int currentHealth, int totalHealth)
	{
		// Unlike the player bar, the enemy bar jumps straight to the new fraction.
		enemyHealthBar.fillAmount = ((float)currentHealth / (float)totalHealth);
	}
		

		//-- Show or Hide tutorial panel based on the value of toggleValue
	public void ToggleTutorialPanel(float toggleValue)
	{
		// The value is used directly as alpha, so 0 hides the panel and 1 shows it; interactivity
		// is untouched.
		tutorialChallengePanel.alpha = toggleValue;
	}

		//-- Load new tutorial description based on the value of integer tutorialID
	public void SetNewTutorialDescription(int tutorialID)
	{
		tutorialDescription.text = Constants.TUTORIAL_DESCRIPTION [tutorialID];
	}

	public void setSpellCounter(int spellID, bool spellConsume)
	{
		//-- Decrement spell counter if spell is consumed for its usage
		if (spellConsume)
		{
			// Only IDs 0 (fire) and 1 (thunder) change anything; other IDs are ignored.
			if (spellID.Equals (0))
			{	//Consume fire spell
				// At zero, consuming does nothing and leaves the label as it is, so the count
				// never goes below zero here.
				if (UserPrefs.fireSpellCounter > 0) 
				{
					UserPrefs.fireSpellCounter--;
					fireSpellCounter.text = UserPrefs.fireSpellCounter.ToString ();
				}
			} 
			else if (spellID.Equals (1)) 
			{	//Consume thunder spell
				if (UserPrefs.thunderSpellCounter > 0) 
				{
					UserPrefs.thunderSpellCounter--;
					thunderSpellCounter.text = UserPrefs.thunderSpellCounter.ToString ();
				}
			}
		} 

		//--Increment spell counter if spell is replenished for its usage
		else 
		{
			if (spellID.Equals (0)) 
			{ //Replenish fire spell
				// Replenishing has no upper limit.
				UserPrefs.fireSpellCounter++;
				fireSpellCounter.text = UserPrefs.fireSpellCounter.ToString ();
			}
			else if (spellID.Equals (1)) 
			{ //Replenish thunder spell
				UserPrefs.thunderSpellCounter++;
				thunderSpellCounter.text = UserPrefs.thunderSpellCounter.ToString ();
			}
		}
	}

	public void UpdateLabels()
	{
		//- Update score labels -
		fireSpellCounter.text = UserPrefs.fireSpellCounter.ToString();
		thunderSpellCounter.text = UserPrefs.thunderSpellCounter.ToString();
	}

	public void stopTimerOnFailure()
	{
		Variables.questSuccessful = false;
		
		CancelInvoke();
		
		GameObject.FindWithTag("bg_Time").GetComponent<CanvasGroup>().alpha = 0;
		// On failure, the quest pick panel appears at once, with no reward screen and no ad.
		Instantiate(Resources.Load("uGUIMenus/QuestPickPanel"));
	}
	public void StopTimerOnSuccess()
	{
		//--Sets the variable Variables.questSuccessful as true.
		Variables.questSuccessful = true;
		//--Stops the timer
		CancelInvoke();
		//--Sets the timer display invisible
		GameObject.FindWithTag("bg_Time").GetComponent<CanvasGroup>().alpha = 0;
		//--Invokes quest complete screen after a delay of 2 seconds
		Invoke ("LoadQuestComplete",2);
	}



	/// <summary>
	/// Runs two seconds after StopTimerOnSuccess. The rewards are read from the constant tables,
	/// indexed by current area and then by selected challenge. Coins and gems are shown, all three
	/// are added to the totals, and the totals are written out with UserPrefs.Save.
	/// </summary>
	private void LoadQuestComplete () 
	{
		GameObject parent = (GameObject)Instantiate (Resources.Load ("uGUIMenus/QuestComplete"));
		
		// Expects the panel's second child to hold children named coins and gems, each with a Text
		// as its first child; the score is added but not shown.
		Transform statsContainer = parent.transform.GetChild (1);
		int scoreValue = Constants.CHALLENGE_SCORES [Variables.currentChallengeArea] [Variables.selectedChallengeID];
		int coinValue = Constants.CHALLENGE_COINS [Variables.currentChallengeArea] [Variables.selectedChallengeID];
		int gemValue = Constants.CHALLENGE_GEMS [Variables.currentChallengeArea] [Variables.selectedChallengeID];

		Transform coinsContainer = statsContainer.FindChild("coins");
		Transform gemsContainer = statsContainer.FindChild("gems");
		
		coinsContainer.GetChild(0).gameObject.GetComponent<Text>().text = coinValue.ToString();
		gemsContainer.GetChild(0).gameObject.GetComponent<Text>().text = gemValue.ToString();
		
		UserPrefs.totalScore += scoreValue;
		UserPrefs.totalCoins += coinValue;
		UserPrefs.totalGems += gemValue;
		
		UserPrefs.Save ();
		UpdateLabels ();
	}
	

	private void decrementTimer()
	{
		// Halving uses integer division, so with a 90 s total the flag sets once the timer drops
		// to 44, below 45.
		if(UserPrefs.canRecord && !snapshotTaken && (challengeTimer < (challengeTimerTotal/2)))
		{
			
			snapshotTaken = true;
		}
		// The first call comes right after setChallengeTimer. A 60 s timer therefore shows 0:59 at
		// once and reaches 0 on the 60th call, and the next call takes this branch.
		if (challengeTimer <= 0) 
		{
			snapshotTaken = false;
			CancelInvoke ();
			//--Brings the buttons of challenge screen when timer runs out.
			SingletonForScripts < ChallengeManager >.Instance.showChallenges ();

			Variables.questSuccessful = false;
			
			Instantiate(Resources.Load("uGUIMenus/QuestPickPanel"));
			GameObject.FindWithTag("bg_Time").GetComponent<CanvasGroup>().alpha = 0;

			// The count goes 1, 2, 3, 4, and the ad shows on the 2nd, 4th and each later even
			// timeout.
			adsStatus++;
			if(adsStatus % 2 == 0 && adsStatus != 0)
			{				
				SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
			}
		}
		else if(!Variables.isPaused)
		{
			// While paused, the repeating call still fires, but the count and the display hold.
			challengeTimer--;
			UpdateTimerText();
		}

	}
		
	//--Method to set the challenge timer based on the area and selected Challenge ID.--
	public void setChallengeTimer()
	{
		// The first tick runs immediately, then once per second. Calling this again while a
		// countdown runs adds a second repeating call, so the count would then drop twice per
		// second.
		challengeTimer = Constants.CHALLENGE_TIMER [Variables.currentChallengeArea] [Variables.selectedChallengeID];
		challengeTimerTotal = challengeTimer;
		InvokeRepeating("decrementTimer",0.0f,1.0f);
	}

	public void ShowTriggerButton()
	{
		// Sprites are set before the panel shows, so the icon matches the current area.
		SetBtnImage ();
		triggerButtonPanel.alpha = 1.0f;
		triggerButtonPanel.interactable = true;
		// Alpha, interactable and blocksRaycasts together make the panel visible and clickable;
		// HideTriggerButton clears all three.
		triggerButtonPanel.blocksRaycasts = true;
	}

	public void HideTriggerButton()
	{
		triggerButtonPanel.alpha = 0.0f;
		triggerButtonPanel.interactable = false;
		triggerButtonPanel.blocksRaycasts = false;
	}

	public void OnTriggerPress()
	{
		// Areas are checked in the order whale, sit, sleep, and SetBtnImage uses the same order so
		// the icon matches the action. If none is set, the press does nothing.
		if (Variables.isWhaleArea) {
			GameObject.FindWithTag ("Whale").GetComponent<HumpbackWhaleRideController> ().StartRide ();
		} else if (Variables.isSitArea) {
			GameObject.FindWithTag ("Player").GetComponent<PlayerController> ().Sit ();
		} else if (Variables.isSleepArea) {
			GameObject.FindWithTag ("Player").GetComponent<PlayerController> ().Sleep ();
		}
	}

	//--Player Controls--//

	//For Top Button Down
	public void OnTopButtonDown()
	{
		player.GetComponent<RotatePlayerUpDown> ().rotatePlayerUp ();
	}
	//For Top Button Up
	public void OnTopButtonUp()
	{
		player.GetComponent<RotatePlayerUpDown> ().idleAnim (1);
	}


	//For Bottom Button Down
	public void OnBottomButtonDown()
	{
		player.GetComponent<RotatePlayerUpDown> ().rotatePlayerDown ();
	}
	//For Bottom Button Up
	public void OnBottomButtonUp()
	{
		player.GetComponent<RotatePlayerUpDown> ().idleAnim (0);
	}


	//For Attack
	public void OnAttackDown() 
	{
		isRepeatAttack = true;
	}
	public void OnAttackUp()
	{
		isRepeatAttack = false;
	}

	//For Fire Ball Spell Cast
	public void OnFireBallSpellCastClick()
	{
		player.GetComponent<PlayerController> ().CastSpell (0);
	}

	//For Thunder Ball Spell Cast
	public void OnThunderBallSpellCastClick()
	{
		player.GetComponent<PlayerController> ().CastSpell (1);
	}

	//For Reset the game
	public void OnResetClick()
	{
		Application.LoadLevel("Mermaid_Sim2");
	}
	
	//For Pausing the game
	public void OnPauseClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
		SingeltonBase<AdsManager>.Instance.DisplayAd ();
	}
	private void ShowAd ()
	{
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
	}

	private void UpdateTimerText()
	{
		// Example: 125 s gives 2 and 5, padded to 2:05. Minutes are not padded, so 600 s shows
		// 10:00.
		int mins = challengeTimer / 60;
		int secs = challengeTimer % 60;
		
		string timeMins = mins.ToString();
		string timeSecs = secs.ToString();
		if(secs < 10)
		{
			timeSecs =  "0" + secs.ToString();
		}
		string currentTmr = timeMins + ":"+ timeSecs;
		
		GameObject.FindWithTag("lbl_TimeHUD").GetComponent<Text>().text = currentTmr;
	}
	private void SetBtnImage(){
		string btnImgUp = string.Empty;
		string btnImgDown = string.Empty;


		if (Variables.isWhaleArea) {
			btnImgUp = "ride-on-whale-up";
			btnImgDown = "ride-on-whale-p";
		} else if (Variables.isSitArea) {
			btnImgUp = "sitting-on-sofa-up";
			btnImgDown = "sitting-on-sofa-p";
		} else if (Variables.isSleepArea) {
			btnImgUp = "sleep-up";
			btnImgDown = "sleep-p";
		}

		Sprite btnNormalImg = spriteReferences.GetSprite (btnImgUp);
		Sprite btnPressedImg = spriteReferences.GetSprite (btnImgDown);

		// The pressed sprite goes into a new SpriteState, which replaces the button's other
		// sprite-state entries.
		triggerButton.GetComponent<Image> ().sprite = btnNormalImg;
		SpriteState spState = new SpriteState ();
		spState.pressedSprite = btnPressedImg;
		triggerButton.GetComponent<Button> ().spriteState = spState;
	}
	public void StopEverything()
	{
		// Cancels every pending Invoke on this component, including the countdown and a scheduled
		// reward screen.
		CancelInvoke ();
	}
}
