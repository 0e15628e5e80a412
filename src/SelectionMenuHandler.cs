using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Refreshes the selection menu for the current mermaid; sits on btn_Back beside its
/// PlayerSelectionListener.
/// </summary>
public class SelectionMenuHandler : MonoBehaviour {

	public Text hatLabel;
	public Text glassesLabel;
	public Text hairLabel;
	// The lock hangs on the rope.
	public CanvasGroup rope;

	public void UpdateStats () {
		GetComponent<PlayerSelectionListener> ().SetStats (UserPrefs.playerID);
	}

	/// <summary>
	/// Shows whether the current mermaid's chosen hat, glasses and hair (currShoes) are unlocked.
	/// </summary>
	public void UpdateBuyLabels () {
		Cat cat = UserPrefs.catData [UserPrefs.playerID];
		hatLabel.text = unlockText (cat.unlockedHats, cat.currHat);
		glassesLabel.text = unlockText (cat.unlockedGlasses, cat.currGlasses);
		hairLabel.text = unlockText (cat.unlockedShoes, cat.currShoes);
	}

	public void updateRope () {
		rope.alpha = UserPrefs.playerUnlockArray [UserPrefs.playerID] ? 0f : 1f;
	}

	private string unlockText (bool[] unlocked, int choice) {
		if (choice == -1) {
			return "";
		}
		return unlocked [choice] ? "Unlocked" : "Locked";
	}
}
