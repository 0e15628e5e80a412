using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CollectTests
    {
        static CollectibleSpawnManager Spawn { get { return Play.Find("Manager").GetComponent<CollectibleSpawnManager>(); } }

        static bool Shown(GameObject c) { return c.GetComponent<Collectible>().accessCollider.enabled; }

        // Puts the mermaid a few strokes short of the item and swims into it.
        static void SwimInto(GameObject item)
        {
            Play.Place(item.transform.position + new Vector3(0, 0, -8));
            Assert.True(Play.SwimTo(item.transform.position, 1f, 10f));
        }

        static void AssertCollected(GameObject item, string effect)
        {
            Assert.False(Shown(item));
            Assert.All(item.GetComponentsInChildren<Renderer>(), r => Assert.False(r.enabled));
            GameObject shown = GameObject.Find(effect + "(Clone)");
            Assert.True(shown != null, effect + " not shown");
            Assert.True(Vector3.Distance(shown.transform.position, item.transform.position) < 0.01f);
        }

        // A gold coin and a gem the spawn showed are swum into: each adds its value to the
        // saved totals, is counted, plays its effect and hides.
        [Fact]
        public void TouchedCoinAndGemAddToSavedTotalsCountPlayEffectAndHide()
        {
            Play.Level();
            int coins = UserPrefs.totalCoins, gems = UserPrefs.totalGems;
            GameObject gold = Spawn.coinsGold.First(Shown), gem = Spawn.gems.First(Shown);

            SwimInto(gold);
            AssertCollected(gold, "CoinEffect");
            SwimInto(gem);
            AssertCollected(gem, "CollectibleEffect");

            UserPrefs.Load();
            Assert.Equal(coins + 25, UserPrefs.totalCoins);
            Assert.Equal(gems + 1, UserPrefs.totalGems);
            Assert.Equal(1, Variables.goldCoinsCollected);
            Assert.Equal(1, Variables.gemsCollected);
            Play.NoErrors();
        }

        // Each level start shows a different random subset, never more than 5 bronze, 3 gold,
        // 2 platinum and 2 gems (each cap reached), and starts the level's counters over.
        [Fact]
        public void SpawnShowsRandomSubsetsWithinTheCapsAndResetsTheCounters()
        {
            Play.Level();
            int[] caps = { 5, 3, 2, 2 };
            var most = new int[4];
            var subsets = new HashSet<string>();
            for (int seed = 0; seed < 20; seed++)
            {
                Variables.bronzeCoinsCollected = Variables.gemsCollected = 3;
                UnityEngine.Random.InitState(seed);
                Host.LoadScene(Example.Level.Name);
                Host.Frame();
                Assert.Equal(0, Variables.bronzeCoinsCollected + Variables.gemsCollected);

                GameObject[][] kinds = { Spawn.coinsBronze, Spawn.coinsGold, Spawn.coinsPlatinum, Spawn.gems };
                for (int k = 0; k < kinds.Length; k++)
                {
                    int shown = kinds[k].Count(Shown);
                    Assert.InRange(shown, 0, caps[k]);
                    most[k] = Mathf.Max(most[k], shown);
                }
                subsets.Add(string.Concat(kinds.SelectMany(k => k).Select(c => Shown(c) ? "1" : "0")));
            }
            Assert.Equal(caps, most);
            Assert.True(subsets.Count > 10, subsets.Count + " subsets");
            Play.NoErrors();
        }

        // A collected coin is not collected again when swum through once more, and a coin or gem
        // the spawn left hidden is not collected at all; platinum counts as platinum.
        [Fact]
        public void CollectedOrHiddenItemsAreNotCollected()
        {
            Play.Level();
            int coins = UserPrefs.totalCoins, gems = UserPrefs.totalGems;
            GameObject platinum = Spawn.coinsPlatinum.First(Shown);

            SwimInto(platinum);
            Play.Joystick(0f, -1f, 1f);
            Assert.True(Play.SwimTo(platinum.transform.position, 1f, 10f));
            SwimInto(Spawn.coinsBronze.First(c => !Shown(c)));
            SwimInto(Spawn.gems.First(g => !Shown(g)));

            UserPrefs.Load();
            Assert.Equal(coins + 50, UserPrefs.totalCoins);
            Assert.Equal(gems, UserPrefs.totalGems);
            Assert.Equal(1, Variables.platinumCoinsCollected);
            Assert.Equal(0, Variables.bronzeCoinsCollected + Variables.goldCoinsCollected + Variables.gemsCollected);
            Play.NoErrors();
        }
    }
}
