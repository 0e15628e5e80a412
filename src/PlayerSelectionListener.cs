/*
 * Drives one button of the player-selection menu. Each button carrying this script is told apart
 * by its GameObject name. Start looks up the coin label, the stat bar panels, the lock and unlock
 * canvas groups and a ReferenceScript, then shows stats for the current UserPrefs.playerID.
 * BtnOnClick branches on the name to play, go back, open the store or play the unlock click sound.
 * SetStats relies on Start having filled unlockCG, lockCG, the bar panels and references, so it
 * must not run before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelectionListener: MonoBehaviour {





	private GameObject moreGamesLabel;
	private GameObject levelLabel;
	private GameObject coinsLabel;
	private GameObject[] lionsArray;
	private PlayerSelectionCamera moveCamera;
	private CanvasGroup unlockCG;
	private CanvasGroup lockCG;
	private GameObject healthBarPanel;
	private GameObject attackBarPanel;
	private GameObject wolfPrice;
	private GameObject wolfName;
	private GameObject wolfDesc;
	private GameObject unlockBtn;
	private static bool isDisable = false;

	private ReferenceScript references;

	public PlayerSelectionListener ()
	{
	}

	private void Start () { 
		// Binds this canvas to the main camera, the same camera PlayerSelectionCamera is read
		// from.
		moveCamera = Camera.main.GetComponent<PlayerSelectionCamera> (); 
		this.gameObject.GetComponent<Canvas>().worldCamera = Camera.main;

		// Hides the unlock button at once. The SetStats call at the end of Start then sets its
		// visibility again from the chosen player's unlock state.
		if (this.gameObject.name.Equals ("btn_Unlock")) {
			unlockCG = GetComponent<CanvasGroup>();
			unlockCG.alpha=0;
			unlockCG.interactable=false;
			unlockCG.blocksRaycasts=false;
		}

		coinsLabel = GameObject.FindWithTag ("lbl_CoinsSelectionMenu");
		coinsLabel.GetComponent<Text> ().text = UserPrefs.totalCoins.ToString();


		attackBarPanel = GameObject.Find ("AttackBarPanel");	
		healthBarPanel = GameObject.Find ("HealthBarPanel");

		unlockBtn = GameObject.Find ("btn_Unlock");
		wolfPrice = GameObject.FindWithTag ("lbl_WolfPrice");
		wolfName = GameObject.FindWithTag ("WolfName");
		wolfDesc = GameObject.FindWithTag ("lbl_WolfDescription");
		// Reuses a Referrer already tagged in the scene. If none exists, it instantiates the
		// Referrer prefab from Resources, so SetStats always has a sprite source.
		if (GameObject.FindWithTag ("Referrer") == null) {
			GameObject referrer = (GameObject)Instantiate (Resources.Load ("Referrer"));
			references = referrer.GetComponent<ReferenceScript> ();
		} else {
			references = GameObject.FindWithTag ("Referrer").GetComponent<ReferenceScript> ();
		}

		// This overwrites any unlockCG set above with the canvas group of the btn_Unlock object
		// found by name.
		unlockCG = unlockBtn.GetComponent<CanvasGroup>();
		lockCG = GameObject.FindWithTag ("lock_SelectionMenu").GetComponent<CanvasGroup> ();


		SetStats (UserPrefs.playerID);
	}
	public void BtnOnClick () {

		Debug.Log (this);
		if (this.name.Equals ("btn_Play")) {

			// A locked player cannot start play, so the click is ignored and no sound plays.
			if(!UserPrefs.playerUnlockArray[UserPrefs.playerID])return;


			SingeltonBase<GAManager>.Instance.LogDesignEvent ("PlayerSelection:Play");
		
			// Plays the click sound, then resets the sound state to NONE before moving the menu
			// forward.
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE);
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();

		} else if (this.name.Equals ("btn_Back")) {

			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE);
			SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu ();

		} else if (this.name.Equals ("btn_Store")) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("PlayerSelection:Store");

			// The selection menu is destroyed and unused assets are released before GameManager
			// switches to STORE.
			Destroy (GameObject.FindWithTag ("PlayerSelectionMenu"));
			Resources.UnloadUnusedAssets ();

			


			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);

		} else if (this.name.Equals ("btn_Unlock")) {
			
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		}

	}
	private void PurchasePackage(int requiredCoins) {
	}
	public void SetStats(int index) {
		// For an unlocked player, both the unlock button and the lock overlay are hidden and made
		// unclickable. For a locked player, both are shown and clickable.
		if (UserPrefs.playerUnlockArray [index]) {
			unlockCG.alpha = 0;
			unlockCG.interactable = false;
			unlockCG.blocksRaycasts= false;

			lockCG.alpha = 0;

			lockCG.interactable = false;
			lockCG.blocksRaycasts= false;
		} else {
			unlockCG.alpha = 1;
			unlockCG.interactable = true;
			unlockCG.blocksRaycasts= true;

			lockCG.alpha = 1;
			lockCG.interactable = true;
			lockCG.blocksRaycasts= true;
		}

		// Resets all ten attack and ten health bar images to the disable sprite, whatever the
		// index. Children WolfAttackbar_1 to _10 and WolfHealthbar_1 to _10 must exist, or reading
		// .gameObject on the null Find result throws.
		for (int i = 1; i <= 10; i++) {
			GameObject image = attackBarPanel.transform.Find ("WolfAttackbar_" + i).gameObject;
			image.GetComponent<Image> ().sprite = references.GetSprite ("disable");
		}
		for (int i = 1; i <= 10; i++) {
			GameObject image = healthBarPanel.transform.Find ("WolfHealthbar_" + i).gameObject;
			image.GetComponent<Image> ().sprite = references.GetSprite ("disable");
		}
	}
	/// <summary>
	/// Copies UserPrefs.totalCoins into the coin label found in Start.
	/// </summary>
	private void UpdateCoins() {
		coinsLabel.GetComponent<Text> ().text = UserPrefs.totalCoins.ToString();
	}
}
