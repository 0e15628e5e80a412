using UnityEngine;
using Xunit;

namespace Tests
{
    public class SeaTests
    {
        static Vector3 At(string name) { return Play.Find(name).transform.position; }

        // The trigger button seats the mermaid on the whale, pulls the camera back, the whale
        // loops all its waypoints back to where it began and lets her go, and the camera comes back.
        [Fact]
        public void WhaleRideLoopsAndLetsGo()
        {
            Play.Level();
            Transform whale = GameObject.FindWithTag("Whale").transform;
            Transform mermaid = Play.Mermaid.transform;
            Transform anchor = mermaid.Find("EmptyBody");
            Vector3 anchorAtRest = anchor.localPosition;
            Vector3 start = whale.position;

            Play.Place(start + new Vector3(0, 0, -25));
            // The whale sets off toward its first waypoint once she is near: she swims after it.
            Assert.True(Play.SwimTo(start + new Vector3(0, 0, 10), 3f));
            Assert.Equal("ride-on-whale-up", Play.Hud.triggerButton.sprite.name);
            Play.Hud.OnTriggerPress();
            Host.RunSeconds(1f);
            Assert.True(Variables.isWhaleRide);
            Assert.Equal(whale.GetChild(1), mermaid.parent);
            Assert.False(whale.GetChild(2).gameObject.activeSelf);
            Assert.Equal(anchorAtRest + new Vector3(0, 2, -14), anchor.localPosition);
            Assert.True(Vector3.Distance(Camera.main.transform.position, mermaid.position) > 18f);

            float farthest = 0f;
            Assert.True(Host.RunUntil(() =>
            {
                farthest = Mathf.Max(farthest, Vector3.Distance(start, whale.position));
                return !Variables.isWhaleRide;
            }, 120f));
            Assert.True(farthest > 150f);
            Assert.True(Vector3.Distance(start, whale.position) < 15f, "stopped at " + whale.position);
            Assert.Null(mermaid.parent);
            Assert.True(whale.GetChild(2).gameObject.activeSelf);
            Host.RunSeconds(1f);
            Assert.Equal(anchorAtRest, anchor.localPosition);
            Assert.True(Vector3.Distance(Camera.main.transform.position, mermaid.position) < 8f);

            // She stays near while the whale swims on: back where the ride ended, a lap later, it
            // leaves her camera be.
            Play.Place(new Vector3(100, 100, -500));
            Assert.True(Host.RunUntil(() => Vector3.Distance(start, whale.position) > 100f, 60f));
            Assert.True(Host.RunUntil(() => Vector3.Distance(start, whale.position) < 9f, 300f));
            Host.RunSeconds(1f);
            Assert.Equal(anchorAtRest, anchor.localPosition);
            Play.NoErrors();
        }

        // Creatures: the allies wander only while her detection sphere is near; the quest
        // turtle walks and stands by turns; the seashell snaps shut on a touch and opens 5 s after
        // she leaves.
        [Fact]
        public void CreaturesMoveWhileSheIsNear()
        {
            Play.Level();
            string[] allies = { "Girl", "Woman", "SeaHorse", "TropicalFishGroup", "HumpbackWhale", "AllyDolphin" };
            var before = new Vector3[allies.Length];
            for (int i = 0; i < allies.Length; i++) before[i] = At(allies[i]);
            Host.RunSeconds(1f);
            for (int i = 0; i < allies.Length; i++) Assert.Equal(before[i], At(allies[i]));
            // She swims along the row of allies, past each one, and on out of reach.
            Play.Place(new Vector3(-620, 100, -310), 90f);
            Play.Joystick(0f, 1f, 50f);
            for (int i = 0; i < allies.Length; i++)
            {
                Assert.True(Vector3.Distance(before[i], At(allies[i])) > 1f, allies[i] + " did not move");
                before[i] = At(allies[i]);
            }
            Host.RunSeconds(1f);
            for (int i = 0; i < allies.Length; i++) Assert.Equal(before[i], At(allies[i]));
            Assert.False(Play.Find("Girl").GetComponent<Animator>().enabled);

            Transform turtle = Play.Find("Turtle").transform;
            Animator turtleAnim = turtle.GetComponent<Animator>();
            Play.Place(turtle.position + new Vector3(0, 0, -10));
            // From the start of a stand: it stands still, then walks on with a turn of 0.5 degrees.
            Assert.True(Host.RunUntil(() => turtleAnim.GetBool("IsLocomotion"), 6f));
            Assert.True(Host.RunUntil(() => turtleAnim.GetBool("IsIdle"), 6f));
            Vector3 stood = turtle.position;
            float yaw = turtle.eulerAngles.y;
            Host.RunSeconds(3f);
            Assert.Equal(stood, turtle.position);
            Assert.True(Host.RunUntil(() => turtleAnim.GetBool("IsLocomotion"), 3f));
            Host.RunSeconds(1.5f);
            Assert.True(Vector3.Distance(stood, turtle.position) > 1.5f);
            Assert.Equal(yaw + 0.5f, turtle.eulerAngles.y, 2);

            Animator shell = Play.Find("SeaShell").GetComponent<Animator>();
            Play.Place(At("SeaShell") + new Vector3(0, 0, -8));
            Assert.True(Play.SwimTo(At("SeaShell"), 2f));
            Assert.True(shell.GetBool("IsAttack"));
            Play.Joystick(0f, -1f, 1f);
            Host.RunSeconds(3.5f);
            Assert.False(shell.GetBool("IsIdle"));
            Host.RunSeconds(1f);
            Assert.True(shell.GetBool("IsIdle") && !shell.GetBool("IsAttack"));
            Play.NoErrors();
        }

