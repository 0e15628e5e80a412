using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ChallengeTests
    {
        // Swims into the object, following it if it moves; from 12 short of it when it is far.
        static void SwimInto(string name, float reach = 1f)
        {
            Transform target = Play.Find(name).transform;
            if (Vector3.Distance(Play.Mermaid.transform.position, target.position) > 100f)
                Play.Place(target.position + new Vector3(0, 0, -12));
            for (int i = 0; i < 5 && Vector3.Distance(Play.Mermaid.transform.position, target.position) > reach + 0.5f; i++)
                Play.SwimTo(target.position, reach, 20f);
        }

        // The quest pick panel's buttons, as the UI calls them.
        static void Click(string button)
        {
            GameObject go = Play.Find(button);
            go.GetComponent<OnClickHandlerScript>().OnClick(go);
            Host.Frame();
        }

        static void Accept(string giver)
        {
            SwimInto(giver, 3f);
            Click("btn_Accept");
        }

        static void CloseQuestComplete()
        {
            Assert.True(Host.RunUntil(() => GameObject.Find("btn_Resume") != null, 3f));
            Play.Find("btn_Resume").GetComponent<QuestCompleteListener>().OnBtnClick();
            Host.Frame();
        }

        static int Coins(GameObject questComplete)
        {
            return int.Parse(questComplete.transform.Find("Stats/coins").GetChild(0).GetComponent<Text>().text);
        }

        // A challenge area opens the quest, accepting starts it, its item wins it.
        [Fact]
        public void ChallengeAreaQuestIsAcceptedWonAndRewarded()
        {
            Play.Level();
            SwimInto("ChallengeArea1", 3f);
            Assert.Equal(0, Variables.areaID);
            Click("btn_Accept");

            Assert.Null(GameObject.FindWithTag("QuestPickPanel"));
            Assert.Null(GameObject.Find("ChallengeAreas"));
            Assert.False(Play.Find("Boy").transform.GetChild(2).gameObject.activeSelf);
            Assert.Equal("1:29", Play.Find("lbl_TimeHUD").GetComponent<Text>().text);
            Transform item = Play.Find("25").transform, arrow = Play.Find("AlignedArrow").transform;
            Assert.True(arrow.GetChild(0).GetComponent<MeshRenderer>().enabled);
            Assert.True(Vector3.Angle(arrow.forward, item.position - arrow.position) < 1f);
            Assert.NotNull(item.GetComponentInChildren<RotateEffect>());

            SwimInto("25");
            Assert.True(Camera.main.GetComponentInChildren<ParticleSystem>().isPlaying);
            Assert.Contains(SingeltonBase<SoundManager>.Instance.GetComponents<AudioSource>(), a => a.lastPlayedClip != null && a.lastPlayedClip.name == "Other1");
            Host.RunSeconds(1.5f);
            Assert.Null(GameObject.FindWithTag("QuestComplete"));
            Host.RunSeconds(0.6f);
            GameObject done = Play.Find("QuestComplete(Clone)");
            Assert.Equal(50, Coins(done));
            Assert.Equal("0", done.transform.Find("Stats/gems").GetChild(0).GetComponent<Text>().text);

            UserPrefs.Load();
            Assert.Equal(new[] { 50, 0, 100, 1 }, new[] { UserPrefs.totalCoins, UserPrefs.totalGems, UserPrefs.totalScore, UserPrefs.currentChallenge1 });
            Play.NoErrors();
        }

        // Every objective of every area 0..10, started from its own area or giver (rows: giver,
        // area, saved index, what to swim into; "race" races the dolphin). Area 0's items 25, 210
        // and 525 and the dolphin's food are won in the other tests.
        [Theory]
        [InlineData("ChallengeArea1", 0, 1, "225")]
        [InlineData("ChallengeArea2", 1, 0, "150")]
        [InlineData("ChallengeArea2", 1, 1, "100")]
        [InlineData("ChallengeArea2", 1, 2, "435")]
        [InlineData("ChallengeArea2", 1, 3, "300")]
        [InlineData("ChallengeArea3", 2, 0, "9")]
        [InlineData("ChallengeArea4", 3, 0, "235")]
        [InlineData("ChallengeArea4", 3, 1, "430")]
        [InlineData("ChallengeArea4", 3, 2, "40")]
        [InlineData("ChallengeArea4", 3, 3, "200")]
        [InlineData("ChallengeArea5", 4, 0, "SinkBoatExclamationMark")]
        [InlineData("Boy", 4, 0, "SinkBoatExclamationMark")]
        [InlineData("Dolphin", 5, 1, "HerbJuice", "Dolphin")]
        [InlineData("Dolphin", 5, 2, "GoldenKey", "Dolphin")]
        [InlineData("Dolphin", 5, 3, "race")]
        [InlineData("Dolphin", 5, 4, "QuestDolphin", "QuestDolphinTarget")]
        [InlineData("Octopus", 6, 0, "Fruits", "Octopus")]
        [InlineData("Octopus", 6, 1, "RoastedCrab", "Octopus")]
        [InlineData("Octopus", 6, 2, "OctopusFood", "Octopus")]
        [InlineData("Turtle", 7, 0, "Protein", "Turtle")]
        [InlineData("Turtle", 7, 1, "GoldBiscuit", "Turtle")]
        [InlineData("Turtle", 7, 2, "TurtleMedicine", "Turtle")]
        [InlineData("RedSeaDragon", 8, 0, "MagicBook", "RedSeaDragon")]
        [InlineData("RedSeaDragon", 8, 1, "Scriptures", "RedSeaDragon")]
        [InlineData("ChallengeArea9", 9, 0, "2000")]
        [InlineData("ChallengeArea9", 9, 1, "2010")]
        [InlineData("ChallengeArea9", 9, 2, "2020")]
        [InlineData("SeahorseGiver", 10, 0, "SeaHorseCave")]
        public void EachAreaIsWonByItsOwnObjective(string giver, int area, int index, params string[] swimInto)
        {
            Play.Level();
            typeof(UserPrefs).GetField("currentChallenge" + (area + 1)).SetValue(null, index);
            Accept(giver);
            Assert.Equal(area, Variables.currentChallengeArea);
            foreach (string name in swimInto)
                if (name == "race")
                {
                    // Off the start line as the dolphin's three-second countdown ends.
                    Host.RunSeconds(3f);
                    Play.Joystick(0, 1, 25f);
                }
                else SwimInto(name);

            Assert.True(Host.RunUntil(() => GameObject.FindWithTag("QuestComplete") != null, 15f));
            Host.RunSeconds(5f);
            GameObject done = GameObject.FindGameObjectsWithTag("QuestComplete").Single();
            Assert.Equal(Constants.CHALLENGE_COINS[area][index], Coins(done));
            Assert.Equal(Constants.CHALLENGE_COINS[area][index], UserPrefs.totalCoins);
            Play.NoErrors();
        }

        // In order, an earlier step's item not counting; after the last, at random, saved each time.
        [Fact]
        public void NextChallengeIsSavedInOrderThenAtRandom()
        {
            Play.Level();
            UserPrefs.currentChallenge1 = 2;
            Accept("ChallengeArea1");
            SwimInto("25");
            Assert.False(Variables.questSuccessful);
            SwimInto("210");
            UserPrefs.Load();
            Assert.Equal(3, UserPrefs.currentChallenge1);
            Assert.False(UserPrefs.randomizeLocationChallenge[0]);

            CloseQuestComplete();
            Accept("ChallengeArea1");
            SwimInto("525");
            UserPrefs.Load();
            Assert.True(UserPrefs.randomizeLocationChallenge[0]);
            int next = UserPrefs.currentChallenge1;
            Assert.InRange(next, 0, 3);

            CloseQuestComplete();
            Accept("ChallengeArea1");
            Assert.Equal(next, Variables.selectedChallengeID);
            SwimInto(Constants.ARROW_TARGETS[0][next]);
            Assert.True(Variables.questSuccessful);
            UserPrefs.Load();
            Assert.True(UserPrefs.randomizeLocationChallenge[0]);
            Assert.InRange(UserPrefs.currentChallenge1, 0, 3);
            Play.NoErrors();
        }

        // Time-out: the panel again, indicators and areas back; cancel closes it; an ad on the
        // second time-out.
        [Fact]
        public void TimeOutReopensTheQuestPanelAndShowsAnAdEverySecondTime()
        {
            Play.Level();
            int ads = AdNetwork.ShownCount;
            Accept("ChallengeArea1");
            Host.RunSeconds(91f);
            Assert.NotNull(GameObject.FindWithTag("QuestPickPanel"));
            Assert.False(Variables.isChallengeOn);
            Assert.Equal(0f, Play.Find("bg_Time").GetComponent<CanvasGroup>().alpha);
            Assert.True(Play.Find("Boy").transform.GetChild(2).gameObject.activeSelf);
            Assert.NotNull(GameObject.Find("ChallengeAreas"));
            Assert.False(Play.Find("Arrow").GetComponent<MeshRenderer>().enabled);
            Assert.Equal(ads, AdNetwork.ShownCount);

            Click("btn_Cancel");
            Assert.Null(GameObject.FindWithTag("QuestPickPanel"));
            Play.Place(Play.Find("ChallengeArea1").transform.position + new Vector3(0, 0, -60));
            Accept("ChallengeArea1");
            Assert.True(Variables.isChallenge1On);
            Host.RunSeconds(91f);
            Assert.Equal(ads + 1, AdNetwork.ShownCount);
            Play.NoErrors();
        }

        // An open quest panel stays while a fish passes through the giver or the area, and while she
        // steps out of the area and back within 2.5 s.
        [Fact]
        public void QuestPanelStaysUntilSheLeaves()
        {
            Play.Level();
            Transform fish = Play.Find("AllyDolphin").transform;
            foreach (string giver in new[] { "Octopus", "ChallengeArea1" })
            {
                SwimInto(giver, 3f);
                fish.position = Play.Find(giver).transform.position;
                Host.RunFrames(2);
                fish.position = new Vector3(-600, 100, -600);
                Host.RunSeconds(3f);
                Assert.NotNull(GameObject.FindWithTag("QuestPickPanel"));
            }
            Vector3 inside = Play.Mermaid.transform.position;
            Play.Place(inside + new Vector3(0, 0, -15));
            Play.Place(inside);
            Host.RunSeconds(3f);
            Assert.NotNull(GameObject.FindWithTag("QuestPickPanel"));
            Play.NoErrors();
        }

        // The dolphin's asked item counts only when fetched to the dolphin, not to another
        // character (who opens no panel during a challenge); another area's item counts nothing,
        // in a challenge of any kind.
        [Fact]
        public void WrongObjectivesAreNotCounted()
        {
            Play.Level();
            Accept("Dolphin");
            SwimInto("DolphinFood");
            // The picked item turns the hint arrow from it to the dolphin.
            Transform arrow = Play.Find("AlignedArrow").transform, dolphin = GameObject.FindWithTag("Dolphin").transform;
            Assert.True(Vector3.Angle(arrow.forward, dolphin.position - arrow.position) < 1f);
            SwimInto("Octopus", 3f);
            SwimInto("210");
            Assert.False(Variables.questSuccessful);
            Assert.Null(GameObject.FindWithTag("QuestPickPanel"));
            Assert.Equal(0, UserPrefs.currentChallenge6);

            SwimInto("Dolphin", 3f);
            Assert.True(Variables.questSuccessful);
            Assert.Equal(1, UserPrefs.currentChallenge6);

            // Area 1's step 0 asks for 150: area 0's step-0 item does not win it.
            CloseQuestComplete();
            Accept("ChallengeArea2");
            SwimInto("25");
            Host.RunSeconds(2.1f);
            Assert.Null(GameObject.FindWithTag("QuestComplete"));
            Assert.Equal(0, UserPrefs.currentChallenge2);
            Play.NoErrors();
        }
    }
}
