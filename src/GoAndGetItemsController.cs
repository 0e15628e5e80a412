/*
 * Makes a collectible in the world count toward item-gathering challenges. Start turns the
 * object's name into a slot number within one area. On Player contact, OnTriggerEnter handles the
 * first active challenge in the order 1, 2, 3, 4, 10, 11. It registers the item when that
 * challenge's current step matches the slot, then hides the object and schedules it to reappear.
 * Registration sends the id to the challenge manager interface as the name of a short-lived
 * GameObject and spawns a collect effect, and hiding also removes any sparkle added by
 * showSparkleEffect.
 */
using UnityEngine;

public class GoAndGetItemsController : MonoBehaviour
{

    /// <summary>
    /// Each constant is matched against this object's name in Start and reused as the id sent on
    /// registration.
    /// </summary>
    public const string whiteCrown = "225";
    public const string purpleNecklace = "25";
    public const string treasure = "210";
    public const string seaShell = "525";
    public const string redNecklace = "435";
    public const string ruinsCollider = "150";
    public const string kingdom = "100";
    public const string greenCrown = "300";
    public const string seaFood = "9";
    public const string island = "725";
    public const string sunBath = "625";
    public const string redJewels = "430";
    public const string goldCrown = "235";
    public const string goldNecklace = "40";
    public const string mirrorForQuests = "200";
    public const string trophies = "2000";
    public const string bottles = "2010";
    public const string goldCoins = "2020";

    /// <summary>
    /// Ids start at -1, so an item counts only in the area its name belongs to.
    /// </summary>
    private int Area0ItemID = -1;
    private int Area1ItemID = -1;
    private int Area2ItemID = -1;
    private int Area3ItemID = -1;
    private int Area9ItemID = -1;

    /// <summary>
    /// All renderers on this object and its children, switched off and on together to hide and
    /// respawn the item.
    /// </summary>
    private Renderer[] renderer;

    private GameObject effect;

    /// <summary>
    /// Seconds before a hidden item is shown again.
    /// </summary>
    float spawnTime = 10f;

