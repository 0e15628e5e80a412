/*
 * Tracks and runs the game's location challenges and its tutorial. It keeps, for each of twelve
 * slots, an ordered list of objective IDs: slots 0 to 10 are location areas and slot 11 is the
 * tutorial. startLocationChallenge or showTutorial picks the slot and copies the saved step index
 * from UserPrefs into selectedChallenge. Gameplay then reports finished objectives through
 * updateChallenge or updateTutorial, which compare the reported ID with
 * challengeList[slot][selectedChallenge]. Progress lives in UserPrefs counters that are saved
 * after successes, and hideChallenges and showChallenges switch the scene in and out of challenge
 * mode through shared Variables flags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ChallengeManager : SingletonForScripts<ChallengeManager>
{
    
    /// <summary>
    /// Parent object of the challenge trigger areas. It is deactivated while a challenge or the
    /// tutorial runs and reactivated when they end.
    /// </summary>
    public GameObject challengeAreas;
    /// <summary>
    /// One list of objective IDs per slot, filled in Start by loadChallenge. A position in a list
    /// is the step number kept in UserPrefs, and the value at that position is the argument that
    /// updateChallenge or updateTutorial expects for that step.
    /// </summary>
    private List<int>[] challengeList;
    /// <summary>
    /// Index into the active slot's list, set when a challenge or the tutorial starts and read by
    /// both update methods. updateChallenge does not refresh it, so the advanced counter only takes
    /// effect when startLocationChallenge reads it from UserPrefs again.
    /// </summary>
    private int selectedChallenge;

    /// <summary>
    /// Hint arrow that is enabled when a location challenge starts and hidden again by
    /// showChallenges.
    /// </summary>
    private ArrowDirectionController challangeArrow;
    
    /// <summary>
    /// UserPrefs.Load runs first so the tutorial check below sees the saved step and finish flag.
    /// The lists must be built before either update method runs, because both index challengeList
    /// without bounds checks.
    /// </summary>
    void Start()
    {
        UserPrefs.Load();
        // Twelve slots: 0 to 10 match the area values in Variables.currentChallengeArea, and 11 is
        // the value showTutorial sets.
        challengeList = new List<int>[12];
        for (int i = 0; i < 12; i++)
        {
            challengeList[i] = new List<int>();
            loadChallenge(i);
        }

        // Needs an object tagged AlignedArrow that carries ArrowDirectionController.
        // If it is missing, this line throws and the arrow stays null for the start and show
        // calls.
        challangeArrow = GameObject.FindGameObjectWithTag("AlignedArrow").GetComponent<ArrowDirectionController>();

        // The tutorial starts with the level until it has been finished once.
        if (!UserPrefs.isTutorialFinished)
        {
            showTutorial();
        }

    }



    /// <summary>
    /// Starts the challenge of area areaID (0 to 10) at the step saved in that area's UserPrefs
    /// counter and raises that area's flag. It then starts the HUD timer and enables the hint
    /// arrow. An areaID outside 0 to 10 matches no branch, so selectedChallenge and
    /// Variables.currentChallengeArea keep their previous values, yet the timer and arrow are still
    /// started.
    /// </summary>
    public void startLocationChallenge(int areaID)
    {
        // The object tagged bg_Time must carry a CanvasGroup. Setting alpha to 1 makes it fully
        // visible.
        GameObject.FindWithTag("bg_Time").GetComponent<CanvasGroup>().alpha = 1;
        if (UserPrefs.canRecord)
        {
        }

    
        if (areaID.Equals(0)){
            selectedChallenge = UserPrefs.currentChallenge1;
            Variables.currentChallengeArea = 0;
            Variables.isChallenge1On = true;
        }
        else if (areaID.Equals(1))
        {
            selectedChallenge = UserPrefs.currentChallenge2;
            Variables.currentChallengeArea = 1;
            Variables.isChallenge2On = true;
        }
        else if (areaID.Equals(2))
        {
            selectedChallenge = UserPrefs.currentChallenge3;
            Variables.currentChallengeArea = 2;
            Variables.isChallenge3On = true;
        }
        else if (areaID.Equals(3))
        {
            selectedChallenge = UserPrefs.currentChallenge4;
            Variables.currentChallengeArea = 3;
            Variables.isChallenge4On = true;
        }
        else if (areaID.Equals(4))
        {
            selectedChallenge = UserPrefs.currentChallenge5;
            Variables.currentChallengeArea = 4;
            Variables.isChallenge5On = true;
            // The TranslateObject on the object named "500" is switched on only at step 0 of area
            // 4. That name is the same value as the single ID in area 4's list.
            if (selectedChallenge == 0)
            {
                GameObject.Find(500.ToString()).GetComponent<TranslateObject>().enabled=true;
            }
            // The area 4 trigger object is destroyed rather than hidden, so reactivating
            // challengeAreas in showChallenges does not bring it back.
            Destroy(GameObject.Find("ChallengeArea5"));
        }
        else if (areaID.Equals(5))
        {
            selectedChallenge = UserPrefs.currentChallenge6;
            Variables.currentChallengeArea = 5;
            Variables.isChallenge6On = true;;
            // Steps 3 and 4 of area 5 need extra scene setup. Step 3 runs the dolphin race, and
            // step 4 brings out the quest dolphin and makes it follow the player.
            if (selectedChallenge.Equals(3))
            {
                // The coroutine is started on this component, so it stops if this manager is
                // disabled or destroyed.
                StartCoroutine(GameObject.FindWithTag("Dolphin").GetComponent<DolphinChallengeController>().raceDolphin());
            }
            else if(selectedChallenge.Equals(4))
            {
                GameObject dolphin = GameObject.FindWithTag("Manager").GetComponent<ObjectsResetManager>().showQuestDolphin();
                dolphin.GetComponent<DolphinController>().makeFollowPlayer();
            }
        }
        else if (areaID.Equals(6))
        {
            selectedChallenge = UserPrefs.currentChallenge7;
            Variables.currentChallengeArea = 6;
            Variables.isChallenge7On = true;
        }
        else if (areaID.Equals(7))
        {
            selectedChallenge = UserPrefs.currentChallenge8;
            Variables.currentChallengeArea = 7;
            Variables.isChallenge8On = true;
        }
        else if (areaID.Equals(8))
        {
            selectedChallenge = UserPrefs.currentChallenge9;
            Variables.currentChallengeArea = 8;
            Variables.isChallenge9On = true;
        }
        else if (areaID.Equals(9))
        {
            selectedChallenge = UserPrefs.currentChallenge10;
            Variables.currentChallengeArea = 9;
            Variables.isChallenge10On = true;
        }
        else if (areaID.Equals(10))
        {
            selectedChallenge = UserPrefs.currentChallenge11;
            Variables.currentChallengeArea = 10;
            Variables.isChallenge11On = true;
        }
       
     
        string environmentText = string.Empty;

        if (Variables.currentChallengeArea == 0 || Variables.currentChallengeArea == 1 || Variables.currentChallengeArea == 2 || Variables.currentChallengeArea == 5)
        {
            environmentText = "Indoor";
        }
        else
        {
            environmentText = "Outdoor";
        }


        // Publishes the chosen step for other scripts. It is written even when no area branch
        // matched, in which case it repeats the previous step.
        Variables.selectedChallengeID = selectedChallenge;


        GameObject.FindWithTag("Hud").GetComponent<EventHandler>().setChallengeTimer();
        challangeArrow.EnableHintArrow();
    }

    

    /// <summary>
    /// Fills challengeList[challengeNumber] with that slot's objective IDs in play order. The
    /// counts per slot are 4, 4, 1, 4, 1, 5, 3, 3, 2, 3, 1 and 5. The upper bounds in
    /// randomizeChallenge equal these counts, so a list that changes length needs its range changed
    /// there as well.
    /// </summary>
    private void loadChallenge(int challengeNumber)
    {
        
        switch (challengeNumber)
        {
            case 0:
				challengeList[challengeNumber].Add(25);
				challengeList[challengeNumber].Add(225);
				challengeList[challengeNumber].Add(210);
				challengeList[challengeNumber].Add(525);
                break;

                
            case 1:
                challengeList[challengeNumber].Add(150);
                challengeList[challengeNumber].Add(100);
                challengeList[challengeNumber].Add(435);
                challengeList[challengeNumber].Add(300);
                break;

            case 2:
                challengeList[challengeNumber].Add(9);
                break;

            case 3:
				challengeList[challengeNumber].Add(235);
				challengeList[challengeNumber].Add(430);
				challengeList[challengeNumber].Add(40);
				challengeList[challengeNumber].Add(200);
                break;

            case 4:
				challengeList[challengeNumber].Add(500);
                
                break;

            case 5:
                challengeList[challengeNumber].Add(600);
                challengeList[challengeNumber].Add(414);
                challengeList[challengeNumber].Add(121);
                challengeList[challengeNumber].Add(122);
                challengeList[challengeNumber].Add(123);
                break;

            case 6:
				challengeList[challengeNumber].Add(1500);
				challengeList[challengeNumber].Add(1510);
				challengeList[challengeNumber].Add(1520);
                break;

            case 7:
				challengeList[challengeNumber].Add(1300);
				challengeList[challengeNumber].Add(1310);
				challengeList[challengeNumber].Add(1320);
			
					
                break;

            case 8:
				challengeList[challengeNumber].Add(1400);
				challengeList[challengeNumber].Add(1410);

                
                break;

            case 9:
				challengeList[challengeNumber].Add(2000);
				challengeList[challengeNumber].Add(2010);
				challengeList[challengeNumber].Add(2020);
                
                break;

            case 10:
                challengeList[challengeNumber].Add(5000);


                break;

            case 11:
				// In the tutorial list each value equals its position, so the expected tutorialID
				// is simply the step number 0 to 4.
				challengeList[challengeNumber].Add(0);
				challengeList[challengeNumber].Add(1);
				challengeList[challengeNumber].Add(2);
				challengeList[challengeNumber].Add(3);
				challengeList[challengeNumber].Add(4);
                break;



            // A number outside 0 to 11 leaves its list empty.
            default:
                break;
        }
       


    }

    /// <summary>
    /// Enters challenge mode. It sets Variables.isChallengeOn, which updateChallenge requires
    /// before it counts any objective, hides the quest indicators on five tagged characters, and
    /// deactivates challengeAreas. Each tag must find an object with the named component; otherwise
    /// the call throws partway through and leaves the rest unchanged.
    /// </summary>
    public void hideChallenges()
    {
        Variables.isChallengeOn = true;
        GameObject.FindWithTag("Boy").GetComponent<BoyController>().ToggleQuestIndicator(false);
        GameObject.FindWithTag("Dolphin").GetComponent<DolphinChallengeController>().ToggleQuestIndicator(false);
        GameObject.FindWithTag("Octopus").GetComponent<OctopusController>().ToggleQuestIndicator(false);
        GameObject.FindWithTag("Turtle").GetComponent<TurtleController>().ToggleQuestIndicator(false);
        GameObject.FindWithTag("RedSeaDragon").GetComponent<SeaDragonController>().ToggleQuestIndicator(false);

        challengeAreas.SetActive(false);
    }

    /// <summary>
    /// Leaves challenge mode. It clears isChallengeOn and every area flag from 1 to 11, then
    /// restores the indicators and the areas and hides the hint arrow. UserPrefs is not touched, so
    /// progress recorded by updateChallenge stays.
    /// </summary>
    public void showChallenges()
    {
        Variables.isChallengeOn = false;

        Variables.isChallenge1On = false;
        Variables.isChallenge2On = false;
        Variables.isChallenge3On = false;
        Variables.isChallenge4On = false;
        Variables.isChallenge5On = false;
        Variables.isChallenge6On = false;
        Variables.isChallenge7On = false;
        Variables.isChallenge8On = false;
        Variables.isChallenge9On = false;
        Variables.isChallenge10On = false;
        Variables.isChallenge11On = false;

        GameObject.FindWithTag("Boy").GetComponent<BoyController>().ToggleQuestIndicator(true);

        GameObject.FindWithTag("Dolphin").GetComponent<DolphinChallengeController>().ToggleQuestIndicator(true);

        GameObject.FindWithTag("Octopus").GetComponent<OctopusController>().ToggleQuestIndicator(true);

        GameObject.FindWithTag("Turtle").GetComponent<TurtleController>().ToggleQuestIndicator(true);

        GameObject.FindWithTag("RedSeaDragon").GetComponent<SeaDragonController>().ToggleQuestIndicator(true);
        challengeAreas.SetActive(true);
        challangeArrow.HideArrow();
      
    }


    /// <summary>
    /// Shows the tutorial step saved in UserPrefs.currentTutorial and hides the challenge areas.
    /// Steps 0 to 2 light the TutorialArea child with the same index, step 4 lights child 3, and
    /// step 3 lights none. For example, step 4 calls GetChild(3), so TutorialArea needs at least
    /// four children.
    /// </summary>
    public void showTutorial()
    {
        // Area 11 selects the tutorial list and is the value updateTutorial checks for.
        Variables.currentChallengeArea = 11;
        Variables.isTutorialOn = true;

        selectedChallenge = UserPrefs.currentTutorial;

        if (selectedChallenge < 3)
        {
            GameObject.FindWithTag("TutorialArea").transform.GetChild(selectedChallenge).GetComponent<TutorialAreaController>().ToggleMeshRenderer(true);
        }else if (selectedChallenge.Equals(4))
        {
            GameObject.FindWithTag("TutorialArea").transform.GetChild(selectedChallenge-1).GetComponent<TutorialAreaController>().ToggleMeshRenderer(true);
        }

        // Panel state 1 opens the tutorial panel, and hideTutorial passes 0 to close it. The
        // description is chosen by the step number.
        GameObject.FindWithTag("Hud").GetComponent<EventHandler>().ToggleTutorialPanel(1);

        GameObject.FindWithTag("Hud").GetComponent<EventHandler>().SetNewTutorialDescription(selectedChallenge);

        challengeAreas.SetActive(false);
        
    }

    /// <summary>
    /// Closes the tutorial panel and brings back the challenge areas; updateTutorial calls it after
    /// the last step. currentChallengeArea is left at 11 until a location challenge starts.
    /// </summary>
    public void hideTutorial()
    {
        Variables.isTutorialOn = false;

        GameObject.FindWithTag("Hud").GetComponent<EventHandler>().ToggleTutorialPanel(0);

        challengeAreas.SetActive(true);

    }

    /// <summary>
    /// Advances the tutorial only while isTutorialOn is set, the slot is 11, and tutorialID matches
    /// the current step's ID. Any other ID is ignored, so steps must be done in order. On a match
    /// it hides the current marker, moves UserPrefs.currentTutorial and selectedChallenge on by
    /// one, and shows the next marker and description. After the last step it ends the tutorial.
    /// </summary>
    public void updateTutorial(int tutorialID)
    {

        if (Variables.isTutorialOn)
        {
            if (challengeList[Variables.currentChallengeArea][selectedChallenge].Equals(tutorialID) && Variables.currentChallengeArea.Equals(11))
            {
                if (selectedChallenge < 3)
                {
                    GameObject.FindWithTag("TutorialArea").transform.GetChild(selectedChallenge).GetComponent<TutorialAreaController>().ToggleMeshRenderer(false);
                }
                else if (selectedChallenge.Equals(4))
                {
                    GameObject.FindWithTag("TutorialArea").transform.GetChild(selectedChallenge - 1).GetComponent<TutorialAreaController>().ToggleMeshRenderer(false);

                }
                    // The step counter only rises below 5, the length of the tutorial list, so it
                    // stops at 5.
                    if (selectedChallenge < 5)
                {
                    UserPrefs.currentTutorial++;
                    selectedChallenge = UserPrefs.currentTutorial;
                }



                // Same child mapping as showTutorial. Finishing step 2 moves to step 3, which
                // lights no marker, and finishing step 3 moves to step 4, which lights child 3.
                if (selectedChallenge < 3)
                {
                    GameObject.FindWithTag("TutorialArea").transform.GetChild(selectedChallenge).GetComponent<TutorialAreaController>().ToggleMeshRenderer(true);
                }
                else if (selectedChallenge.Equals(4))
                {
                    GameObject.FindWithTag("TutorialArea").transform.GetChild(selectedChallenge - 1).GetComponent<TutorialAreaController>().ToggleMeshRenderer(true);


                }

                if (selectedChallenge < 5){
                    GameObject.FindWithTag("Hud").GetComponent<EventHandler>().SetNewTutorialDescription(selectedChallenge);
                }
         

                // Example: at step 4, tutorialID 4 matches and child 3 is hidden. The counter
                // becomes 5 and no marker or description is shown. Since 5 >= 5, the tutorial
                // closes and isTutorialFinished is saved, so Start will not open it again.
                // Tutorial progress is saved here only when the last step finishes.
                if (UserPrefs.currentTutorial >= challengeList[Variables.currentChallengeArea].Count)
                {
					hideTutorial ();
					UserPrefs.isTutorialFinished = true;
                    UserPrefs.Save();

                }
            }
        }
        


    }

    /// <summary>
    /// Counts a finished objective of the running location challenge. It acts only while
    /// isChallengeOn is true and objectiveID equals the ID expected at selectedChallenge; any other
    /// call does nothing. On a match it advances the area's step counter in order, plays success
    /// feedback, stops the HUD timer and saves.
    /// </summary>
    public void updateChallenge(int objectiveID)
    {
        if (Variables.isChallengeOn)
        {
            if(challengeList[Variables.currentChallengeArea][selectedChallenge] == objectiveID)
            {
                if (Variables.currentChallengeArea == 0)
                {
                    // Example for area 0, whose list has four IDs: steps run 0, 1, 2, 3. Finishing
                    // step 3 raises currentChallenge1 to 4, which is >= 4, so the randomize flag
                    // is set and a random step from 0 to 3 is drawn. From then on every success
                    // takes the else branch and draws again, and the draw may repeat the step just
                    // done.
                    if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea])
                    {
                        UserPrefs.currentChallenge1++;
                        if (UserPrefs.currentChallenge1 >= challengeList[Variables.currentChallengeArea].Count)
                        {
                            UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
                            randomizeChallenge(Variables.currentChallengeArea);
                        }
                    }
                    else
                    {
                        randomizeChallenge(Variables.currentChallengeArea);
                    }

                     
                   

             

                }
                else if (Variables.currentChallengeArea == 1)
                {
                    // Same pattern as area 0, using currentChallenge2 and a list of four.
                    if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea])
                    {
                        UserPrefs.currentChallenge2++;
                        if (UserPrefs.currentChallenge2 >= challengeList[Variables.currentChallengeArea].Count)
                        {
                            UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
                            randomizeChallenge(Variables.currentChallengeArea);
                        }


                    }
                    else
                    {
                        randomizeChallenge(Variables.currentChallengeArea);
                    }

                    
                        

                }
                else if (Variables.currentChallengeArea == 2)
                {
                    // Area 2 has one ID, so its first success already reaches the count and
                    // switches the area to random steps, which are always 0.
                    if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea])
                    {
                        UserPrefs.currentChallenge3++;

                        if (UserPrefs.currentChallenge3 >= challengeList[Variables.currentChallengeArea].Count)
                        {
                            UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
                            randomizeChallenge(Variables.currentChallengeArea);
                        }
                    }
                    else
                    {
                        randomizeChallenge(Variables.currentChallengeArea);
                    }
    

      


                }
                else if (Variables.currentChallengeArea == 3)
                {
                    if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea])
                    {
                        UserPrefs.currentChallenge4++;
                        if (UserPrefs.currentChallenge4 >= challengeList[Variables.currentChallengeArea].Count)
                        {
                            UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
                            randomizeChallenge(Variables.currentChallengeArea);
                        }
                    }
                    else
                    {
                        randomizeChallenge(Variables.currentChallengeArea);
                    }

        

                  
                }
                else if (Variables.currentChallengeArea == 5)
                {
                   

                    // Area 5 walks five steps in order before it turns random.
                    if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea])
                    {
                        UserPrefs.currentChallenge6++;
                        if (UserPrefs.currentChallenge6 >= challengeList[Variables.currentChallengeArea].Count)
                        {
                            UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
                            randomizeChallenge(Variables.currentChallengeArea);
                        }
                    }
                    else
                    {
                        randomizeChallenge(Variables.currentChallengeArea);
                    }


                 

                }
                else if (Variables.currentChallengeArea == 6)
                {
                    if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea])
                    {

                        UserPrefs.currentChallenge7++;
                       if (UserPrefs.currentChallenge7 >= challengeList[Variables.currentChallengeArea].Count)
                       {
                            UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
                            randomizeChallenge(Variables.currentChallengeArea);
                       }
                    }
                    else
                    {
                        randomizeChallenge(Variables.currentChallengeArea);
                    }
                   

                    
     


 
                }
                else if (Variables.currentChallengeArea == 7)
                {
                    if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea])
                    {
                        UserPrefs.currentChallenge8++;

                        if (UserPrefs.currentChallenge8 >= challengeList[Variables.currentChallengeArea].Count)
                        {
                            UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
                            randomizeChallenge(Variables.currentChallengeArea);
                        }
                    }
                    else
                    {
                        randomizeChallenge(Variables.currentChallengeArea);
                    }
  


     
                }
                else if (Variables.currentChallengeArea == 8)
                {
                    if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea])
                    {
                        UserPrefs.currentChallenge9++;
                        if (UserPrefs.currentChallenge9 >= challengeList[Variables.currentChallengeArea].Count)
                        {
                            UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
                            randomizeChallenge(Variables.currentChallengeArea);
                        }
                    }
                    else
                    {
                        randomizeChallenge(Variables.currentChallengeArea);
                    }

                }
                else if (Variables.currentChallengeArea == 9)
                {
                    if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea])
                    {
                        UserPrefs.currentChallenge10++;
                        if (UserPrefs.currentChallenge10 >= challengeList[Variables.currentChallengeArea].Count)
                        {
                            UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
                            randomizeChallenge(Variables.currentChallengeArea);
                        }
                    }
                    else
                    {
                        randomizeChallenge(Variables.currentChallengeArea);
                    }



                   

                }
                else if (Variables.currentChallengeArea == 10)
                {
                    if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea])
                    {
                        UserPrefs.currentChallenge11++;
                        if (UserPrefs.currentChallenge11 >= challengeList[Variables.currentChallengeArea].Count)
                        {
                            UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
                            randomizeChallenge(Variables.currentChallengeArea);
                        }
                    }
                    else
                    {
                        randomizeChallenge(Variables.currentChallengeArea);
                    }

                }

                string environmentText = string.Empty;

                if (Variables.currentChallengeArea == 0 || Variables.currentChallengeArea == 1 || Variables.currentChallengeArea == 2 || Variables.currentChallengeArea == 5)
                {
                    environmentText = "Indoor";
                }
                else
                {
                    environmentText = "Outdoor";
                }
                // Success feedback plays sound 1 and the first ParticleSystem found on the main
                // camera or its children. Camera.main must resolve to a camera tagged MainCamera.
                SingeltonBase<SoundManager>.Instance.playOtherSound(1);

                Camera.main.GetComponentInChildren<ParticleSystem>().Play();
                GameObject.FindWithTag("Hud").GetComponent<EventHandler>().StopTimerOnSuccess();
                // Persists the advanced counter and any new randomize flag; selectedChallenge
                // keeps its old value until the next startLocationChallenge.
                UserPrefs.Save();

             
            }
        }
        
    }

    /// <summary>
    /// Draws a random step for the current area and writes it into that area's UserPrefs counter,
    /// branching on Variables.currentChallengeArea. Integer Random.Range excludes its upper bound,
    /// so each range runs from 0 to the list count minus one. Areas 2, 4 and 10 have one ID each,
    /// so Range(0, 1) always gives 0 for them.
    /// </summary>
    private void randomizeChallenge(int challengeLocation)
    {
        if(Variables.currentChallengeArea == 0)
        {
            UserPrefs.currentChallenge1 = UnityEngine.Random.Range(0, 4);
        }else if (Variables.currentChallengeArea == 1)
        {
            UserPrefs.currentChallenge2 = UnityEngine.Random.Range(0, 4);
        }
        else if (Variables.currentChallengeArea == 2)
        {
            UserPrefs.currentChallenge3 = UnityEngine.Random.Range(0, 1);
        }
        else if (Variables.currentChallengeArea == 3)
        {
            UserPrefs.currentChallenge4 = UnityEngine.Random.Range(0, 4);
        }
        else if (Variables.currentChallengeArea == 4)
        {
            UserPrefs.currentChallenge5 = UnityEngine.Random.Range(0, 1);
        }
        else if (Variables.currentChallengeArea == 5)
        {
            // A range of five can pick steps 3 and 4, which need the dolphin setup in
            // startLocationChallenge.
            UserPrefs.currentChallenge6 = UnityEngine.Random.Range(0, 5);
        }
        else if (Variables.currentChallengeArea == 6)
        {
            UserPrefs.currentChallenge7 = UnityEngine.Random.Range(0, 3);
        }
        else if (Variables.currentChallengeArea == 7)
        {
            UserPrefs.currentChallenge8 = UnityEngine.Random.Range(0, 3);
        }
        else if (Variables.currentChallengeArea == 8)
        {
            UserPrefs.currentChallenge9 = UnityEngine.Random.Range(0, 2);
        }
        else if (Variables.currentChallengeArea == 9)
        {
            UserPrefs.currentChallenge10 = UnityEngine.Random.Range(0, 3);
        }
        else if (Variables.currentChallengeArea == 10)
        {
            UserPrefs.currentChallenge11 = UnityEngine.Random.Range(0, 1);
        }

    }

   
}
