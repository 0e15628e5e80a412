/*
 * Handles the player touching a challenge item. The challenge flag that is on and the saved step
 * decide which item this pickup counts as; the first time, its picked flag is set and a
 * collectible effect spawns at the item. It then hides every child renderer and the sparkle, shows
 * the renderers again after spawnTime seconds, and asks the hint arrow controller to retarget. The
 * sparkle comes from showSparkleEffect, which the arrow controller calls when it aims at this
 * item.
 */
using UnityEngine;

public class AskItemController : MonoBehaviour 
{
	/// <summary>
	/// Found through the AlignedArrow tag in Start; it is used after every player contact to re-aim
	/// the hint arrow.
	/// </summary>
	private ArrowDirectionController challangeArrow;
	
	/// <summary>
	/// Holds every Renderer on this object and its children, collected once in Start, so renderers
	/// added later are not toggled.
	/// </summary>
	private Renderer[] renderer;

	/// <summary>
	/// Holds only the latest sparkle. A second showSparkleEffect call replaces the reference, so
	/// setRenderersFalse destroys just that one.
	/// </summary>
	private GameObject effect;

	/// <summary>
	/// Seconds the item stays hidden after a pickup before setRenderersTrue shows it again.
	/// </summary>
	private float spawnTime = 10f;

	private void Start () 
	{
		// The arrow controller sits on the AlignedArrow object; its first child is the arrow mesh.
		challangeArrow = GameObject.FindWithTag("AlignedArrow").GetComponent<ArrowDirectionController> ();

		renderer = transform.GetComponentsInChildren<Renderer>();
	}

	private void OnTriggerEnter(Collider obj) 
	{
		if (obj.CompareTag("Player")) 
		{
			// The challenge flags are tested in the order 6, 5, 7, 8, 9, so if more than one is
			// on, only the first branch runs.
			if (Variables.isChallenge6On) 
			{
				// The saved step picks which item this is. Each picked flag is set only once, so
				// touching the item again gives no second effect.
				if(UserPrefs.currentChallenge6.Equals(0))
				{
					if(!Variables.isDolphinFoodPicked)
					{
						Variables.isDolphinFoodPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);					
					}
				}
				else if(UserPrefs.currentChallenge6.Equals(1))
				{
					if(!Variables.isHerbJuicePicked)
					{
						Variables.isHerbJuicePicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				else if(UserPrefs.currentChallenge6.Equals(2))
				{
					if(!Variables.isGoldenKeyPicked)
					{
						Variables.isGoldenKeyPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				// The item is hidden even when the step matched no branch or its flag was already
				// set.
				setRenderersFalse();
				// Invoke calls the method by name, so renaming setRenderersTrue stops the item
				// from reappearing, with no compile error.
				Invoke ("setRenderersTrue", spawnTime);
			}
			else if(Variables.isChallenge5On)
			{
				if(UserPrefs.currentChallenge5.Equals(0))
				{
					// Step 0 of challenge 5 sets its flag without spawning the collectible effect,
					// unlike every other step.
					if(!Variables.isBoySaved)
					{
						Variables.isBoySaved = true;
					}
				}
				else if(UserPrefs.currentChallenge5.Equals(1))
				{
					if(!Variables.isDiamondPicked)
					{
						Variables.isDiamondPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				else if(UserPrefs.currentChallenge5.Equals(2))
				{
					if(!Variables.isRubyPicked)
					{
						Variables.isRubyPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				else if(UserPrefs.currentChallenge5.Equals(3))
				{
					if(!Variables.isGoldenFishPicked)
					{
						Variables.isGoldenFishPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				else if(UserPrefs.currentChallenge5.Equals(4))
				{
					if(!Variables.isTreasurePicked)
					{
						Variables.isTreasurePicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				setRenderersFalse();
				Invoke ("setRenderersTrue", spawnTime);
			}
			else if(Variables.isChallenge7On)
			{
				if(UserPrefs.currentChallenge7.Equals(0))
				{
					if(!Variables.isFruitsPicked)
					{
						Variables.isFruitsPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				else if(UserPrefs.currentChallenge7.Equals(1))
				{
					if(!Variables.isRoastedCrabPicked)
					{
						Variables.isRoastedCrabPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				else if(UserPrefs.currentChallenge7.Equals(2))
				{
					if(!Variables.isOctopusFoodPicked)
					{
						Variables.isOctopusFoodPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				setRenderersFalse();
				Invoke ("setRenderersTrue", spawnTime);
			}
			else if(Variables.isChallenge8On)
			{
				if(UserPrefs.currentChallenge8.Equals(0))
				{
					if(!Variables.isProteinPicked)
					{
						Variables.isProteinPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				else if(UserPrefs.currentChallenge8.Equals(1))
				{
					if(!Variables.isGoldBiscuitPicked)
					{
						Variables.isGoldBiscuitPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				else if(UserPrefs.currentChallenge8.Equals(2))
				{
					if(!Variables.isTurtleMedicinePicked)
					{
						Variables.isTurtleMedicinePicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				setRenderersFalse();
				Invoke ("setRenderersTrue", spawnTime);
			}
			else if(Variables.isChallenge9On)
			{
				if(UserPrefs.currentChallenge9.Equals(0))
				{
					if(!Variables.isMagicBookPicked)
					{
						Variables.isMagicBookPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				else if(UserPrefs.currentChallenge9.Equals(1))
				{
					if(!Variables.isScripturesPicked)
					{
						Variables.isScripturesPicked = true;
						GameObject prefab = (GameObject)Resources.Load("Effects/CollectibleEffect");
						Instantiate(prefab, this.transform.position, prefab.transform.rotation);
					}
				}
				setRenderersFalse();
				Invoke ("setRenderersTrue", spawnTime);
			}
			// This runs on every player contact, even when no challenge flag is on.
			// UpdateArrowTarget re-aims from areaID and selectedChallengeID; for example, area 5
			// with challenge 0 to 3 points at the Dolphin-tagged object.
			challangeArrow.UpdateArrowTarget(); 
		}
	}

	public void showSparkleEffect()
	{
		// The sparkle is spawned unrotated at the item and parented to it, so it moves with the
		// item and can be destroyed through the effect field.
		effect = (GameObject) Instantiate(Resources.Load("Effects/Sparkle"), this.transform.position, Quaternion.identity);
		effect.transform.parent = this.transform;
	}

	private void setRenderersTrue()
	{
		for(int i=0; i < renderer.Length; i++)
		{
			renderer[i].enabled = true;
		}
	}
		
	private void setRenderersFalse()
	{
		for(int i=0; i < renderer.Length; i++)
		{
			renderer[i].enabled = false;
		}
		// The sparkle is destroyed on pickup and is not recreated when setRenderersTrue runs.
		Destroy (effect);
	}

}
