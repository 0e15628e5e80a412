/*
 * Resets the collectible counters for this run and then reveals a random subset of the coin and
 * gem objects assigned in the inspector. Each spawn method walks its array in order, gives each
 * item an even chance to be shown, and stops once its cap is reached: five bronze, three gold, two
 * platinum and two gems. Because the walk ends at the cap, items near the start of an array are
 * more likely to appear. Fewer than the cap may show when too few items pass the draw.
 */
using UnityEngine;
using System;

public class CollectibleSpawnManager : MonoBehaviour
{

    public GameObject[] coinsBronze;
    public GameObject[] coinsGold;
    public GameObject[] coinsPlatinum;

    public GameObject[] gems;

    void Start()
    {
        UserPrefs.Load();
        Variables.bronzeCoinsCollected = 0;
        Variables.goldCoinsCollected = 0;
        Variables.platinumCoinsCollected = 0;
        Variables.gemsCollected = 0;

        spawnBronzeCoins();
        spawnGoldCoins();
        spawnPlatinumCoins();
        spawnGems();
        

    }
    public void spawnBronzeCoins()
    {
        int shownCount = 0;
        bool[] isShown = new bool[coinsBronze.Length];
        for (int i = 0; i < coinsBronze.Length; i++)
        {
            // Integer Random.Range(0, 2) returns 0 or 1, giving each item a one-in-two chance.
            // Items that are not picked are left as they were, and every element must carry a
            // Coin.
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                isShown[i] = true;
                coinsBronze[i].GetComponent<Coin>().showCoin();
                shownCount++;
            }
            // Example: with ten slots, the loop ends at the fifth coin shown, so later slots are
            // not considered in that run.
            if (shownCount == 5)
            {
                break;
            }
        }
        
    }


    public void spawnGoldCoins()
    {
        int shownCount = 0;
        bool[] isShown = new bool[coinsGold.Length];
        for (int i = 0; i < coinsGold.Length; i++)
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                isShown[i] = true;
                coinsGold[i].GetComponent<Coin>().showCoin();
                shownCount++;
            }
            if (shownCount == 3)
            {
                break;
            }
        }
        
    }


    public void spawnPlatinumCoins()
    {
        int shownCount = 0;
        bool[] isShown = new bool[coinsPlatinum.Length];
        for (int i = 0; i < coinsPlatinum.Length; i++)
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                isShown[i] = true;
                coinsPlatinum[i].GetComponent<Coin>().showCoin();
                shownCount++;
            }
            if (shownCount == 2)
            {
                break;
            }
        }
        
    }

    public void spawnGems()
    {
        int shownCount = 0;
        bool[] isShown = new bool[gems.Length];
        for (int i = 0; i < gems.Length; i++)
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                isShown[i] = true;
                // Gem elements need a Gem component, and the cap matches the platinum coins at
                // two.
                gems[i].GetComponent<Gem>().showGem();
                shownCount++;
            }
            if (shownCount == 2)
            {
                break;
            }
        }

    }
}
