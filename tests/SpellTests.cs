using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SpellTests
    {
        static string Label(string name) { return Play.Find(name).GetComponent<Text>().text; }

        static int Dialogs { get { return GameObject.FindGameObjectsWithTag("BuyMoreSpell").Length; } }

        // Casts with the HUD button: the spell appears at SpellCastBody, the cast clip releases it,
        // and it flies until it hits; then the mermaid is free again.
        static void Cast(Action click, string spell)
        {
            float cast = Time.time;
            click();
            GameObject ball = Play.Find(spell + "(Clone)");
            Assert.Equal(Play.Mermaid.transform.Find("SpellCastBody").position, ball.transform.position);
            Host.RunSeconds(0.5f);
            Play.Mermaid.SendMessage("ReleaseSpell");
            Assert.True(Host.RunUntil(() => ball == null, 5f));
            Assert.NotNull(GameObject.Find(spell + "Explosion(Clone)"));
            Host.RunSeconds(Mathf.Max(1.5f, cast + 2.05f - Time.time));
        }

        // Fire and thunder take one from the HUD counters and home on the shark off to the
        // side for 2 and 4; with no thunder left the dialog opens once and buying refills it.
        [Fact]
        public void SpellsHomeOnTheSharkAndMoreAreBought()
        {
            Play.Level();
            UserPrefs.totalCoins = 260;
            UserPrefs.totalGems = 1;
            // Far enough that the wandering shark cannot catch a spell before it is thrown.
            Play.Place(Play.Find("Shark").transform.position + new Vector3(0, 0, -45), 25f);
            EventHandler hud = Play.Hud;

            Cast(hud.OnFireBallSpellCastClick, "FireBall");
            Assert.Equal("2", Label("FireSpellCounter"));
            Assert.Equal(0.8f, hud.enemyHealthBar.fillAmount, 3);
            Cast(hud.OnThunderBallSpellCastClick, "ThunderBall");
            Assert.Equal("1", Label("ThunderSpellCounter"));
            Assert.Equal(0.4f, hud.enemyHealthBar.fillAmount, 3);
            Cast(hud.OnThunderBallSpellCastClick, "ThunderBall");
            Assert.Equal("0", Label("ThunderSpellCounter"));

            hud.OnThunderBallSpellCastClick();
            Host.RunSeconds(2.1f);
            hud.OnThunderBallSpellCastClick();
            Host.Frame();
            Assert.Equal(1, Dialogs);
            Assert.Null(GameObject.Find("ThunderBall(Clone)"));

            GameObject.FindWithTag("BuyMoreSpell").GetComponent<SpellMenuController>().onBuyClick();
            Host.Frame();
            Assert.Equal(0, Dialogs);
            Assert.Equal("2", Label("ThunderSpellCounter"));
            UserPrefs.Load();
            Assert.Equal(2, UserPrefs.thunderSpellCounter);
            Assert.Equal(10, UserPrefs.totalCoins);
            Assert.Equal(0, UserPrefs.totalGems);
            Play.NoErrors();
        }

        // With the shark biting her, the fire ball hits it before it is released; the cast clip
        // still ends, and the next press casts again.
        [Fact]
        public void SpellThatHitsBeforeItsReleaseLetsTheNextCast()
        {
            Play.Level();
            Play.Place(Play.Find("Shark").transform.position + new Vector3(0, 0, -3), 0f);
            Play.Hud.OnFireBallSpellCastClick();
            Host.RunFrames(2);
            Assert.Null(GameObject.Find("FireBall(Clone)"));
            Assert.Equal(0.8f, Play.Hud.enemyHealthBar.fillAmount, 3);
            Play.Mermaid.SendMessage("ReleaseSpell");
            Host.RunSeconds(2.1f);

            Play.Hud.OnFireBallSpellCastClick();
            Assert.Equal("1", Label("FireSpellCounter"));
            Play.Find("FireBall(Clone)");
            Play.NoErrors();
        }

        // A spell finds no enemy beyond 65 degrees of its heading and flies straight on.
        [Fact]
        public void SpellWithNoEnemyInViewFliesStraight()
        {
            Play.Level();
            Play.Place(Play.Find("Shark").transform.position + new Vector3(0, 0, -30), 70f);
            Play.Hud.OnFireBallSpellCastClick();
            GameObject ball = Play.Find("FireBall(Clone)");
            Play.Mermaid.SendMessage("ReleaseSpell");
            Host.RunSeconds(3f);
            Assert.Equal(70f, ball.transform.eulerAngles.y, 2);
            Assert.Equal(0f, Play.Hud.enemyHealthPanel.alpha);
            Play.NoErrors();
        }

        // The buy rule for fire: too few coins or gems asks the store for the coins-and-gems pack
        // (unpaid: nothing credited, the dialog stays); cancel closes; with enough, 3 fire for
        // 1 gem and 250 coins. The HUD counter never drops below zero.
        [Fact]
        public void BuyingFireNeedsAGemAnd250Coins()
        {
            Play.Level();
            EventHandler hud = Play.Hud;
            UserPrefs.fireSpellCounter = 1;
            hud.setSpellCounter(0, true);
            hud.setSpellCounter(0, true);
            Assert.Equal(0, UserPrefs.fireSpellCounter);
            Assert.Equal("0", Label("FireSpellCounter"));

            UserPrefs.totalCoins = 249;
            UserPrefs.totalGems = 5;
            hud.OnFireBallSpellCastClick();
            Host.Frame();
            SpellMenuController dialog = GameObject.FindWithTag("BuyMoreSpell").GetComponent<SpellMenuController>();
            int asked = Billing.Requests.Count;
            dialog.onBuyClick();
            UserPrefs.totalCoins = 500;
            UserPrefs.totalGems = 0;
            dialog.onBuyClick();
            Host.Frame();
            Assert.Equal(asked + 2, Billing.Requests.Count);
            Assert.EndsWith(".coins2500gems8", Billing.Requests[asked]);
            Assert.Equal(1, Dialogs);
            Assert.Equal(0, UserPrefs.fireSpellCounter);
            Assert.Equal(500, UserPrefs.totalCoins);
            Assert.Equal(0, UserPrefs.totalGems);
            dialog.onCancelClick();
            Host.Frame();
            Assert.Equal(0, Dialogs);

            UserPrefs.totalGems = 1;
            Host.RunSeconds(2f);
            hud.OnFireBallSpellCastClick();
            Host.Frame();
            GameObject.FindWithTag("BuyMoreSpell").GetComponent<SpellMenuController>().onBuyClick();
            Host.Frame();
            Assert.Equal(0, Dialogs);
            Assert.Equal("3", Label("FireSpellCounter"));
            UserPrefs.Load();
            Assert.Equal(3, UserPrefs.fireSpellCounter);
            Assert.Equal(250, UserPrefs.totalCoins);
            Assert.Equal(0, UserPrefs.totalGems);
            Play.NoErrors();
        }
    }
}
