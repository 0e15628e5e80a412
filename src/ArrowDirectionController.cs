using UnityEngine;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Points the hint arrow at the target of the current challenge.
/// </summary>
public class ArrowDirectionController : MonoBehaviour 
{
	/// <summary>
	/// The arrow gameobject
	/// </summary>
	private GameObject arrow;

	/// <summary>
	/// All the objects in the scene.
	/// </summary>
	private GameObject[] allObjects;

	/// <summary>
	/// The sorted dictionary contains all the valid targets dependent on the current challenge.
	/// E.g.: if the user is collecting 4 points in the challenge then the dictionary will contain all four points.
	/// The dictionary is sorted w.r.t the distance of the player, so that the first one is the point closest to the 
	/// player.
	/// </summary>
	private SortedDictionary<float, GameObject> targets;

	/// <summary>
	/// The current target.
	/// </summary>
	private GameObject currTarget;

	/// <summary>
	/// The arrow renderer. 
	/// Note: The parent transform of the arrow must be the direction script and the direct child
	/// must be the arrow itself. We can set renderer of the actual arrow and not the direction script which won't
	/// have any model attached. It also gives us flexibility of changing arrow.
	/// </summary>
	private MeshRenderer arrowRend;

	private GameObject player;

	private void Start() 
	{
		arrow = GameObject.FindWithTag("AlignedArrow");
		if (arrow != null) 
		{
			// Expects the visible arrow mesh on the first child of the tagged object.
			arrowRend = arrow.transform.GetChild(0).gameObject.GetComponent<MeshRenderer> ();
			arrowRend.enabled = false;
		}
		targets = new SortedDictionary<float, GameObject>();
		allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		player = GameObject.FindWithTag("Player");
	}
	
	
	private void LateUpdate() 
	{
		// if pointing an arrow at a target
		if(arrow != null && arrowRend.enabled && currTarget != null) 
		{
			// set the arrow to the desired target.
			arrow.transform.LookAt(currTarget.transform.position);
		}
	}

	/// <summary>
	/// Logic to set the arrow current target as the nearest point.
	/// </summary>
	public void EnableHintArrow()
	{	
		// Re-fetches the arrow if Start ran before it existed; there is no null check here, so the
		// tag must then resolve.
		if (arrow == null) 
		{
			arrow = GameObject.FindWithTag("AlignedArrow");
			arrowRend = arrow.transform.GetChild(0).gameObject.GetComponent<MeshRenderer> ();
		}
		if (player == null) 
		{
			player = GameObject.FindWithTag("Player");
		}
		Variables.hintActive = true;
		// find all the objects in the scene, this is done each time so that if the objects in the scene
		// are added or removed the arrow adapts to those changes
		allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];

		// Add valid objects for the arrow in the sorted dictionary.
		if (isFetchingQuest()) 
		{
			// Rebuilt on every call so distances reflect the player's current position.
			targets.Clear();
			foreach (GameObject go in allObjects)
			{
				// check valid objects
				if (go != null && go.name.Equals(Constants.ARROW_TARGETS[Variables.areaID][Variables.selectedChallengeID]))
				{
					// add target to the dictionary w.r.t the distance of the player.
					targets.Add(Vector3.Distance(player.transform.position, go.transform.position), go);
				}
			}
			// if some valid objects found
			if (targets.Count > 0) 
			{
				// get the target closest to player
				currTarget = targets.First ().Value;
			}
		} 
		else 
		{
			foreach (GameObject go in allObjects)
			{
				// check valid objects
				if (go != null)
				{
					// Also matches the "(Clone)" suffix Unity adds to instantiated copies of a
					// prefab.
					string name = Constants.ARROW_TARGETS[Variables.areaID][Variables.selectedChallengeID];
					string cloneName = name + "(Clone)";
					
					// use the first object matching the target name.
					if (go.name.Equals(name) || go.name.Equals(cloneName))
					{
						currTarget = go;
						break;
					}
				}
			}
		}

		// If no object matched, currTarget keeps its previous value; if it was never set there is
		// no sparkle to show.
		if (currTarget != null && currTarget.GetComponent<GoAndGetItemsController> () != null) 
		{
			currTarget.GetComponent<GoAndGetItemsController> ().showSparkleEffect ();
		} 
		else if(currTarget != null && currTarget.GetComponent<AskItemController> () != null) 
		{
			currTarget.GetComponent<AskItemController> ().showSparkleEffect ();
		}
		arrowRend.enabled = true;
	}

	public void HideArrow()
	{
		if (arrow == null) 
		{
			arrow = GameObject.FindWithTag("AlignedArrow");
			arrowRend = arrow.transform.GetChild(0).gameObject.GetComponent<MeshRenderer> ();
		}	
		Variables.hintActive = false;
		// Fetched again here even when already set, so the renderer always follows the arrow's
		// current first child.
		arrowRend = arrow.transform.GetChild(0).gameObject.GetComponent<MeshRenderer> ();
		arrowRend.enabled = false;
	}

	/// <summary>
	/// Updates the arrow target for the current challenge. Here we are updating the target
	/// manually.
	/// </summary>
	public void UpdateArrowTarget()
	{
		// Challenge 4.1
		if (Variables.areaID == 4 && Variables.selectedChallengeID == 0) 
		{
			currTarget = GameObject.FindGameObjectWithTag("SinkBoatExclamationMark");
		// Challenge 5.1 - 5.4
		} 
		else if (Variables.areaID == 5 && Variables.selectedChallengeID >= 0 && Variables.selectedChallengeID <= 3) 
		{
			currTarget = GameObject.FindGameObjectWithTag("Dolphin");
		// Challenge 6.1 - 6.3
		} 
		else if (Variables.areaID == 6 && Variables.selectedChallengeID >= 0 && Variables.selectedChallengeID <= 2) 
		{
			currTarget = GameObject.FindGameObjectWithTag("Octopus");
		// Challenge 7.1 - 7.3
		} 
		else if (Variables.areaID == 7 && Variables.selectedChallengeID >= 0 && Variables.selectedChallengeID <= 2) 
		{
			currTarget = GameObject.FindGameObjectWithTag("Turtle");
		// Challenge 8.1 - 8.2
		} 
		else if (Variables.areaID == 8 && Variables.selectedChallengeID >= 0 && Variables.selectedChallengeID <= 1) 
		{
			currTarget = GameObject.FindGameObjectWithTag("RedSeaDragon");
		}
	}

	/// <summary>
	/// Determines whether this instance is fetching quest according the challenge. Used to set appropriate target names for the
	/// arrow direction.
	/// </summary>
	/// <returns><c>true</c> if this instance is fetching quest; otherwise, <c>false</c>.</returns>
	private bool isFetchingQuest()
	{
		// Fetching quests are areas 0 to 3 with challenges 0 to 4, plus area 5 challenge 4; these
		// use distance sorted targets.
		if ((Variables.areaID >= 0 && Variables.areaID <= 3 && 
		    Variables.selectedChallengeID >= 0 && Variables.selectedChallengeID <= 4) 
		    || ( Variables.areaID == 5 && Variables.selectedChallengeID == 4))
		{
			return true;
		}
		return false;
	}

}
