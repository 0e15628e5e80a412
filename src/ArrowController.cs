/*
 * Turns this object toward a target picked by EnableHintArrow, which chooses the object tagged Hud
 * that lies nearest the player. Start caches the player, and LateUpdate then re-aims every frame
 * once a target exists, so the arrow follows movement of both itself and the target.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArrowController : MonoBehaviour 
{
	private GameObject arrow;
	private GameObject currTarget;
	private GameObject player;
	private Rigidbody[] animals;
	private Dictionary<int, string> targets; 

	private void Start () 
	{
		arrow = this.gameObject;
		animals = FindObjectsOfType<Rigidbody>();
		player = GameObject.FindWithTag("Player");
		targets = new Dictionary<int, string> ();
		populateObjectiveDictionary ();
	}
	
	
	private void LateUpdate () 
	{
		// currTarget stays null until EnableHintArrow picks one, so until then the arrow is left
		// as it is.
		if(arrow != null && currTarget != null) {
		arrow.transform.LookAt(currTarget.transform.position);
		}
	}

	/// <summary>
	/// Logic to set the arrow current target as the nearest point.
	/// </summary>
	/// <param name="objectives">Objectives.</param>
	public void EnableHintArrow(List<int> objectives)
	{
		// Only objects closer than 1000 units can be chosen. If every one is farther, or none is
		// tagged Hud, currTarget keeps its previous value.
		float closestDistance = 1000f, tempDistance;

		GameObject[] gos = GameObject.FindGameObjectsWithTag("Hud");
		for (int i = 0; i < gos.Length; i++)
		{
			if (!player) 
			{
				player = GameObject.FindWithTag("Player");
			}
			tempDistance = Vector3.Distance(player.transform.position, gos[i].transform.position);
			// With distances of 30 and then 12, the first replaces the 1000 bound and the second
			// replaces the first, so the 12-unit object wins.
			if (tempDistance < closestDistance)
			{
				currTarget = gos[i];
				closestDistance = tempDistance;
			}
		}
	}

	public void UpdateArrowTarget()
	{

	}
	
	public void EnableHintArrow()
	{

	}

	private void populateObjectiveDictionary ()
	{
	}

	/// <summary>
	/// Maps the key to objective name.
	/// </summary>
	/// <returns>The objective name.</returns>
	/// <param name="key">Key.</param>
	private string getObjectiveName (int key) 
	{
		return targets [key];
	}
}
