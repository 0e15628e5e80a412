using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FightTests
    {
        static Animator Anim { get { return Play.Mermaid.GetComponent<Animator>(); } }

        static EventHandler Hud { get { return Play.Hud; } }

        // The mermaid 12 in front of the shark, facing it: the shark wakes and comes for her.
        static GameObject FaceTheShark()
        {
            Play.Level();
            GameObject shark = Play.Find("Shark");
            Play.Place(shark.transform.position + new Vector3(0, 0, 12), 180f);
            return shark;
        }

        // The held attack button swings the tail once per 1.15 s; a swing hits once.
        [Fact]
        public void HeldAttackButtonSwingsTheTailIntoTheShark()
        {
            FaceTheShark();
            // The shark has come within reach; the level began over 1.15 s ago, so she swings at once.
            Host.RunSeconds(2f);
            Hud.OnAttackDown();
            Host.Frame();
            Assert.True(Anim.GetBool("IsAttack"));
            float swung = Time.time;

            // The attack clip's events.
            Play.Mermaid.SendMessage("enableTrailRenderer");
            Play.Mermaid.SendMessage("playAttackSound");
            Play.Mermaid.SendMessage("enableAttackCollision");
            AudioSource effects = Object.FindObjectOfType<SoundManager>().GetComponents<AudioSource>().Single(a => !a.loop);
            Assert.Equal("PlayerAttack", effects.lastPlayedClip.name);
            Assert.True(Play.Mermaid.GetComponentInChildren<TrailRenderer>().enabled);
            Host.RunFrames(5);
            Assert.Equal(1f, Hud.enemyHealthPanel.alpha);
            Assert.Equal(0.9f, Hud.enemyHealthBar.fillAmount, 3);
            Assert.False(Play.Mermaid.GetComponent<PlayerAttackController>().mermaidTailCollider.enabled);

            Assert.True(Host.RunUntil(() => Anim.GetBool("IsAttack"), 3f));
            Assert.InRange(Time.time - swung, 1.15f, 1.2f);
            Hud.OnAttackUp();
            Host.Frame();
            Assert.False(Host.RunUntil(() => Anim.GetBool("IsAttack"), 3f));
            Play.NoErrors();
        }

        // The shark chases and bites every 4 s for 3; the bar and the bloody screen show each
        // bite; when her health is gone the mermaid dies and the level starts again 3 s later.
        [Fact]
        public void SharkBitesTheMermaidToDeathAndTheLevelStartsAgain()
        {
            GameObject shark = FaceTheShark();
            GameObject mermaid = Play.Mermaid;
            Assert.True(Host.RunUntil(() => Hud.playerHealthPanel.alpha == 1f, 5f));
            float bitten = Time.time;
            Assert.True(Vector3.Distance(shark.transform.position, mermaid.transform.position) < 4f);
            Assert.InRange(Hud.bloodyScreen.alpha, 0.7f, 0.75f);
            Host.RunSeconds(1f);
            Assert.InRange(Hud.playerHealthBar.fillAmount, 0.83f, 0.85f);
            Assert.InRange(Hud.bloodyScreen.alpha, 0.4f, 0.6f);
            Host.RunSeconds(2.1f);
            Assert.True(Hud.bloodyScreen.alpha < 0.02f);
            Assert.Equal(0.9f, Hud.playerHealthBar.fillAmount, 3);
            Assert.True(Host.RunUntil(() => Hud.bloodyScreen.alpha > 0.7f, 3f));
            Assert.InRange(Time.time - bitten, 4f, 4.1f);

            Assert.True(Host.RunUntil(() => Anim.GetBool("IsDeath"), 40f));
            float died = Time.time;
            Host.RunSeconds(0.5f);
            Assert.Equal(0f, Hud.playerHealthBar.fillAmount);
            Assert.True(Host.RunUntil(() => Play.Mermaid != mermaid, 3f));
            Assert.InRange(Time.time - died, 3f, 3.1f);
            Host.RunFrames(2);
            Assert.Equal(Play.Find("DefaultPosition").transform.position, Play.Mermaid.transform.position);
            Assert.Equal(0f, Hud.playerHealthPanel.alpha);
            Play.NoErrors();
        }

        // SharkController's ranges (NPCManager woke it, being near the start) and death:
        // it wanders within 60 and hides the enemy bar, chases within 30, a dead shark bites no
        // more and SpawnManager brings a new one to the first pose after respawnDelay.
        [Fact]
        public void SharkWandersChasesDiesAndComesBack()
        {
            Play.Level();
            GameObject shark = Play.Find("Shark");
            SharkController controller = shark.GetComponent<SharkController>();
            Vector3 start = shark.transform.position;
            Assert.True(shark.GetComponent<Animator>().enabled);
            Play.Place(start + new Vector3(0, 0, -45), 0f);
            controller.getHit(1);
            Assert.Equal(1f, Hud.enemyHealthPanel.alpha);
            Host.RunSeconds(2f);
            Assert.InRange(shark.transform.position.z - start.z, 3.8f, 4.2f);
            Assert.Equal(0f, Hud.enemyHealthPanel.alpha);

            Play.Place(shark.transform.position + new Vector3(0, 0, 26), 180f);
            float z = shark.transform.position.z;
            Host.RunSeconds(1f);
            Assert.InRange(shark.transform.position.z - z, 4.8f, 5.2f);

            controller.getHit(9);
            float died = Time.time;
            Assert.Equal(0f, Hud.enemyHealthPanel.alpha);
            Assert.True(shark.GetComponent<Animator>().GetBool("IsDeath"));
            Play.Place(shark.transform.position + new Vector3(0, 0, 3), 180f);
            Host.RunSeconds(5f);
            Assert.Equal(0f, Hud.playerHealthPanel.alpha);

            float delay = Play.Find("Manager").GetComponent<SpawnManager>().respawnDelay;
            Assert.True(Host.RunUntil(() => GameObject.Find("Shark(Clone)") != null, delay));
            Assert.InRange(Time.time - died, delay, delay + 0.05f);
            Transform again = GameObject.Find("Shark(Clone)").transform;
            Assert.Equal(start, again.position);
            Assert.Equal(Quaternion.identity, again.rotation);
            Play.NoErrors();
        }

        // A shark that bit her and was hit stays within her detection sphere when she backs off to
        // 45: it wanders and the enemy bar hides.
        [Fact]
        public void SharkThatBitHerWandersWhenSheBacksOffAndTheEnemyBarHides()
        {
            GameObject shark = FaceTheShark();
            Assert.True(Host.RunUntil(() => Hud.playerHealthPanel.alpha == 1f, 5f));
            shark.GetComponent<SharkController>().getHit(1);
            Assert.Equal(1f, Hud.enemyHealthPanel.alpha);
            Vector3 at = shark.transform.position;
            Play.Place(at + new Vector3(0, 0, 45), 180f);
            Host.RunSeconds(2f);
            Assert.True(Vector3.Distance(at, shark.transform.position) > 3f);
            Assert.Equal(0f, Hud.enemyHealthPanel.alpha);
            Assert.False(Variables.isEnemyHealthBarShowing);
            Play.NoErrors();
        }

        static void SwimIntoTheJelly()
        {
            Play.Place(Play.Find("JellyFish").transform.position + new Vector3(0, 0, -4), 0f);
            Play.Joystick(0f, 1f, 0.4f);
            Host.RunSeconds(0.5f);
        }

        // The jellyfish bobs while the mermaid is near and stings her for 3 when she swims into it,
        // at most once every 5 s.
        [Fact]
        public void JellyFishBobsAndStingsOnContact()
        {
            Play.Level();
            Transform jelly = Play.Find("JellyFish").transform;
            // Its interval runs from the level start; health's first regeneration (6 s) comes first.
            Host.RunSeconds(6.5f);
            SwimIntoTheJelly();
            Assert.Equal(1f, Hud.playerHealthPanel.alpha);
            Assert.InRange(Hud.playerHealthBar.fillAmount, 0.83f, 0.85f);
            SwimIntoTheJelly();
            Assert.InRange(Hud.playerHealthBar.fillAmount, 0.83f, 0.85f);
            Host.RunSeconds(2f);
            Assert.True(jelly.position.y > 100.5f);
            Host.RunSeconds(2f);
            SwimIntoTheJelly();
            Assert.True(Hud.playerHealthBar.fillAmount < 0.8f);

            Play.Place(new Vector3(600, 100, -10), 0f);
            float y = jelly.position.y;
            Host.RunSeconds(1f);
            Assert.Equal(y, jelly.position.y);
            Play.NoErrors();
        }

        // Health rules: the bar hides 10 s after the last hit; health comes back one point every
        // 6 s up to 20, shown on the bar; PlayerHealth goes below zero once and stays dead.
        [Fact]
        public void HealthBarHidesAndHealthComesBack()
        {
            FaceTheShark();
            Assert.True(Host.RunUntil(() => Hud.playerHealthPanel.alpha == 1f, 5f));
            Play.Place(new Vector3(600, 100, -10), 0f);
            Host.RunSeconds(9.5f);
            Assert.Equal(1f, Hud.playerHealthPanel.alpha);
            Assert.Equal(0.95f, Hud.playerHealthBar.fillAmount, 3);
            Host.RunSeconds(0.7f);
            Assert.Equal(0f, Hud.playerHealthPanel.alpha);
            Host.RunSeconds(12f);
            Assert.Equal(1f, Hud.playerHealthBar.fillAmount);

            var health = new PlayerHealth(4);
            health.reduceHealth(5);
            health.reduceHealth(3);
            Assert.Equal(-1, health.getCurrentHealth());
            Assert.True(health.getDeathStatus());
            health = new PlayerHealth(20);
            health.reduceHealth(1);
            health.regenerateHealth();
            health.regenerateHealth();
            Assert.Equal(20, health.getCurrentHealth());
            Play.NoErrors();
        }
    }
}
