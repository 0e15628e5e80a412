/*
 * Applies a chosen hair index to every cat model in the menu and saves it. Start caches the child
 * objects of "MenuMermaids" and the SelectionMenuHandler on "btn_Back". A toggle click stores the
 * index in each cat's currShoes field, asks each cat to show it, updates the buy labels, sets the
 * shoes flag and saves.
 */
using UnityEngine;

public class HairToggleController : MonoBehaviour {
    GameObject[] cats;
    int preHair;
    SelectionMenuHandler handler;

    void Start() {
        GameObject catOutfitPanel = GameObject.Find("MenuMermaids");
        cats = new GameObject[Variables.totalCats];
        handler = GameObject.Find("btn_Back").GetComponent<SelectionMenuHandler>();
        for (int i = 0; i < Variables.totalCats; i++) {
            cats[i] = catOutfitPanel.transform.GetChild(i).gameObject;
            preHair = (UserPrefs.catData[i].currShoes);
        }
        handler.updateRope();
    }

    void Update() {

    }

    public void onToggleClicked(int currHair) {
        preHair = (UserPrefs.catData[UserPrefs.playerID].currShoes);
        for (int i = 0; i < Variables.totalCats; i++) {
            // The hair choice is stored in currShoes, which HairTextureHandler also reads to pick
            // its material.
            UserPrefs.catData[i].currShoes = currHair;
            // Unlike the glasses and hat toggles, no hide call comes first here, only showHair for
            // cat i.
            cats[i].GetComponent<CuteCatOutfitController>().showHair(i);
        }
        handler.UpdateBuyLabels();
        if (!Variables.isShoesOn) {
            Variables.isShoesOn = true;
        }
        UserPrefs.Save();
    }
}
