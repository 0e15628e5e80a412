/*
 * Applies a chosen glasses index to every cat model in the menu and saves the choice. Start caches
 * the cat objects, which are the children of "MenuMermaids" by index, and the SelectionMenuHandler
 * on "btn_Back", then refreshes the rope. onToggleClicked writes the new index into each cat's
 * data, swaps the visible glasses, updates the buy labels, sets the global glasses flag and saves.
 */
using UnityEngine;

public class GlassesToggleController : MonoBehaviour {
    GameObject[] cats;
    SelectionMenuHandler handler;
    int preGlasses = -1;

    void Start () {
        GameObject catOutfitPanel = GameObject.Find("MenuMermaids");
        cats = new GameObject[Variables.totalCats];
        handler = GameObject.Find("btn_Back").GetComponent<SelectionMenuHandler>();
        for (int i = 0; i < Variables.totalCats; i++) {
            // Child i is paired with catData[i], so the panel needs at least totalCats children or
            // GetChild throws.
            cats[i] = catOutfitPanel.transform.GetChild(i).gameObject;
            preGlasses = (UserPrefs.catData[i].currGlasses);
        }
        handler.updateRope();
    }

    void Update () {
    }

    public void onToggleClicked(int currGlasses) {
        // The old index is read before the loop overwrites currGlasses, so hideGlasses still
        // receives the previous value.
        preGlasses = (UserPrefs.catData[UserPrefs.playerID].currGlasses);
        for (int i = 0; i < Variables.totalCats; i++) {
            UserPrefs.catData[i].currGlasses = currGlasses;
            // Hide runs before show so the old glasses are removed before the new ones are drawn
            // on the same cat.
            cats[i].GetComponent<CuteCatOutfitController>().hideGlasses(preGlasses);
            cats[i].GetComponent<CuteCatOutfitController>().showGlasses(i);
        }
        handler.UpdateBuyLabels();
        if (!Variables.isGlassesOn) {
            Variables.isGlassesOn = true;
        }
        UserPrefs.Save();
    }
}
