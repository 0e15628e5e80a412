/*
 * Shows a cat's hat, glasses and hair by passing its containers to the OutfitManager helpers,
 * using UserPrefs.playerID as the index. On the object named MainMenuMermaid each piece is shown
 * only if its matching unlock flag is set; elsewhere all three are shown unconditionally. The shoe
 * methods here do nothing.
 */
using UnityEngine;

public class CuteCatOutfitController : OutfitManager {
	// References to container of various content
	public Transform hatContainer, glassesContainer, hairContainer;
	private Transform rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer; // shoes
	
	// Use this for initialization
	void Start () {
		showOutfitOnStart ();
	}

	public void showOutfitOnStart() {
		// Each unlock check reads catData at playerID and then the flag at that same playerID
		// position.
		if (name == "MainMenuMermaid") {
			if (UserPrefs.catData [UserPrefs.playerID].unlockedHats [UserPrefs.playerID]) {
				showHat (UserPrefs.playerID);
			}
		} else {
			showHat (UserPrefs.playerID);
		}
		
		if (name == "MainMenuMermaid") {
			if (UserPrefs.catData [UserPrefs.playerID].unlockedGlasses [UserPrefs.playerID]) {
				showGlasses (UserPrefs.playerID);
			}
		} else {
			showGlasses (UserPrefs.playerID);
		}
		
		if (name == "MainMenuMermaid") {
			if (UserPrefs.catData [UserPrefs.playerID].unlockedShoes [UserPrefs.playerID]) {
				showHair (UserPrefs.playerID);
			}
		} else {
			showHair (UserPrefs.playerID);
		}
	}

	public void hideOutfit(int index) {
		hideOutfit (index, hatContainer, glassesContainer, hairContainer);
	}

	public void showHat(int index) {
		setHat (hatContainer, index);
	}

	public void hideHat(int preHat) {
		// -1 means there is no previous hat, so there is nothing to hide.
		if (preHat == -1) {
			return;
		}

		resetHat (hatContainer, preHat);
	}

	public void showHair(int index) {
		setHair (hairContainer, index);
	}

		public void showGlasses(int index) {
		setGlasses (glassesContainer, index);
	}

	public void hideGlasses(int preGlasses) {
		if (preGlasses == -1) {
			return;
		}

		resetGlasses (glassesContainer, preGlasses);
	}

	public void showShoes() {
	}

	public void hideShoes() {
	}
}
