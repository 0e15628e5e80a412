/*
 * Base for outfit controllers: turns accessory meshes on or off by looking up children of the
 * given container transforms by name. Each saved index (currHat, currGlasses, currShoes in
 * UserPrefs.catData) picks a name from the matching array, so index 2 finds "Hat3". Show and hide
 * methods keep the last transform they found in the current fields, which hideOutfitNormal later
 * turns off. Hair is not a mesh swap but a texture set through HairTextureHandler.
 */
using UnityEngine;

public class OutfitManager : MonoBehaviour {

	/// <summary>
	/// Last transform found by a set, reset or hide call; hideOutfitNormal turns off whatever these
	/// hold.
	/// </summary>
	private Transform currentHat;
	private Transform currentGlasses;
	private Transform currentRLShoe, currentRRShoe, currentFLShoe, currentFRShoe;	// shoes

	/// <summary>
	/// Each array's position equals the saved outfit index, and each holds five names, so only
	/// indexes 0–4 can be looked up.
	/// </summary>
	private readonly string[] hatArray = {"Hat1","Hat2","Hat3","Hat4","Hat5"};
	private readonly string[] glassesArray = {"Glasses1","Glasses2","Glasses3","Glasses4","Glasses5"};

	/// <summary>
	/// Each shoe array lists the same five styles in the same order for one foot, so one currShoes
	/// value finds all four shoes.
	/// </summary>
	private readonly string[] shoesRLArray = {"CanvasRL","CloneRL","LeatherRL","MozaRL","SantaRL"};
	private readonly string[] shoesRRArray = {"CanvasRR","CloneRR","LeatherRR","MozaRR","SantaRR"};
	private readonly string[] shoesFLArray = {"CanvasFL","CloneFL","LeatherFL","MozaFL","SantaFL"};
	private readonly string[] shoesFRArray = {"CanvasFR","CloneFR","LeatherFR","MozaFR","SantaFR"};
 
	public void setHat(Transform hatContainer, int indexOfPlayer) {
		// A negative currHat (such as -1 after resetOutfit) or one at or past Variables.totalHats
		// shows nothing. Otherwise the container needs a child with the mapped name.
		if (UserPrefs.catData [indexOfPlayer].currHat > -1 && UserPrefs.catData [indexOfPlayer].currHat < Variables.totalHats) {
			currentHat = hatContainer.FindChild (hatArray [UserPrefs.catData [indexOfPlayer].currHat]);
			currentHat.GetComponent<MeshRenderer> ().enabled = true;
		}
	}

	public void resetHat(Transform hatContainer, int preHat) {
		if (UserPrefs.catData [UserPrefs.playerID].currHat > -2 && UserPrefs.catData [UserPrefs.playerID].currHat < Variables.totalHats) {
			currentHat = hatContainer.FindChild (hatArray [preHat]);
			currentHat.GetComponent<MeshRenderer> ().enabled = false;
		}
	}

	public void setGlasses(Transform glassesContainer, int indexOfPlayer) {
		if (UserPrefs.catData [indexOfPlayer].currGlasses > -1 && UserPrefs.catData [indexOfPlayer].currGlasses < Variables.totalGlasses) {
			currentGlasses = glassesContainer.FindChild (glassesArray [UserPrefs.catData [indexOfPlayer].currGlasses]);
			// Glasses at index 0 are one mesh on the named child itself; every other index keeps
			// its meshes on that child's own children, and all of them are toggled.
			if (UserPrefs.catData [indexOfPlayer].currGlasses != 0) { // cat 2 has 3 parts and it's easier to change the index number from the first index
				for (int i = 0; i < currentGlasses.childCount; i++) {
					currentGlasses.GetChild (i).GetComponent<MeshRenderer> ().enabled = true;
				}
			} else {
				currentGlasses.GetComponent<MeshRenderer> ().enabled = true;
			}
		}
	}

	public void resetGlasses(Transform glassesContainer, int preGlasses) {
		if (UserPrefs.catData [UserPrefs.playerID].currGlasses > -2 && UserPrefs.catData [UserPrefs.playerID].currGlasses < Variables.totalGlasses) {
			currentGlasses = glassesContainer.FindChild (glassesArray [preGlasses]);
			// Same split as setGlasses: index 0 toggles the child itself, and other indexes toggle
			// all of its children.
			if (preGlasses != 0) {
				for (int i = 0; i < currentGlasses.childCount; i++) {
					currentGlasses.GetChild (i).GetComponent<MeshRenderer> ().enabled = false;
				}
			} else {
				currentGlasses.GetComponent<MeshRenderer> ().enabled = false;
			}
		}
	}

