/*
 * Drives the pause and quest-complete dialogs through their button listeners and checks scene
 * loads, pause flags, control locking and ad counts. Each click helper finds the dialog by its
 * tag, clicks a named child's listener, then advances one frame so the click's effects can be
 * asserted. ControlsOn reads the HUD buttons' CanvasGroups and the joystick's pause flag. WinQuest
 * builds on AcceptChallenge, which places the mermaid at a fixed point and swims into area 0's
 * challenge area, so each quest win needs a loaded level and area 0's matching saved index.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class DialogTests
    {
        static void Pause()
        {
            Play.Hud.OnPauseClick();
            Host.Frame();
        }

        /// <summary>
        /// The LevelExit dialog must be open: with none, FindWithTag gives null and the lookup
        /// throws.
        /// </summary>
        static void ExitClick(string name)
        {
            GameObject.FindWithTag("LevelExit").transform.Find(name).GetComponent<LevelExitListener>().BtnOnClick();
            Host.Frame();
        }

        static void QuestClick(string name)
        {
            GameObject.FindWithTag("QuestComplete").transform.Find(name).GetComponent<QuestCompleteListener>().OnBtnClick();
            Host.Frame();
        }

        /// <summary>
        /// Returns false at the first of the five HUD buttons that is not interactable, so all five
        /// and the joystick must be free for true.
        /// </summary>
        static bool ControlsOn()
        {
            foreach (string name in new[] { "btn_spell", "btn_up", "btn_down", "btn_attack", "btn_pause" })
                if (!Play.Find(name).GetComponent<CanvasGroup>().interactable) return false;
            return !GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>().pause;
        }

        // Swims into area 0's challenge area and accepts its challenge on the quest pick panel.
        static void AcceptChallenge()
        {
            // A fixed start at x -280 turned to -90 degrees, from which SwimTo must come within 5
            // of ChallengeArea1 inside 20 s.
            Play.Place(new Vector3(-280, 100, 0), -90);
            Assert.True(Play.SwimTo(Play.Find("ChallengeArea1").transform.position, 5f, 20f));
            GameObject accept = Play.Find("btn_Accept");
            accept.GetComponent<OnClickHandlerScript>().OnClick(accept);
            Host.Frame();
        }

        // Wins area 0's current challenge by picking its item; QuestComplete shows 2 s later.
        static void WinQuest(string item)
        {
            AcceptChallenge();
            Assert.True(Play.SwimTo(Play.Find(item).transform.position, 1.5f, 30f));
            // 2.5 s covers the 2 s delay before QuestComplete shows, with half a second to spare.
            Host.RunSeconds(2.5f);
            Assert.NotNull(GameObject.FindWithTag("QuestComplete"));
        }

        // The reset button reloads; pause opens the level-exit dialog, whose resume, restart
        // and home do what they say.
        [Fact]
        public void PauseDialogResumesRestartsAndGoesHome()
        {
            Play.Level();
            GameObject hud = Play.Hud.gameObject;
            Play.Hud.OnResetClick();
            Host.Frame();
            // Unity's == reports the destroyed HUD as null, which shows the reset loaded the scene
            // anew.
            Assert.True(hud == null);
            Assert.Equal(Example.Level.Name, Application.loadedLevelName);
            Host.Frame();

            // Counted just before pausing, so the check below sees only an ad the pause itself
            // asked for.
            int ads = AdNetwork.ShownCount;
            Pause();
            Assert.NotNull(GameObject.FindWithTag("LevelExit"));
            Assert.False(ControlsOn());
            Assert.True(Variables.isPaused);
            Assert.True(AdNetwork.ShownCount > ads);
            ExitClick("btn_Resume");
            Assert.Null(GameObject.FindWithTag("LevelExit"));
            Assert.True(ControlsOn());
            Assert.False(Variables.isPaused);

            hud = Play.Hud.gameObject;
            // A nonzero area ID lets the restart show that it puts Variables.areaID back to 0.
            Variables.areaID = 3;
            Pause();
            ExitClick("btn_Restart");
            Assert.True(hud == null);
            Assert.Equal(2, Application.loadedLevel);
            Assert.Equal(0, Variables.areaID);
            // Two frames let the reloaded scene place its mermaid before Play.Mermaid is read.
            Host.RunFrames(2);
            Assert.NotNull(Play.Mermaid);

            Pause();
            ExitClick("btn_Home");
            // The menu scene needs one more frame before its MainMenu object can be found.
            Host.Frame();
            Assert.Equal("MenuScene", Application.loadedLevelName);
            Assert.NotNull(GameObject.FindWithTag("MainMenu"));
            Play.NoErrors();
        }

        // While paused the joystick does not move the mermaid and the challenge timer stands still.
        [Fact]
        public void PauseHoldsTheJoystickAndTheChallengeTimer()
        {
            Play.Level();
            AcceptChallenge();
            Text timer = Play.Find("lbl_TimeHUD").GetComponent<Text>();
            Pause();
            // Read after pausing, so any change while the joystick is held would mean pause did
            // not hold.
            Vector3 at = Play.Mermaid.transform.position;
            string time = timer.text;
            Play.Joystick(0f, 1f, 2f);
            Assert.Equal(at, Play.Mermaid.transform.position);
            Assert.Equal(time, timer.text);

            ExitClick("btn_Resume");
            // The same 2 s of full-forward joystick must now move her over 1 unit and change the
            // timer text.
            Play.Joystick(0f, 1f, 2f);
            Assert.True(Vector3.Distance(at, Play.Mermaid.transform.position) > 1f);
            Assert.NotEqual(time, timer.text);
            Play.NoErrors();
        }

        // QuestComplete: facebook and twitter open their pages and log it, next closes the panel;
        // restart reloads the level and home leaves for the menu; an ad is asked once the challenge
        // indexes sum over 1.
        [Fact]
        public void QuestCompleteButtons()
        {
            Play.Level();
            WinQuest("25");
            // Counted after the first win, so closing with btn_Next must leave the count
            // unchanged.
            int ads = AdNetwork.ShownCount;
            QuestClick("btn_Facebook");
            // Host.Log records that the link opened nothing, naming the site.
            Assert.Contains(Host.Log, l => l.Contains("opens nothing") && l.Contains("facebook"));
            Assert.Equal("MainMenu:Facebook", Analytics.Events[Analytics.Events.Count - 1]);
            Assert.True(UserPrefs.isFbFan);
            QuestClick("btn_Twitter");
            Assert.Contains(Host.Log, l => l.Contains("opens nothing") && l.Contains("twitter"));
            Assert.Equal("MainMenu:Twitter", Analytics.Events[Analytics.Events.Count - 1]);
            Assert.True(UserPrefs.isTwitterAnnouncer);
            QuestClick("btn_Next");
            Assert.Null(GameObject.FindWithTag("QuestComplete"));
            Assert.False(Variables.isChallengeOn);
            Assert.True(Play.Find("ChallengeArea1").activeInHierarchy);
            Assert.Equal(GameManager.GameState.GAMEPLAY, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
            Assert.Equal(ads, AdNetwork.ShownCount);

            GameObject hud = Play.Hud.gameObject;
            // Winning 25 moved area 0's saved index from 0 to 1, and 225 is index 1's item; this
            // win makes it 2, over 1, so restart asks one ad.
            WinQuest("225");
            QuestClick("btn_Restart");
            Assert.True(hud == null);
            Assert.Equal(2, Application.loadedLevel);
            Assert.Equal(ads + 1, AdNetwork.ShownCount);
            Host.Frame();

            // 210 is index 2's item, matching the index the previous win saved.
            WinQuest("210");
            QuestClick("btn_Home");
            Host.Frame();
            Assert.Equal("MenuScene", Application.loadedLevelName);
            Assert.NotNull(GameObject.FindWithTag("MainMenu"));
            Assert.Equal(GameManager.GameState.MAINMENU, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
            Play.NoErrors();
        }
    }
}
