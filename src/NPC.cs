/*
 * Base component for NPCs. It caches its own GameObject, Transform, Rigidbody and an NPCAnimation
 * wrapper, optionally the player, and an isActive flag that subclasses read each physics step.
 */
using UnityEngine;

public class NPC : MonoBehaviour {

	protected GameObject NPCObject;
	protected Transform NPCTransform;
	protected Rigidbody NPCRigidbody;
	protected NPCAnimation NPCAnim;

	protected GameObject playerObject;
	protected Transform playerTransform;

	protected bool isActive;

	public virtual void navigate()
	{
	}

	/// <summary>
	/// Must run first, in Awake, because movement and animation helpers use these fields; it also
	/// clears isActive.
	/// </summary>
	public void initializeComponents()
	{
		NPCObject = gameObject;
		NPCTransform = transform;
		NPCRigidbody = GetComponent<Rigidbody> ();
		NPCAnim = new NPCAnimation (GetComponent<Animator> ());

		isActive = false;
	}

	/// <summary>
	/// Needs an object tagged Player; following and riding need this to have run.
	/// </summary>
	public void getPlayer()
	{
		playerObject = GameObject.FindWithTag ("Player");
		playerTransform = playerObject.transform;
	}

	public NPCAnimation getNPCAnimation()
	{
		return NPCAnim;
	}

	public void setActiveStatus(bool toggle)
	{
		isActive = toggle;
	}
}
