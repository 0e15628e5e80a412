/*
 * Runs an NPC that offers quests and races the player along a line of waypoints. A third child
 * serves as a quest indicator. When the player enters the trigger, the NPC either hands in a
 * picked item for a challenge 6 step or opens a quest pick panel. Progress is reported by naming a
 * throwaway GameObject with an id string and passing it to the challenge manager interface. The
 * race shares its result with other scripts through static Variables flags, and isRaceOn stops the
 * trigger from offering quests while a race runs.
 */
using System.Collections;
using UnityEngine;

public class DolphinChallengeController : NPCQuest {

    const string questPickPanel = "uGUIMenus/QuestPickPanel";


    /// <summary>
    /// Ordered race course: entry 0 is the start pose and the last entry is the finish, so it needs
    /// at least one element, each with a first child carrying a MeshRenderer marker.
    /// </summary>
    public Transform[] dolphinWayPoints;
    GameObject questIndicator;


    int dolphinID;
    float raceMoveSpeed;
    bool isRaceOn;


    void Awake()
    {
        initializeComponents();

        // Expects the NPC to have at least three children, since index 2 is the indicator object.
        questIndicator = NPCTransform.GetChild(2).gameObject;

        // dolphinID is written to Variables.areaID before the quest panel opens; raceMoveSpeed is
        // in units per second once scaled by Time.deltaTime.
        dolphinID = 5;
        raceMoveSpeed = 10f;
    }

    void Start()
    {
        getPlayer();
    }

    public void ToggleQuestIndicator(bool toggle) {
        questIndicator.SetActive(toggle);
    }
    

    public IEnumerator raceDolphin() {
        yield return new WaitForSeconds(1f);

        // Both racers start on waypoint 0, so on the first pass each is within 15 units of it and
        // both indices move straight to 1.
        NPCTransform.position = dolphinWayPoints[0].position;
        NPCTransform.rotation = dolphinWayPoints[0].rotation;
        playerTransform.position = dolphinWayPoints[0].position;
        playerTransform.rotation = dolphinWayPoints[0].rotation;

        // Shows each waypoint marker and makes it face the camera; the last waypoint is handled
        // after the loop, so together every entry is covered.
        for (int i = 0; i < dolphinWayPoints.Length - 1; i++) {
            dolphinWayPoints[i].GetChild(0).GetComponent<MeshRenderer>().enabled = true;
            dolphinWayPoints[i].gameObject.AddComponent<LookAtCameraBehaviour>();
        }
        dolphinWayPoints[dolphinWayPoints.Length - 1].GetChild(0).GetComponent<MeshRenderer>().enabled = true;
        dolphinWayPoints[dolphinWayPoints.Length - 1].gameObject.AddComponent<LookAtCameraBehaviour>();


        // Both flags are cleared first because the loop runs only while neither is set.
        Variables.isRacePlayerWin = false;
        Variables.isDolphinWin = false;

        isRaceOn = true;

        int dolphinCheckPointIndex = 0;
        int playerCheckPointIndex = 0;

        float acceptableCheckPointDistance = 15f;

        // Three seconds pass in all before the NPC starts moving.
        yield return new WaitForSeconds(2f);
        yield return new WaitForSeconds(1f);

        NPCAnim.locomotionAnimation();

        // Each pass moves the NPC toward its next waypoint, then waits for the next physics step.
        // A racer finishes when its index passes the last waypoint: with 4 waypoints, the fourth
        // checkpoint reached takes the index to 4 and ends the race. The NPC is checked first, so
        // if both finish on the same pass the NPC wins.
        while (!Variables.isRacePlayerWin && !Variables.isDolphinWin) {
            NPCTransform.LookAt(dolphinWayPoints[dolphinCheckPointIndex]);
            NPCRigidbody.MovePosition(NPCRigidbody.position + transform.forward * Time.deltaTime * raceMoveSpeed); //Race Speed

            if (Vector3.Distance(NPCTransform.position, dolphinWayPoints[dolphinCheckPointIndex].position) < acceptableCheckPointDistance) {
                dolphinCheckPointIndex++;
                if(dolphinCheckPointIndex >= dolphinWayPoints.Length) {
                    Variables.isDolphinWin = true;
                    break;
                }
            }

            if (Vector3.Distance(playerTransform.position, dolphinWayPoints[playerCheckPointIndex].position) < acceptableCheckPointDistance) {
                playerCheckPointIndex++;
                if (playerCheckPointIndex >= dolphinWayPoints.Length) {
                    Variables.isRacePlayerWin = true;
                    break;
                }
            }

            yield return new WaitForFixedUpdate();
        }

        // A player win hands in id 122 through acceptChallenge; an NPC win stops the HUD timer
        // through its EventHandler.
        if (Variables.isRacePlayerWin) {
            acceptChallenge(122 + "");
        }
        else if (Variables.isDolphinWin) {
            GameObject.FindWithTag("Hud").GetComponent<EventHandler>().stopTimerOnFailure();
        }

        // Hides the markers again and removes the camera-facing components, checking that each
        // exists before destroying it.
        for (int i = 0; i < dolphinWayPoints.Length - 1; i++) {
            dolphinWayPoints[i].GetChild(0).GetComponent<MeshRenderer>().enabled = false;
            if (dolphinWayPoints[i].GetComponent<LookAtCameraBehaviour>()) {
                Destroy(dolphinWayPoints[i].GetComponent<LookAtCameraBehaviour>());
            }
        }
        dolphinWayPoints[dolphinWayPoints.Length - 1].GetChild(0).GetComponent<MeshRenderer>().enabled = false;
        if (dolphinWayPoints[dolphinWayPoints.Length - 1].GetComponent<LookAtCameraBehaviour>()) {
            Destroy(dolphinWayPoints[dolphinWayPoints.Length-1].GetComponent<LookAtCameraBehaviour>());
        }


        isRaceOn = false;
        SingletonForScripts<ChallengeManager>.Instance.showChallenges();
    }



