/*
 * Holds the current level's state in static fields that any script reads and writes directly, with
 * nothing saved to PlayerPrefs. Reset puts every listed field back to zero, false or the identity
 * rotation. cameraDistance, cameraHeight and the outfit flags keep their values across it. The
 * constants fix the outfit table sizes.
 */
using UnityEngine;

/// <summary>
/// The level's play state, shared by the scripts. Reset clears it for a new level; the outfit
/// flags and the totals stay.
/// </summary>
public class Variables {

	// Sizes of the mermaid and outfit tables (OutfitManager's arrays).
	public const int totalCats = 3;
	/// <summary>
	/// Cat sizes its unlockedHats, unlockedGlasses and unlockedShoes arrays from these, so outfit
	/// choices run 0..4, with -1 for none.
	/// </summary>
	public const int totalHats = 5;
	public const int totalGlasses = 5;
	public const int totalShoes = 5;

	//--Challenges--
	public static int areaID;
	/// <summary>
	/// Row index, 0..10, into the Constants challenge tables; SubMenusListener starts the challenge
	/// of this area.
	/// </summary>
	public static int currentChallengeArea;
	public static int selectedChallengeID;
	public static bool isChallengeOn;
	public static bool isChallenge1On;
	public static bool isChallenge2On;
	public static bool isChallenge3On;
	public static bool isChallenge4On;
	public static bool isChallenge5On;
	public static bool isChallenge6On;
	public static bool isChallenge7On;
	public static bool isChallenge8On;
	public static bool isChallenge9On;
	public static bool isChallenge10On;
	public static bool isChallenge11On;
	public static bool questSuccessful;
	public static bool hintActive;
	public static bool isTutorialOn;

	//--Picked items--
	public static bool isBeadPicked;
	public static bool isDiamondPicked;
	public static bool isDolphinFoodPicked;
	public static bool isFruitsPicked;
	public static bool isGoldBiscuitPicked;
	public static bool isGoldenFishPicked;
	public static bool isGoldenKeyPicked;
	public static bool isHerbJuicePicked;
	public static bool isMagicBookPicked;
	public static bool isOctopusFoodPicked;
	public static bool isProteinPicked;
	public static bool isRoastedCrabPicked;
	public static bool isRubyPicked;
	public static bool isScripturesPicked;
	public static bool isTreasurePicked;
	public static bool isTurtleMedicinePicked;

	//--Quest results--
	public static bool isBoySaved;
	public static bool isDolphinWin;
	public static bool isRacePlayerWin;

	//--Player--
	public static int depletedSpellID;
	public static bool isPaused;
	public static bool isPlayerHealthBarShowing;
	public static bool isEnemyHealthBarShowing;
	public static float cameraDistance;
	public static float cameraHeight;

	//--Home and whale--
	public static bool isSitArea;
	public static bool isSleepArea;
	public static bool isWhaleArea;
	public static bool isWhaleRide;
	public static Vector3 sitPosition;
	/// <summary>
	/// Set to identity because a default Quaternion is all zeros, which is not a valid rotation;
	/// Reset restores identity for the same reason.
	/// </summary>
	public static Quaternion sitRotation = Quaternion.identity;
	public static Vector3 sleepPosition;
	public static Quaternion sleepRotation = Quaternion.identity;

	//--Collected this level--
	public static int bronzeCoinsCollected;
	public static int goldCoinsCollected;
	public static int platinumCoinsCollected;
	/// <summary>
	/// Gem raises this together with the saved UserPrefs.totalGems, so Reset clears the level's
	/// count while the total stays.
	/// </summary>
	public static int gemsCollected;

	//--Outfit--
	public static bool isHatOn;
	public static bool isGlassesOn;
	public static bool isShoesOn;

	/// <summary>
	/// Changes only these static fields and saves nothing.
	/// </summary>
	public static void Reset () {
		areaID = 0;
		currentChallengeArea = 0;
		selectedChallengeID = 0;
		isChallengeOn = false;
		isChallenge1On = false;
		isChallenge2On = false;
		isChallenge3On = false;
		isChallenge4On = false;
		isChallenge5On = false;
		isChallenge6On = false;
		isChallenge7On = false;
		isChallenge8On = false;
		isChallenge9On = false;
		isChallenge10On = false;
		isChallenge11On = false;
		questSuccessful = false;
		hintActive = false;
		isTutorialOn = false;

		isBeadPicked = false;
		isDiamondPicked = false;
		isDolphinFoodPicked = false;
		isFruitsPicked = false;
		isGoldBiscuitPicked = false;
		isGoldenFishPicked = false;
		isGoldenKeyPicked = false;
		isHerbJuicePicked = false;
		isMagicBookPicked = false;
		isOctopusFoodPicked = false;
		isProteinPicked = false;
		isRoastedCrabPicked = false;
		isRubyPicked = false;
		isScripturesPicked = false;
		isTreasurePicked = false;
		isTurtleMedicinePicked = false;

		isBoySaved = false;
		isDolphinWin = false;
		isRacePlayerWin = false;

		depletedSpellID = 0;
		isPaused = false;
		isPlayerHealthBarShowing = false;
		isEnemyHealthBarShowing = false;

		isSitArea = false;
		isSleepArea = false;
		isWhaleArea = false;
		isWhaleRide = false;
		sitPosition = Vector3.zero;
		sitRotation = Quaternion.identity;
		sleepPosition = Vector3.zero;
		sleepRotation = Quaternion.identity;

		bronzeCoinsCollected = 0;
		goldCoinsCollected = 0;
		platinumCoinsCollected = 0;
		gemsCollected = 0;
	}
}