	// don't need the name for this cat because it has only one hair mesh 
	public void setHair(Transform hairContainer, int index) {
		// The index goes straight to HairTextureHandler.setHairTexture; the shoe value only gates
		// the call.
		if (UserPrefs.catData [UserPrefs.playerID].currShoes > -2 && UserPrefs.catData [UserPrefs.playerID].currShoes < Variables.totalShoes) {
			hairContainer.GetComponent<HairTextureHandler> ().setHairTexture (index);
		}
	}

	public void setShoes(Transform rearLeftShoeContainer, Transform rearRightShoeContainer, 
		Transform frontLeftShoeContainer, Transform frontRightShoeContainer) {
		if (UserPrefs.catData [UserPrefs.playerID].currShoes > -1 
			&& UserPrefs.catData [UserPrefs.playerID].currShoes < Variables.totalShoes) {
			// For example, currShoes 2 finds LeatherRL, LeatherRR, LeatherFL and LeatherFR, one in
			// each container.
			currentRLShoe = rearLeftShoeContainer.FindChild (shoesRLArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentRRShoe = rearRightShoeContainer.FindChild (shoesRRArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentFLShoe = frontLeftShoeContainer.FindChild (shoesFLArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentFRShoe = frontRightShoeContainer.FindChild (shoesFRArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentRLShoe.GetComponent<MeshRenderer> ().enabled = true;
			currentRRShoe.GetComponent<MeshRenderer> ().enabled = true;
			currentFLShoe.GetComponent<MeshRenderer> ().enabled = true;
			currentFRShoe.GetComponent<MeshRenderer> ().enabled = true;
		}
	}

	public void resetShoes(Transform rearLeftShoeContainer, Transform rearRightShoeContainer, 
		Transform frontLeftShoeContainer, Transform frontRightShoeContainer) {
		if (UserPrefs.catData [UserPrefs.playerID].currShoes > -1 
			&& UserPrefs.catData [UserPrefs.playerID].currShoes < Variables.totalShoes) {
			currentRLShoe = rearLeftShoeContainer.FindChild (shoesRLArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentRRShoe = rearRightShoeContainer.FindChild (shoesRRArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentFLShoe = frontLeftShoeContainer.FindChild (shoesFLArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentFRShoe = frontRightShoeContainer.FindChild (shoesFRArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentRLShoe.GetComponent<MeshRenderer> ().enabled = false;
			currentRRShoe.GetComponent<MeshRenderer> ().enabled = false;
			currentFLShoe.GetComponent<MeshRenderer> ().enabled = false;
			currentFRShoe.GetComponent<MeshRenderer> ().enabled = false;
		}
	}

	// set to none when reset option
	public void resetOutfit() {
		// -1 fails the guards of setHat, setGlasses and setShoes, so those show nothing until a
		// new index is saved.
		UserPrefs.catData [UserPrefs.playerID].currHat = -1;
		UserPrefs.catData [UserPrefs.playerID].currGlasses = -1;
		UserPrefs.catData [UserPrefs.playerID].currShoes = -1;
	}

	public void hideOutfit(int index, Transform hatContainer, Transform glassesContainer, Transform hairContainer) {
		// hide everything for non-player cat's on the start screen
		for (int i = 0; i < hatArray.Length; i++) {
			currentHat = hatContainer.FindChild (hatArray [i]);
			currentGlasses = glassesContainer.FindChild (glassesArray [i]);
			// equal to index of outfit array
			if (currentHat != null) {
				currentHat.GetComponent<MeshRenderer> ().enabled = false;
			}
			if (currentGlasses != null) {
				if (i != 0) {
					for (int j = 0; j < currentGlasses.childCount; j++) {
						currentGlasses.GetChild (j).GetComponent<MeshRenderer> ().enabled = false;
					}
				} else {
					currentGlasses.GetComponent<MeshRenderer> ().enabled = false;
				}
			}
		}
		// Clears the shoe index of the cat at index rather than at playerID, then resets hair
		// through that same index.
		UserPrefs.catData [index].currShoes = -1;
		hairContainer.GetComponent<HairTextureHandler> ().setHairTexture (index);
	}

	public void hideOutfitNormal () {
		if (currentHat != null) {
			currentHat.GetComponent<MeshRenderer> ().enabled = false;
		}
		if (currentGlasses != null) {
			currentGlasses.GetComponent<MeshRenderer> ().enabled = false;
		}
	}

	public void meow(){}
}