        // Motion: the floating rock and the challenge areas bob, the exclamation marks and
        // the hint's sparkle spin.
        [Fact]
        public void RocksAndAreasBobMarksAndSparklesSpin()
        {
            Play.Level();
            Transform rock = Play.Find("FloatingRock").transform, area = Play.Find("ChallengeArea1").transform;
            Transform mark = Play.Find("ExclamationMark").transform;
            float markYaw = mark.localEulerAngles.y;
            Host.RunSeconds(1f);
            Assert.Equal(20f, Mathf.DeltaAngle(markYaw, mark.localEulerAngles.y), 0);
            float rockLow = 100f, areaLow = 100f, areaHigh = 100f;
            Host.RunUntil(() =>
            {
                rockLow = Mathf.Min(rockLow, rock.position.y);
                areaLow = Mathf.Min(areaLow, area.position.y);
                areaHigh = Mathf.Max(areaHigh, area.position.y);
                return false;
            }, 5f);
            Assert.True(rockLow < 97.5f && rock.position.y > rockLow + 2f);
            Assert.True(areaHigh > 100.02f && areaLow < 99.98f);

            Play.Place(area.position + new Vector3(0, 0, -15));
            Assert.True(Play.SwimTo(area.position, 6f));
            Transform accept = GameObject.FindWithTag("QuestPickPanel").transform.Find("btn_Accept");
            accept.GetComponent<OnClickHandlerScript>().OnClick(accept.gameObject);
            Host.Frame();
            Transform sparkle = Play.Find("Sparkle(Clone)").transform;
            float roll = sparkle.localEulerAngles.z;
            Host.RunSeconds(1f);
            Assert.Equal(60f, Mathf.Abs(Mathf.DeltaAngle(roll, sparkle.localEulerAngles.z)), 0);
            Play.NoErrors();
        }

        // The floating rock stops bobbing once the mermaid has passed it and bobs again when she
        // comes back.
        [Fact]
        public void FloatingRockBobsAgainWhenSheComesBack()
        {
            Play.Level();
            Transform rock = Play.Find("FloatingRock").transform;
            Vector3 at = rock.position;
            Play.Place(at + new Vector3(0, 0, -10));
            Play.Place(at + new Vector3(0, 0, -400));
            Host.RunSeconds(6f);
            float y = rock.position.y;
            Host.RunSeconds(6f);
            Assert.Equal(y, rock.position.y);

            Play.Place(at + new Vector3(0, 0, -10));
            float low = y, high = y;
            Host.RunUntil(() =>
            {
                low = Mathf.Min(low, rock.position.y);
                high = Mathf.Max(high, rock.position.y);
                return false;
            }, 6f);
            Assert.True(high - low > 2f);
            Play.NoErrors();
        }

        // Breaks and effects: the vase she bumps is scored and shattered, its pieces scatter
        // and go; the coin's, the gem's and the fireball's effects end and are removed.
        [Fact]
        public void VaseShattersAndEffectsEnd()
        {
            Play.Level();
            Vector3 vase = At("Vase");
            Play.Place(vase + new Vector3(0, 0, -8));
            Assert.True(Play.SwimTo(vase, 1f));
            Host.Frame();
            // 10 for the vase, and 10 for each piece she swims on into (each piece carries the script).
            Assert.InRange(UserPrefs.totalScore, 10, 50);
            ShatterScatterScript[] pieces = Object.FindObjectsOfType<ShatterScatterScript>();
            Assert.Equal(4, pieces.Length);
            Assert.All(pieces, p => Assert.True(p.GetComponent<ShatterTool>().IsLastGeneration));
            Vector3 first = pieces[0].transform.position;
            Host.RunSeconds(1f);
            Assert.NotEqual(first, pieces[0].transform.position);
            Host.RunSeconds(5f);
            Assert.Empty(Object.FindObjectsOfType<ShatterScatterScript>());

            // The coin's effect plays once and goes; the gem's loops until stopped at 3 s, then goes.
            Vector3 coin = System.Array.Find(Object.FindObjectsOfType<Coin>(), c => c.GetComponent<SphereCollider>().enabled).transform.position;
            Play.Place(coin + new Vector3(0, 0, -6));
            Assert.True(Play.SwimTo(coin, 1f));
            Play.Find("CoinEffect(Clone)");
            Assert.True(Host.RunUntil(() => GameObject.Find("CoinEffect(Clone)") == null, 2.5f));
            Vector3 gem = System.Array.Find(Object.FindObjectsOfType<Gem>(), g => g.GetComponent<SphereCollider>().enabled).transform.position;
            Play.Place(gem + new Vector3(0, 0, -6));
            Assert.True(Play.SwimTo(gem, 1f));
            ParticleSystem sparks = Play.Find("CollectibleEffect(Clone)").GetComponent<ParticleSystem>();
            Host.RunSeconds(2.5f);
            Assert.True(sparks.isPlaying);
            Assert.True(Host.RunUntil(() => GameObject.Find("CollectibleEffect(Clone)") == null, 2.5f));

            // The fireball's explosion goes with its flames.
            Play.Place(At("Shark") + new Vector3(-30, 0, 0), 90f);
            Play.Hud.OnFireBallSpellCastClick();
            Play.Mermaid.SendMessage("ReleaseSpell");
            Assert.True(Host.RunUntil(() => GameObject.Find("FireBallExplosion(Clone)") != null, 3f));
            Assert.True(Host.RunUntil(() => GameObject.Find("FireBallExplosion(Clone)") == null, 2.5f));
            Play.NoErrors();
        }
    }
}
