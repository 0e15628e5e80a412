using UnityEngine;

/// <summary>
/// Keeps the game state, plays the sound of a state change and opens what a state shows. Also
/// handles store purchases.
/// </summary>
public class GameManager : SingeltonBase<GameManager> {

	public enum SoundState {
		NONE,
		BUTTONCLICKSOUND,
		GAMEPLAYSOUND,
		PLAYERATTACKSOUND
	}

	public enum GameState {
		MAINMENU,
		GAMEPLAY,
		TUTORIAL,
		PAUSEMENU,
		STORE,
		CAMERAROTATION,
		LEVELCOMPLETE,
		RATEUS,
		CRASHED,
		TIMEOVER
	}

	private GameState currentState = GameState.MAINMENU;
	private GameState previousState = GameState.MAINMENU;
	private SoundState currentSound = SoundState.NONE;

	public void ChangeState (SoundState sound) {
		currentSound = sound;
		if (sound == SoundState.BUTTONCLICKSOUND) {
			SingeltonBase<SoundManager>.Instance.playButtonClickSound ();
		} else if (sound == SoundState.PLAYERATTACKSOUND) {
			SingeltonBase<SoundManager>.Instance.playAttackSound ();
		} else if (sound == SoundState.GAMEPLAYSOUND) {
			SingeltonBase<SoundManager>.Instance.setGameLevelSounds (sound);
		}
	}

	public void ChangeState (SoundState sound, GameState state) {
		ChangeState (sound);
		previousState = currentState;
		currentState = state;

		if (state == GameState.PAUSEMENU) {
			GameObject.FindWithTag ("Manager").GetComponent<PauseResume> ().pauseGame ();
			Instantiate (Resources.Load ("uGUIMenus/LevelExit"));
		} else if (state == GameState.STORE) {
			Instantiate (Resources.Load ("uGUIMenus/StoreMenu"));
		}
	}

	public GameState GetCurrentGameState () {
		return currentState;
	}

	public GameState GetPreviousGameState () {
		return previousState;
	}

	/// <summary>
	/// Asks the store; only a paid purchase credits the coins and gems named in the product id
	/// (e.g. an id ending in "coins2500gems8" gives 2500 coins and 8 gems).
	/// </summary>
	public void PurchasePackage (string productId) {
		if (!Billing.Purchase (productId)) {
			Debug.Log ("Purchase of " + productId + " not paid: nothing credited");
			return;
		}
		UserPrefs.totalCoins += AmountAfter (productId, "coins");
		UserPrefs.totalGems += AmountAfter (productId, "gems");
		UserPrefs.Save ();

		GameObject storeMenu = GameObject.FindWithTag ("StoreMenu");
		if (storeMenu != null) {
			storeMenu.GetComponentInChildren<StoreMenuListener> ().UpdateCoinsGems ();
		}
	}

	// The number right after word in the product id, 0 when the word is not there.
	private int AmountAfter (string productId, string word) {
		int start = productId.LastIndexOf (word);
		if (start < 0) {
			return 0;
		}
		start += word.Length;
		int end = start;
		while (end < productId.Length && char.IsDigit (productId [end])) {
			end++;
		}
		return end > start ? int.Parse (productId.Substring (start, end - start)) : 0;
	}
}
