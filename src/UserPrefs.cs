/*
 * Keeps the player's saved progress, settings and unlocks in static fields and moves them to and
 * from PlayerPrefs. Anything that changes a value and wants it kept calls Save, as Gem and
 * GameManager.PurchasePackage do right after crediting. Load overwrites every field, so any change
 * made since the last Save is lost. A key's default is used only when that key is missing, which
 * is what gives a first run its starting spells, music and unlocked mermaid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The saved state. Save writes every member to PlayerPrefs under its own name (bools as 0/1,
/// arrays, mermaids and decorations as JSON); Load reads them back, with the default for a missing
/// key. The static constructor loads, so the values are there before any Awake reads them.
/// </summary>
public class UserPrefs {

	/// <summary>
	/// Index into catData and playerUnlockArray for the mermaid being shown or played.
	/// </summary>
	public static int playerID;
	public static int totalCoins;
	public static int totalGems;
	/// <summary>
	/// ScoreManager.AddScore adds 10 here without saving, so the points persist only if something
	/// calls Save before the next Load.
	/// </summary>
	public static int totalScore;
	public static int fireSpellCounter;
	public static int thunderSpellCounter;

	public static int currentChallenge1;
	public static int currentChallenge2;
	public static int currentChallenge3;
	public static int currentChallenge4;
	public static int currentChallenge5;
	public static int currentChallenge6;
	public static int currentChallenge7;
	public static int currentChallenge8;
	public static int currentChallenge9;
	public static int currentChallenge10;
	public static int currentChallenge11;
	public static int currentTutorial;

	public static int currentCameraControl;
	public static int currentEpisode;
	public static int currentPlayer;
	// 2 turns the joystick on, 1 off (SmoothFollow).
	public static int accelerometerFactor;

	public static bool isMusic;
	public static bool isIgnoreAds;
	public static bool canRecord;
	public static bool isFbFan;
	public static bool isTwitterAnnouncer;
	public static bool gemAwardedOnTwitterShare;
	public static bool isTutorialFinished;

	/// <summary>
	/// Indexed by playerID; SelectionMenuHandler.updateRope hides the lock when the entry is true.
	/// </summary>
	public static bool[] playerUnlockArray;
	/// <summary>
	/// Its default length of 11 matches the 11 area rows of the Constants challenge tables.
	/// </summary>
	public static bool[] randomizeLocationChallenge;
	// Null until InitializeMermaidData makes the mermaids.
	public static List<Cat> catData;
	// Decoration name -> placed in the home (bool).
	public static Hashtable decorationPropsUnlockArray;

	/// <summary>
	/// Runs once, on the first use of any static member, so even the first read already sees loaded
	/// values.
	/// </summary>
	static UserPrefs () {
		Load ();
	}

	/// <summary>
	/// Every call writes all keys, not just the changed ones.
	/// </summary>
	public static void Save () {
		PlayerPrefs.SetInt ("playerID", playerID);
		PlayerPrefs.SetInt ("totalCoins", totalCoins);
		PlayerPrefs.SetInt ("totalGems", totalGems);
		PlayerPrefs.SetInt ("totalScore", totalScore);
		PlayerPrefs.SetInt ("fireSpellCounter", fireSpellCounter);
		PlayerPrefs.SetInt ("thunderSpellCounter", thunderSpellCounter);

		PlayerPrefs.SetInt ("currentChallenge1", currentChallenge1);
		PlayerPrefs.SetInt ("currentChallenge2", currentChallenge2);
		PlayerPrefs.SetInt ("currentChallenge3", currentChallenge3);
		PlayerPrefs.SetInt ("currentChallenge4", currentChallenge4);
		PlayerPrefs.SetInt ("currentChallenge5", currentChallenge5);
		PlayerPrefs.SetInt ("currentChallenge6", currentChallenge6);
		PlayerPrefs.SetInt ("currentChallenge7", currentChallenge7);
		PlayerPrefs.SetInt ("currentChallenge8", currentChallenge8);
		PlayerPrefs.SetInt ("currentChallenge9", currentChallenge9);
		PlayerPrefs.SetInt ("currentChallenge10", currentChallenge10);
		PlayerPrefs.SetInt ("currentChallenge11", currentChallenge11);
		PlayerPrefs.SetInt ("currentTutorial", currentTutorial);

		PlayerPrefs.SetInt ("currentCameraControl", currentCameraControl);
		PlayerPrefs.SetInt ("currentEpisode", currentEpisode);
		PlayerPrefs.SetInt ("currentPlayer", currentPlayer);
		PlayerPrefs.SetInt ("accelerometerFactor", accelerometerFactor);

		SetBool ("isMusic", isMusic);
		SetBool ("isIgnoreAds", isIgnoreAds);
		SetBool ("canRecord", canRecord);
		SetBool ("isFbFan", isFbFan);
		SetBool ("isTwitterAnnouncer", isTwitterAnnouncer);
		SetBool ("gemAwardedOnTwitterShare", gemAwardedOnTwitterShare);
		SetBool ("isTutorialFinished", isTutorialFinished);

		PlayerPrefs.SetString ("playerUnlockArray", JsonConvert.SerializeObject (playerUnlockArray));
		PlayerPrefs.SetString ("randomizeLocationChallenge", JsonConvert.SerializeObject (randomizeLocationChallenge));
		// A null catData is written as the JSON "null", which Load turns back into null, so the
		// mermaids stay unmade.
		PlayerPrefs.SetString ("catData", JsonConvert.SerializeObject (catData));
		// The Hashtable is wrapped in a DecorationPropsSerializer; Load reads it back through that
		// type's propsData.
		PlayerPrefs.SetString ("decorationPropsUnlockArray", JsonConvert.SerializeObject (new DecorationPropsSerializer (decorationPropsUnlockArray)));

		// Writes all the Set calls above to storage in one step.
		PlayerPrefs.Save ();
	}

	public static void Load () {
		playerID = GetInt ("playerID", 0);
		totalCoins = GetInt ("totalCoins", 0);
		totalGems = GetInt ("totalGems", 0);
		totalScore = GetInt ("totalScore", 0);
		// A first run starts with 3 fire and 2 thunder spells, the counts the HUD shows.
		fireSpellCounter = GetInt ("fireSpellCounter", 3);
		thunderSpellCounter = GetInt ("thunderSpellCounter", 2);

		currentChallenge1 = GetInt ("currentChallenge1", 0);
		currentChallenge2 = GetInt ("currentChallenge2", 0);
		currentChallenge3 = GetInt ("currentChallenge3", 0);
		currentChallenge4 = GetInt ("currentChallenge4", 0);
		currentChallenge5 = GetInt ("currentChallenge5", 0);
		currentChallenge6 = GetInt ("currentChallenge6", 0);
		currentChallenge7 = GetInt ("currentChallenge7", 0);
		currentChallenge8 = GetInt ("currentChallenge8", 0);
		currentChallenge9 = GetInt ("currentChallenge9", 0);
		currentChallenge10 = GetInt ("currentChallenge10", 0);
		currentChallenge11 = GetInt ("currentChallenge11", 0);
		currentTutorial = GetInt ("currentTutorial", 0);

		currentCameraControl = GetInt ("currentCameraControl", 0);
		currentEpisode = GetInt ("currentEpisode", 0);
		currentPlayer = GetInt ("currentPlayer", 0);
		accelerometerFactor = GetInt ("accelerometerFactor", 2);

		// Music defaults to on, so SoundManager.setGameLevelSounds plays on a first run.
		isMusic = GetBool ("isMusic", true);
		isIgnoreAds = GetBool ("isIgnoreAds", false);
		canRecord = GetBool ("canRecord", false);
		isFbFan = GetBool ("isFbFan", false);
		isTwitterAnnouncer = GetBool ("isTwitterAnnouncer", false);
		gemAwardedOnTwitterShare = GetBool ("gemAwardedOnTwitterShare", false);
		isTutorialFinished = GetBool ("isTutorialFinished", false);

		// Mermaid 0 is unlocked from the start.
		playerUnlockArray = new bool[] { true, false, false };
		if (PlayerPrefs.HasKey ("playerUnlockArray")) {
			// The saved array replaces the default whole, so a saved array of another length is
			// kept at that length.
			playerUnlockArray = JsonConvert.DeserializeObject<bool[]> (PlayerPrefs.GetString ("playerUnlockArray"));
		}
		randomizeLocationChallenge = new bool[11];
		if (PlayerPrefs.HasKey ("randomizeLocationChallenge")) {
			randomizeLocationChallenge = JsonConvert.DeserializeObject<bool[]> (PlayerPrefs.GetString ("randomizeLocationChallenge"));
		}
		// Cleared on every Load, so a missing key leaves no mermaids from before.
		catData = null;
		if (PlayerPrefs.HasKey ("catData")) {
			catData = JsonConvert.DeserializeObject<List<Cat>> (PlayerPrefs.GetString ("catData"));
		}

		// Six decorations start as not placed; saved entries then overwrite these or add new keys,
		// and any default missing from the save stays false.
		decorationPropsUnlockArray = new Hashtable ();
		decorationPropsUnlockArray ["Mirror"] = false;
		decorationPropsUnlockArray ["piano"] = false;
		decorationPropsUnlockArray ["linen_cabinet"] = false;
		decorationPropsUnlockArray ["linen_cabinet1"] = false;
		decorationPropsUnlockArray ["Settee"] = false;
		decorationPropsUnlockArray ["MermaidBed"] = false;
		if (PlayerPrefs.HasKey ("decorationPropsUnlockArray")) {
			DecorationPropsSerializer saved = JsonConvert.DeserializeObject<DecorationPropsSerializer> (PlayerPrefs.GetString ("decorationPropsUnlockArray"));
			// A save holding "null" or no propsData leaves the defaults as they are.
			if (saved != null && saved.propsData != null) {
				// DecorationController unboxes the values as bool.
				foreach (DictionaryEntry entry in saved.propsData) {
					// Convert.ToBoolean accepts a stored bool, a number (non-zero is true) or a
					// "True"/"False" string.
					decorationPropsUnlockArray [entry.Key] = Convert.ToBoolean (entry.Value);
				}
			}
		}
	}

	private static int GetInt (string key, int defaultValue) {
		// The HasKey check matters because GetInt on a missing key returns 0, which would lose
		// non-zero defaults such as 3 fire spells.
		return PlayerPrefs.HasKey (key) ? PlayerPrefs.GetInt (key) : defaultValue;
	}

	private static bool GetBool (string key, bool defaultValue) {
		// Any stored number other than 1 reads as false, for example 2.
		return PlayerPrefs.HasKey (key) ? PlayerPrefs.GetInt (key) == 1 : defaultValue;
	}

	private static void SetBool (string key, bool value) {
		// Writes 1 or 0, the values GetBool expects.
		PlayerPrefs.SetInt (key, value ? 1 : 0);
	}
}
