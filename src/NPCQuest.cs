/*
 * Quest NPC that alternates between walking ahead and standing idle on a fixed interval, turning
 * as it resumes walking. giveChallenge and acceptChallenge are empty hooks for subclasses.
 */
using UnityEngine;

public class NPCQuest : NPC {

	private Vector3 rotationAngle;
	private float casualMoveSpeed;

	protected bool isMove;

	public void setParameters(float moveSpeed, float walkInterval)
	{
		casualMoveSpeed = moveSpeed;
		rotationAngle.Set (0,0.5f,0);

		// The first toggle comes after walkInterval seconds. Since isMove starts true, that toggle
		// stops the NPC, and the next one turns it and sets it walking.
		InvokeRepeating ("changeMoveStatus", walkInterval, walkInterval);
		isMove = true;


	}

	public override void navigate()
	{
		if (isMove) {
			if (!NPCAnim.currentAnimationEquals ("IsLocomotion")) {
				NPCAnim.locomotionAnimation ();
			}
			NPCTransform.Translate (0.0f, 0.0f, casualMoveSpeed * Time.deltaTime);
		} else if (!NPCAnim.currentAnimationEquals ("IsIdle")) {
			NPCAnim.idleAnimation ();
		}

	}

	public virtual void giveChallenge(int areaID)
	{
	}

	public virtual void acceptChallenge (string obj)
	{
	}

	//--Method to toggle the NPC's move status and turn it when it starts moving.--
	public void changeMoveStatus()
	{
		isMove = !isMove;
		// iTween RotateBy takes revolutions, so 0.5 on Y turns the NPC half around over one
		// second.
		if (isMove.Equals (true))
			iTween.RotateBy (NPCObject, rotationAngle, 1.0f);
	}
}
