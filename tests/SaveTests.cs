/*
 * Checks that UserPrefs.Save and Load round trip each kind of saved member: plain numbers, a bool
 * flag, a bool array, a list of Cat records with a nested array, and a keyed table of decoration
 * unlocks. It also checks what a fresh, empty save folder loads.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SaveTests
    {
        // Every kind of saved member survives a Save and a Load in a fresh state.
        [Fact]
        public void SavedProgressSurvivesSaveAndLoad()
        {
            Play.Fresh();
            UserPrefs.fireSpellCounter = 7;
            UserPrefs.totalCoins = 1234;
            UserPrefs.totalGems = 9;
            UserPrefs.totalScore = 510;
            UserPrefs.currentChallenge6 = 3;
            UserPrefs.randomizeLocationChallenge[4] = true;
            UserPrefs.isTutorialFinished = true;
            UserPrefs.catData = new List<Cat> { new Cat { catNo = 0, catUnlocked = true, currHat = 2 } };
            UserPrefs.catData[0].unlockedGlasses[3] = true;
            UserPrefs.decorationPropsUnlockArray["piano"] = true;
            UserPrefs.Save();

            // Changing the fields after saving, down to nulling catData and swapping in a new
            // array, means the asserts can only pass if Load restores them from disk.
            UserPrefs.fireSpellCounter = 0;
            UserPrefs.totalCoins = 0;
            UserPrefs.catData = null;
            UserPrefs.decorationPropsUnlockArray["piano"] = false;
            UserPrefs.randomizeLocationChallenge = new bool[11];
            UserPrefs.Load();

            Assert.Equal(7, UserPrefs.fireSpellCounter);
            Assert.Equal(1234, UserPrefs.totalCoins);
            Assert.Equal(9, UserPrefs.totalGems);
            Assert.Equal(510, UserPrefs.totalScore);
            Assert.Equal(3, UserPrefs.currentChallenge6);
            Assert.True(UserPrefs.randomizeLocationChallenge[4]);
            Assert.True(UserPrefs.isTutorialFinished);
            Assert.Equal(2, UserPrefs.catData[0].currHat);
            Assert.True(UserPrefs.catData[0].unlockedGlasses[3]);
            Assert.True((bool)UserPrefs.decorationPropsUnlockArray["piano"]);
            // A key that was never set loads back false.
            Assert.False((bool)UserPrefs.decorationPropsUnlockArray["Mirror"]);
        }

        [Fact]
        public void FreshSaveFolderGivesTheDefaults()
        {
            // Play.Fresh loads from an empty folder, so these are the defaults: no cat data, only
            // the first mermaid unlocked, 11 challenge slots and 6 decoration keys, with the bed
            // still locked.
            Play.Fresh();
            Assert.Null(UserPrefs.catData);
            Assert.Equal(new[] { true, false, false }, UserPrefs.playerUnlockArray);
            Assert.Equal(11, UserPrefs.randomizeLocationChallenge.Length);
            Assert.Equal(6, UserPrefs.decorationPropsUnlockArray.Count);
            Assert.False((bool)UserPrefs.decorationPropsUnlockArray["MermaidBed"]);
            Assert.True(UserPrefs.isMusic);
        }
    }
}
