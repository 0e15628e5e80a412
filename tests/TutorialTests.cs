/*
 * Plays the tutorial through its five steps and checks that each step advances only in its turn.
 * Steps 0, 1, 2 and 4 finish when the mermaid swims to the marker of that name, and step 3
 * finishes with an attack; the current step is read from UserPrefs.currentTutorial and its text
 * from the HUD description.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TutorialTests
    {
        /// <summary>
        /// A marker counts as shown while the mesh renderer on its first child is enabled.
        /// </summary>
        static bool MarkerShown(string step)
        {
            return Play.Find(step).transform.GetChild(0).GetComponent<MeshRenderer>().enabled;
        }

        /// <summary>
        /// Holds the attack button for 1.3 seconds before letting go, then runs a frame so the
        /// release is handled.
        /// </summary>
        static void Attack()
        {
            Play.Hud.OnAttackDown();
            Host.RunSeconds(1.3f);
            Play.Hud.OnAttackUp();
            Host.Frame();
        }

        // The markers 0, 1, 2, the attack (step 3) and marker 4, each with its description;
        // the finished flag is saved, the challenge areas come back and stay on the next load.
        [Fact]
        public void TutorialIsPlayedThroughInOrderAndSaved()
        {
            Play.Level(tutorialFinished: false);
            // A null entry marks step 3, which has no marker and is done with an attack.
            string[] markers = { "0", "1", "2", null, "4" };
            for (int step = 0; step < 5; step++)
            {
                Assert.Equal(step, UserPrefs.currentTutorial);
                Assert.Equal(Constants.TUTORIAL_DESCRIPTION[step], Play.Hud.tutorialDescription.text);
                if (markers[step] == null)
                {
                    Attack();
                    continue;
                }
                Assert.True(MarkerShown(markers[step]));
                Assert.True(Play.SwimTo(Play.Find(markers[step]).transform.position, 2f, 20f));
                // One more frame passes before checking that the reached marker is hidden.
                Host.Frame();
                Assert.False(MarkerShown(markers[step]));
            }

            Assert.False(Variables.isTutorialOn);
            Assert.Equal(0f, Play.Hud.tutorialChallengePanel.alpha);
            Assert.NotNull(GameObject.Find("ChallengeAreas"));
            UserPrefs.Load();
            Assert.True(UserPrefs.isTutorialFinished);

            // Reloading the scene shows that the tutorial stays off because of the saved flag.
            Host.LoadScene(Example.Level.Name);
            Host.RunFrames(2);
            Assert.False(Variables.isTutorialOn);
            Assert.NotNull(GameObject.Find("ChallengeArea1"));
            Play.NoErrors();
        }

        // A later marker or the attack before its step does not count; the current one still does.
        [Fact]
        public void TutorialStepsCountOnlyInTheirTurn()
        {
            Play.Level(tutorialFinished: false);
            Attack();
            Play.Place(new Vector3(20, 100, 90), -90);
            Assert.True(Play.SwimTo(Play.Find("2").transform.position, 2f, 20f));
            Play.Place(new Vector3(20, 100, 120), -90);
            Assert.True(Play.SwimTo(Play.Find("4").transform.position, 2f, 20f));
            // The attack, marker 2 and marker 4 all came out of turn, so the tutorial is still at
            // step 0.
            Assert.Equal(0, UserPrefs.currentTutorial);
            Assert.Equal(Constants.TUTORIAL_DESCRIPTION[0], Play.Hud.tutorialDescription.text);
            Assert.True(MarkerShown("0"));

            Play.Place(new Vector3(0, 100, 0));
            Assert.True(Play.SwimTo(Play.Find("0").transform.position, 2f, 20f));
            Assert.Equal(1, UserPrefs.currentTutorial);
            Assert.True(MarkerShown("1"));
            Play.NoErrors();
        }
    }
}
