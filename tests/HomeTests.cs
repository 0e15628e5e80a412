/*
 * Drives the level's home furniture through the shared Play helpers. The mermaid is placed a few
 * units in front of a piece and steered onto it with the joystick, then the HUD's trigger button
 * is pressed. The tests check the trigger panel's alpha and sprite, the pose reached, the animator
 * flags and how long movement stays blocked. Placed pieces are checked again after the saved
 * preferences and the level scene are reloaded. Play.Level starts each test on a fresh save
 * folder.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class HomeTests
    {
        /// <summary>
        /// Read as shown (alpha 1) or hidden (alpha 0) by the asserts below.
        /// </summary>
        static CanvasGroup TriggerPanel { get { return Play.Hud.triggerButtonPanel; } }

        /// <summary>
        /// Yields null when the button has no sprite, so asserts compare names instead of throwing.
        /// </summary>
        static string TriggerSprite { get { return Play.Hud.triggerButton.sprite == null ? null : Play.Hud.triggerButton.sprite.name; } }

        static Vector3 At(string name) { return Play.Find(name).transform.position; }

        /// <summary>
        /// Pushes the joystick straight forward for half a second and reports whether the mermaid
        /// got more than 1 unit away; the threshold ignores small drift while she is held in a
        /// pose.
        /// </summary>
        static bool Moves()
        {
            Vector3 before = Play.Mermaid.transform.position;
            Play.Joystick(0f, 1f, 0.5f);
            return Vector3.Distance(before, Play.Mermaid.transform.position) > 1f;
        }

        // Sit on the sofa, place a decoration and the bed, sleep in it, and find them placed
        // on the next load.
        [Fact]
        public void SofaDecorationsAndBed()
        {
            Play.Level();
            Animator anim = Play.Mermaid.GetComponent<Animator>();

            // Starting 10 units back on negative z gives SwimTo a short straight approach.
            Play.Place(At("Sofa") + new Vector3(0, 0, -10));
            Assert.True(Play.SwimTo(At("Sofa"), 2f));
            Assert.Equal(1f, TriggerPanel.alpha);
            Assert.Equal("sitting-on-sofa-up", TriggerSprite);
            Play.Hud.OnTriggerPress();
            // Five seconds lets the move onto the seat finish before the distance check.
            Host.RunSeconds(5f);
            Assert.True(Vector3.Distance(Play.Find("Sofa").transform.Find("Seat").position, Play.Mermaid.transform.position) < 0.2f);
            Assert.True(anim.GetBool("IsSit"));
            Host.RunSeconds(3f);
            // The movement lock still holds about 8 seconds after the press (5 + 3, plus the half
            // second Moves itself runs), and has lifted within the next second.
            Assert.False(Moves());
            Host.RunSeconds(0.5f);
            Assert.True(Moves());

            Play.Place(At("Mirror") + new Vector3(0, 0, -8));
            Assert.True(Play.SwimTo(At("Mirror"), 2f));
            GameObject popup = GameObject.FindWithTag("DecorateHomePopup");
            Assert.True(popup != null);
            // The mirror already sits on its spot and its silhouette is gone, yet reaching it
            // still opens the decorate popup.
            Assert.Equal(At("MirrorSpot"), At("Mirror"));
            Assert.Null(GameObject.Find("MirrorSilhoutte"));
            popup.transform.Find("btn_Close").GetComponent<OnClickHandlerScript>().OnClick(popup.transform.Find("btn_Close").gameObject);
            // One frame for the closed popup to disappear.
            Host.Frame();
            Assert.Null(GameObject.FindWithTag("DecorateHomePopup"));

            Play.Place(At("MermaidBed") + new Vector3(0, 0, -8));
            Assert.True(Play.SwimTo(At("MermaidBed"), 2f));
            BedController bed = Play.Find("MermaidBed").GetComponent<BedController>();
            // The freshly placed bed's controller starts disabled and turns on after about 3
            // seconds.
            Assert.False(bed.enabled);
            Host.RunSeconds(3f);
            Assert.True(bed.enabled);

            // A second approach, now that the bed is active, offers sleep instead of the popup.
            Play.Place(At("MermaidBed") + new Vector3(0, 0, -8));
            Assert.True(Play.SwimTo(At("MermaidBed"), 2f));
            Assert.Equal("sleep-up", TriggerSprite);
            Play.Hud.OnTriggerPress();
            Host.RunSeconds(5f);
            Assert.True(Vector3.Distance(At("SleepPose"), Play.Mermaid.transform.position) < 0.2f);
            Assert.True(anim.GetBool("IsSleep"));
            // The sleep lock is shorter than the sofa's: blocked 7 seconds after the press, free
            // soon after.
            Host.RunSeconds(2f);
            Assert.False(Moves());
            Host.RunSeconds(0.5f);
            Assert.True(Moves());

            // Reloading the preferences and then the scene shows what survives a restart: both
            // pieces on their spots and their controllers enabled.
            UserPrefs.Load();
            Host.LoadScene(Example.Level.Name);
            Host.RunFrames(2);
            Assert.Equal(At("MirrorSpot"), At("Mirror"));
            Assert.Equal(At("MermaidBedSpot"), At("MermaidBed"));
            Assert.Null(GameObject.Find("MermaidBedSilhoutte"));
            Assert.True(Play.Find("MermaidBed").GetComponent<BedController>().enabled);
            Assert.True(Play.Find("piano").GetComponent<DecorationController>().enabled);
            Play.NoErrors();
        }

        // Leaving the sofa, the placed bed or the whale hides the button and a later press does
        // nothing (the bed's exit once repeated its enter); a placed decoration touched again opens
        // no popup.
        [Fact]
        public void LeavingSofaBedOrWhaleEndsTheButtonAndPlacedPiecesStayQuiet()
        {
            // Unlocking the bed and mirror and saving before the scene loads makes the level start
            // with them already placed.
            Play.Level();
            UserPrefs.decorationPropsUnlockArray["MermaidBed"] = true;
            UserPrefs.decorationPropsUnlockArray["Mirror"] = true;
            UserPrefs.Save();
            Host.LoadScene(Example.Level.Name);
            Host.RunFrames(2);

            foreach (string piece in new[] { "Sofa", "MermaidBed", "RideWhale" })
            {
                Play.Place(At(piece) + new Vector3(0, 0, -8));
                Assert.True(Play.SwimTo(At(piece), 2f));
                Assert.Equal(1f, TriggerPanel.alpha);
                // Swimming backward for a second leaves the piece's area; the panel hides and
                // every area flag clears.
                Play.Joystick(0f, -1f, 1f);
                Assert.Equal(0f, TriggerPanel.alpha);
                Assert.False(Variables.isSitArea || Variables.isSleepArea || Variables.isWhaleArea);
                Vector3 left = Play.Mermaid.transform.position;
                // A press after leaving must neither move her nor parent her to anything; the
                // whale ride parents her.
                Play.Hud.OnTriggerPress();
                Host.RunSeconds(2f);
                Assert.Equal(left, Play.Mermaid.transform.position);
                Assert.Null(Play.Mermaid.transform.parent);
                Assert.True(Moves());
            }

            // An already placed mirror opens no popup and stays on its spot.
            Play.Place(At("Mirror") + new Vector3(0, 0, -8));
            Assert.True(Play.SwimTo(At("Mirror"), 2f));
            Assert.Null(GameObject.FindWithTag("DecorateHomePopup"));
            Assert.Equal(At("MirrorSpot"), At("Mirror"));
            Play.NoErrors();
        }
    }
}
