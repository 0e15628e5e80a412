/*
 * Drives one tutorial marker. While the tutorial is unfinished, Awake gives the marker an id from
 * its name and makes it face the camera. On Player contact, a marker whose id equals the current
 * tutorial step hides itself and passes that step to the challenge manager's updateTutorial.
 */
using UnityEngine;

public class TutorialAreaController : MonoBehaviour {

    int tutorialItemID;

    void Awake(){
        if (!UserPrefs.isTutorialFinished)
        {
            // Only the names 0, 1, 2 and 4 are mapped; any other name, or a finished tutorial,
            // leaves the int at its default of 0.
            if (name.Equals(0.ToString()))
            {
                tutorialItemID = 0;
            }
            else if (name.Equals(1.ToString()))
            {
                tutorialItemID = 1;
            }
            else if (name.Equals(2.ToString()))
            {
                tutorialItemID = 2;
            }
            else if (name.Equals(4.ToString()))
            {
                tutorialItemID = 4;
            }

            gameObject.AddComponent<LookAtCameraBehaviour>();
        }
    }


    public void ToggleMeshRenderer(bool toggle) {

        // Showing the marker named 0 also moves the player to the pose of the object named
        // DefaultPosition, which must exist; hiding a marker never moves the player.
        if (name.Equals(0.ToString()) && toggle.Equals(true)) {
            GameObject go = GameObject.Find("DefaultPosition");
            GameObject.FindWithTag("Player").transform.position = go.transform.position;
            GameObject.FindWithTag("Player").transform.rotation = go.transform.rotation;
        }

        transform.GetChild(0).GetComponent<MeshRenderer>().enabled = toggle;
    }

    void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("Player"))
        {
            // Example: with currentTutorial at 2, only the marker with id 2 reacts, and it passes
            // 2 to updateTutorial.
            if (tutorialItemID.Equals(0) && Variables.isTutorialOn && UserPrefs.currentTutorial.Equals(0)) {
                ToggleMeshRenderer(false);
                SingletonForScripts<ChallengeManager>.Instance.updateTutorial(0);
            }
            else if (tutorialItemID.Equals(1) && Variables.isTutorialOn && UserPrefs.currentTutorial.Equals(1))
            {
                ToggleMeshRenderer(false);
                SingletonForScripts<ChallengeManager>.Instance.updateTutorial(1);
            }
            else if (tutorialItemID.Equals(2) && Variables.isTutorialOn && UserPrefs.currentTutorial.Equals(2)) {
                ToggleMeshRenderer(false);
                SingletonForScripts<ChallengeManager>.Instance.updateTutorial(2);
            }
            else if (tutorialItemID.Equals(4) && Variables.isTutorialOn && UserPrefs.currentTutorial.Equals(4)) {
                ToggleMeshRenderer(false);
                SingletonForScripts<ChallengeManager>.Instance.updateTutorial(4);
            }
        }
    }
}
