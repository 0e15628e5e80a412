/*
 * Applies a chosen hat index to every cat model in the menu and saves the choice. Start caches the
 * child objects of "MenuMermaids" and the SelectionMenuHandler on "btn_Back". A toggle click
 * writes the new hat into each cat's data, hides the previous hat, shows the new one, updates the
 * buy labels, sets the global hat flag and saves.
 */
using UnityEngine;

public class HatsToggleController : MonoBehaviour {
    GameObject[] cats;
    SelectionMenuHandler handler;
    int preHat = -1;

    void Start() {
        GameObject catOutfitPanel = GameObject.Find("MenuMermaids");
        cats = new GameObject[Variables.totalCats];
        handler = GameObject.Find("btn_Back").GetComponent<SelectionMenuHandler>();
        for (int i = 0; i < Variables.totalCats; i++) {
            cats[i] = catOutfitPanel.transform.GetChild(i).gameObject;
            preHat = (UserPrefs.catData[i].currHat);
        }
        handler.updateRope();
    }

    void Update() {
    }

    public void onToggleClicked(int currHat) {
        // The previous hat is taken from the current player before the loop overwrites it, so
        // hideHat gets the old index.
        preHat = (UserPrefs.catData[UserPrefs.playerID].currHat);
        for (int i = 0; i < Variables.totalCats; i++) {
            UserPrefs.catData[i].currHat = currHat;
            // Hide comes before show on each cat so two hats never appear together.
            cats[i].GetComponent<CuteCatOutfitController>().hideHat(preHat);
            cats[i].GetComponent<CuteCatOutfitController>().showHat(i);
        }
        handler.UpdateBuyLabels();
        if (!Variables.isHatOn) {
            Variables.isHatOn = true;
        }
        UserPrefs.Save();
    }
}
