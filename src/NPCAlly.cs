/*
 * Adds friendly movement to NPC: a casual circling swim, following the player, and fleeing
 * straight ahead. Each runs once per physics step with its own speed in units per second.
 */
using UnityEngine;

public class NPCAlly : NPC {

	private float casualMoveSpeed;
	private float followMoveSpeed;
	private float escapeMoveSpeed;
	protected float turnSpeed;

	protected Vector3 turnAngle;

	private bool isAnimatorPresent;

	public void setParameters(float casualSpeed, float followSpeed, float escapeSpeed, float turnSpeed)
	{
		casualMoveSpeed = casualSpeed;
		followMoveSpeed = followSpeed;
		escapeMoveSpeed = escapeSpeed;
		this.turnSpeed = turnSpeed;

		// Resets the turn axis, so a subclass wanting another axis must set turnAngle after this
		// call.
		turnAngle.Set (0.0f, 30.0f, 0.0f);
	}

	public override void navigate()
	{
		// The animation is switched only after useAnimator(true).
		if (isAnimatorPresent && !NPCAnim.currentAnimationEquals ("IsLocomotion")) 
		{
			NPCAnim.locomotionAnimation ();
		}
		NPCRigidbody.MovePosition (NPCRigidbody.position + NPCTransform.forward * Time.deltaTime * casualMoveSpeed);
		// Because turnAngle is normalized, the NPC turns turnSpeed degrees per step; for example,
		// 0.1 at 50 steps per second is 5 degrees per second.
		NPCRigidbody.MoveRotation (NPCRigidbody.rotation * Quaternion.Euler (turnAngle.normalized * turnSpeed));
	}

	public void goAway()
	{
		if (!NPCAnim.currentAnimationEquals ("IsLocomotion")) 
		{
			NPCAnim.locomotionAnimation ();
		}
		// No turning happens here, so the NPC keeps its current heading.
		NPCRigidbody.MovePosition (NPCTransform.position + NPCTransform.forward * Time.deltaTime * escapeMoveSpeed);
	}

	public void followPlayer()
	{
		if (!NPCAnim.currentAnimationEquals ("IsLocomotion"))
		{
			NPCAnim.locomotionAnimation ();
		}
		UtilityFunctions.lookAtTarget (NPCTransform, playerTransform, turnSpeed);
		NPCRigidbody.MovePosition (NPCTransform.position + NPCTransform.forward * Time.deltaTime * followMoveSpeed);
	}

	public void useAnimator(bool toggle)
	{
		isAnimatorPresent = toggle;
	}
}