    /// <summary>
    /// The detection sphere only turns the animator on; quest handling needs the Player tag and no
    /// race running.
    /// </summary>
    void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("PlayerDetectionSphere")) {
            NPCAnim.turnOnAnimator();
        }

        if (obj.CompareTag("Player") && !isRaceOn) {
            // The step in UserPrefs.currentChallenge6 selects which picked item is handed in, and
            // its flag is cleared so the item counts once. While challenge 6 is on at step 0, 1 or
            // 2 without the item, nothing happens and no panel opens.
            if (UserPrefs.currentChallenge6.Equals(0) && Variables.isChallenge6On) {
                if (Variables.isDolphinFoodPicked) {
                    acceptChallenge(600 + "");
                    Variables.isDolphinFoodPicked = false;
                }
            }
            else if (UserPrefs.currentChallenge6.Equals(1) && Variables.isChallenge6On) {
                if (Variables.isHerbJuicePicked) {
                    acceptChallenge(414 + "");
                    Variables.isHerbJuicePicked = false;
                }
            }
            else if (UserPrefs.currentChallenge6.Equals(2) && Variables.isChallenge6On) {
                if (Variables.isGoldenKeyPicked) {
                    acceptChallenge(121 + "");
                    Variables.isGoldenKeyPicked = false;
                }
            }
            else if(GameObject.FindWithTag("QuestPickPanel") == null && !Variables.isChallengeOn){
                Variables.areaID = dolphinID;
                Instantiate(Resources.Load(questPickPanel));
            }
        }
    }


    /// <summary>
    /// Leaving with the detection sphere turns the animator off; leaving with the Player tag also
    /// destroys any open quest pick panel.
    /// </summary>
    void OnTriggerExit(Collider obj) {
        if (obj.CompareTag("PlayerDetectionSphere")) {
            NPCAnim.turnOffAnimator();
        }

        // The player's exit closes an open quest panel.
        GameObject questPanel = GameObject.FindWithTag("QuestPickPanel");

        if(questPanel != null && obj.CompareTag("Player")) {
            Destroy(questPanel);
        }
    }





    /// <summary>
    /// The id travels as the name of an empty GameObject, which is destroyed after five seconds.
    /// </summary>
    public override void acceptChallenge(string obj) {
        GameObject obtainItem = new GameObject();
        obtainItem.name = obj;

        SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(obtainItem);
        Destroy(obtainItem,5f);
    }
}