    void Start()
    {
        // Names map to an area slot. A name in none of the lists leaves every slot at -1, so the
        // object never registers, though it still hides on contact. Example: an object named "435"
        // gets Area1ItemID 2 and counts only when challenge 2 is on at step 2.
        if (gameObject.name.Equals(purpleNecklace)) {
            Area0ItemID = 0;
        }
        else if (gameObject.name.Equals(whiteCrown)) {
            Area0ItemID = 1;
        }
        else if (gameObject.name.Equals(treasure)) {
            Area0ItemID = 2;
        }
        else if (gameObject.name.Equals(seaShell))
        {
            Area0ItemID = 3;
        }

        // Since every constant differs, any one name sets at most one area id across both chains.
        if (gameObject.name.Equals(ruinsCollider)) {
            Area1ItemID = 0;
        }
        else if (gameObject.name.Equals(kingdom)) {
            Area1ItemID = 1;
        }
        else if (gameObject.name.Equals(redNecklace)) {
            Area1ItemID = 2;
        }
        else if (gameObject.name.Equals(greenCrown)) {
            Area1ItemID = 3;
        }
        else if (gameObject.name.Equals(island)) {
            Area2ItemID = 0;
        }
        else if (gameObject.name.Equals(sunBath)) {
            Area2ItemID = 1;
        }
        else if (gameObject.name.Equals(seaFood)) {
            Area2ItemID = 2;
        }
        else if (gameObject.name.Equals(goldCrown)) {
            Area3ItemID = 0;
        }
        else if (gameObject.name.Equals(redJewels)) {
            Area3ItemID = 1;
        }
        else if (gameObject.name.Equals(goldNecklace)) {
            Area3ItemID = 2;
        }
        else if (gameObject.name.Equals(mirrorForQuests)) {
            Area3ItemID = 3;
        }
        else if (gameObject.name.Equals(trophies)) {
            Area9ItemID = 0;
        }
        else if (gameObject.name.Equals(bottles)) {
            Area9ItemID = 1;
        }
        else if (gameObject.name.Equals(goldCoins)) {
            Area9ItemID = 2;
        }

        // Collected once in Start, so renderers added later are not toggled.
        renderer = transform.GetComponentsInChildren<Renderer>();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            // Only the first challenge flag that is set is handled, even if several are on.
            if (Variables.isChallenge1On)
            {
                if (UserPrefs.currentChallenge1.Equals(0) && Area0ItemID.Equals(0))
                {
                    registerCollectedItem(purpleNecklace);
                }
                else if (UserPrefs.currentChallenge1.Equals(1) && Area0ItemID.Equals(1))
                {
                    registerCollectedItem(whiteCrown);
                }
                else if (UserPrefs.currentChallenge1.Equals(2) && Area0ItemID.Equals(2))
                {
                    registerCollectedItem(treasure);
                }
                else if (UserPrefs.currentChallenge1.Equals(3) && Area0ItemID.Equals(3))
                {
                    registerCollectedItem(seaShell);
                }
                // Hiding and the respawn timer run for any touch while this challenge is on,
                // whether or not an item was registered.
                setRenderersFalse();
                // Invoke finds the method by its name string, so renaming setRenderersTrue stops
                // the respawn.
                Invoke("setRenderersTrue", spawnTime);
            }
            else if (Variables.isChallenge2On)
            {
                if (UserPrefs.currentChallenge2.Equals(0) && Area1ItemID.Equals(0))
                {
                    registerCollectedItem(ruinsCollider);
                }
                else if (UserPrefs.currentChallenge2.Equals(1) && Area1ItemID.Equals(1))
                {
                    registerCollectedItem(kingdom);
                }
                else if (UserPrefs.currentChallenge2.Equals(2) && Area1ItemID.Equals(2))
                {
                    registerCollectedItem(redNecklace);
                }
                else if (UserPrefs.currentChallenge2.Equals(3) && Area1ItemID.Equals(3))
                {
                    registerCollectedItem(greenCrown);
                }
                setRenderersFalse();
                Invoke("setRenderersTrue", spawnTime);
            }
            else if (Variables.isChallenge3On)
            {
                if (UserPrefs.currentChallenge3.Equals(0) && Area2ItemID.Equals(0))
                {
                    registerCollectedItem(island);
                }
                else if (UserPrefs.currentChallenge3.Equals(1) && Area2ItemID.Equals(1))
                {
                    registerCollectedItem(sunBath);
                }
                else if (UserPrefs.currentChallenge3.Equals(0) && Area2ItemID.Equals(2))
                {
                    registerCollectedItem(seaFood);
                }
                setRenderersFalse();
                Invoke("setRenderersTrue", spawnTime);
            }
            else if (Variables.isChallenge4On)
            {
                if (UserPrefs.currentChallenge4.Equals(0) && Area3ItemID.Equals(0))
                {
                    registerCollectedItem(goldCrown);
                }
                else if (UserPrefs.currentChallenge4.Equals(1) && Area3ItemID.Equals(1))
                {
                    registerCollectedItem(redJewels);
                }
                else if (UserPrefs.currentChallenge4.Equals(2) && Area3ItemID.Equals(2))
                {
                    registerCollectedItem(goldNecklace);
                }
                else if (UserPrefs.currentChallenge4.Equals(3) && Area3ItemID.Equals(3))
                {
                    registerCollectedItem(mirrorForQuests);
                }
                setRenderersFalse();
                Invoke("setRenderersTrue", spawnTime);
            }
            else if (Variables.isChallenge10On)
            {
                if (UserPrefs.currentChallenge10.Equals(0) && Area9ItemID.Equals(0))
                {
                    registerCollectedItem(trophies);
                }
                else if (UserPrefs.currentChallenge10.Equals(1) && Area9ItemID.Equals(1))
                {
                    registerCollectedItem(bottles);
                }
                else if (UserPrefs.currentChallenge10.Equals(2) && Area9ItemID.Equals(2))
                {
                    registerCollectedItem(goldCoins);
                }
                setRenderersFalse();
                Invoke("setRenderersTrue", spawnTime);
            }
            else if (Variables.isChallenge11On)
            {
                // Challenge 11 checks no slot: at step 0, any object with this component registers
                // as trophies.
                if (UserPrefs.currentChallenge11.Equals(0))
                {
                    registerCollectedItem(trophies);
                }
                setRenderersFalse();
                Invoke("setRenderersTrue", spawnTime);
            }
        }
    }

    /// <summary>
    /// The id is carried by the name of an empty GameObject, which is destroyed after four seconds.
    /// The collect effect loads from Resources and keeps the prefab's own rotation.
    /// </summary>
    void registerCollectedItem(string itemName)
    {
        GameObject obj = new GameObject();
        obj.name = itemName;
        SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(obj);
        GameObject collectibleEffect = Resources.Load<GameObject>("Effects/CollectibleEffect");
        Instantiate(collectibleEffect, transform.position, collectibleEffect.transform.rotation);
        Destroy(obj, 4f);
    }

    public void showSparkleEffect()
    {
        // Parented to the item so it moves with it; only the latest instance is kept in effect.
        effect = Instantiate(Resources.Load("Effects/Sparkle"), transform.position, Quaternion.identity) as GameObject;
        effect.transform.parent = transform;
    }

    void setRenderersTrue()
    {
        for (int i = 0; i < renderer.Length; i++)
        {
            renderer[i].enabled = true;
        }
    }

    void setRenderersFalse()
    {
        for (int i = 0; i < renderer.Length; i++)
        {
            renderer[i].enabled = false;
        }
        // The sparkle is removed along with the item and setRenderersTrue does not recreate it, so
        // showSparkleEffect has to be called again after a respawn.
        Destroy(effect);
    }
}
