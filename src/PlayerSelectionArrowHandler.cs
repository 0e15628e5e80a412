/*
 * Drives a character-selection screen that steps through four scene objects named "pos1" to "pos4"
 * with next and previous arrow buttons. The static index currentSelectedPLayercount and
 * UserPrefs.playerID are kept equal. Each step shows or hides the arrows, asks
 * SelectionMenuHandler to refresh its buy labels and stats, and then tweens the main camera over 5
 * seconds to the chosen object. Start returns the index and the camera to the first object and
 * hides the previous arrow.
 */
using UnityEngine;
using System.Collections;

public class PlayerSelectionArrowHandler : MonoBehaviour {

    /// <summary>
    /// Looked up by name in Start; every tween in this class moves this object.
    /// </summary>
    private GameObject camera;
    public Hashtable ht;
    /// <summary>
    /// Scene object names that mark each character's camera spot; the selection index is a position
    /// in this array.
    /// </summary>
    private string[] playSelectionArray = { "pos1","pos2","pos3","pos4" }; 
    public GameObject nextArrow;
    public GameObject preArrow;
    public SelectionMenuHandler selectionmenuhandler;

    /// <summary>
    /// Static, so every instance shares it; Start sets it back to 0 each time the screen opens.
    /// </summary>
    public static int currentSelectedPLayercount = 0;

	// Use this for initialization
	void Start () {
        camera = GameObject.Find("Main Camera").gameObject;
        ht = new Hashtable();
        UserPrefs.playerID = 0;
        currentSelectedPLayercount = 0;
        // The camera goes back to the first character too, cutting short a move still on its way.
        iTween.MoveTo(camera, GameObject.Find(playSelectionArray[0]).transform.position, 0f);
        // The first character's entry is marked unlocked each time the screen starts.
        UserPrefs.catData [0].catUnlocked = true;
        setButtonsFalse ();
    }

    /// <summary>
    /// Index 0 has nothing before it, so the previous arrow starts hidden and unclickable.
    /// </summary>
    void setButtonsFalse() {
        preArrow.GetComponent<UnityEngine.UI.Image>().enabled = false;
        preArrow.GetComponent<UnityEngine.UI.Button>().interactable = false;
    }
    // Update is called once per frame
    void Update () {
	
	}

    public void NextOnCLick() {
        // The step only happens while the next index stays inside the array, e.g. at index 3, 3 +
        // 1 = 4 is not below 4, so nothing moves.
        if (currentSelectedPLayercount + 1 < playSelectionArray.Length) {
            preArrow.GetComponent<UnityEngine.UI.Image>().enabled = true;
            preArrow.GetComponent<UnityEngine.UI.Button>().interactable = true;
            currentSelectedPLayercount++;
            UserPrefs.playerID = currentSelectedPLayercount;
            // The next arrow is hidden and disabled once index 2 is reached.
            if (UserPrefs.playerID == 2) {
                nextArrow.GetComponent<UnityEngine.UI.Image>().enabled = false;
                nextArrow.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }
            selectionmenuhandler.UpdateBuyLabels();
            selectionmenuhandler.UpdateStats();
            // A new options table is built for each move; the camera travels for 5 seconds to the
            // anchor's position while looking at that same point.
            ht = new Hashtable();
            ht.Add("time", 5);
            ht.Add("axis", "x");
            ht.Add("looktarget", GameObject.Find(playSelectionArray[currentSelectedPLayercount]).gameObject.transform.position);
            ht.Add("position", GameObject.Find(playSelectionArray[currentSelectedPLayercount]).gameObject.transform.position);
            iTween.MoveTo(camera.gameObject, ht);
        }
    }
    public void PreviousOnCLick() {
        // Mirrors the next button: below index 0 nothing moves, and reaching 0 hides the previous
        // arrow again.
        if (currentSelectedPLayercount - 1 >= 0) {
            nextArrow.GetComponent<UnityEngine.UI.Image>().enabled = true;
            nextArrow.GetComponent<UnityEngine.UI.Button>().interactable = true;
            currentSelectedPLayercount--;
            UserPrefs.playerID = currentSelectedPLayercount;
            if (UserPrefs.playerID == 0) {
                preArrow.GetComponent<UnityEngine.UI.Image>().enabled = false;
                preArrow.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }
            selectionmenuhandler.UpdateBuyLabels();
            selectionmenuhandler.UpdateStats();
            ht = new Hashtable();
            ht.Add("time", 5);
            ht.Add("axis", "x");
            ht.Add("looktarget", GameObject.Find(playSelectionArray[currentSelectedPLayercount]).gameObject.transform.position);
            ht.Add("position", GameObject.Find(playSelectionArray[currentSelectedPLayercount]).gameObject.transform.position);
            iTween.MoveTo(camera.gameObject, ht);
        }
    }



}
