/*
 * Checks the level's starting state after one second of play with the tutorial not yet finished:
 * the saved cat data, where the mermaid and camera stand, the HUD spell counters, which creature
 * animators run, camera culling and particles, fog, the FPS label, and the tutorial's first step
 * with its marker and no challenge areas.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        // The level starts with the mermaid, camera, HUD, characters and effects running.
        [Fact]
        public void LevelStartsWithMermaidCameraHudAndTutorial()
        {
            Play.Level(tutorialFinished: false);
            Host.RunSeconds(1f);

            UserPrefs.Load();
            // Cat data is checked after reloading the prefs, so these are the saved values: three
            // entries numbered 0, 1 and 2, with entry 0 unlocked and entry 1 locked.
            Assert.Equal(new[] { 0, 1, 2 }, UserPrefs.catData.Select(c => c.catNo));
            Assert.True(UserPrefs.catData[0].catUnlocked && !UserPrefs.catData[1].catUnlocked);

            Transform mermaid = Play.Mermaid.transform;
            Assert.Equal(Play.Find("DefaultPosition").transform.position, mermaid.position);
            Assert.True(Vector3.Distance(Camera.main.transform.position, mermaid.Find("EmptyBody").position) < 1f);
            Assert.Equal("3", Play.Find("FireSpellCounter").GetComponent<Text>().text);
            Assert.Equal("2", Play.Find("ThunderSpellCounter").GetComponent<Text>().text);

            Assert.True(Play.Find("StarFish").GetComponent<Animator>().enabled);
            Assert.True(Play.Find("Shark").GetComponent<Animator>().enabled);
            Assert.False(Play.Find("JellyFish").GetComponent<Animator>().enabled);
            // Index 9 is a layer number; objects on that layer are culled beyond 400 units.
            Assert.Equal(400f, Camera.main.layerCullDistances[9]);
            Assert.True(Camera.main.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
            Assert.True(RenderSettings.fog);
            Assert.Equal(new Color(0.1f, 0.3f, 0.4f, 0.7f), RenderSettings.fogColor);
            Assert.StartsWith("FPS = ", Play.Find("FPS").GetComponent<Text>().text);

            Assert.True(Variables.isTutorialOn);
            Assert.Equal(Constants.TUTORIAL_DESCRIPTION[0], Play.Hud.tutorialDescription.text);
            Assert.True(Play.Find("0").transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
            Assert.Null(GameObject.Find("ChallengeAreas"));
            Play.NoErrors();
        }
    }
}
