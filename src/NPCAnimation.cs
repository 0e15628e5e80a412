/*
 * Wraps an Animator through the bool parameters IsIdle, IsLocomotion, IsMove, IsDeath and IsAttack
 * and the float Speed. Each state method sets its own flag and clears some others, and the
 * controller decides what plays.
 */
using UnityEngine;

public class NPCAnimation {

	private Animator NPCAnim;

	public NPCAnimation(Animator animator)
	{
		NPCAnim = animator;
	}

	/// <summary>
	/// The controllers switch this on and off as the player's detection sphere enters and leaves.
	/// </summary>
	public void turnOnAnimator()
	{
		NPCAnim.enabled = true;
	}

	public void turnOffAnimator()
	{
		NPCAnim.enabled = false;
	}

	public bool currentAnimationEquals(string animationState)
	{
		// Reads the parameter rather than the playing state, so it is true right after
		// locomotionAnimation, before any transition finishes.
		return NPCAnim.GetBool (animationState);
	}

	public float currentAnimationBlendEquals(string animationState)
	{
		return NPCAnim.GetFloat (animationState);
	}

	public void idleAnimation()
	{
		NPCAnim.SetBool ("IsIdle", true);
		NPCAnim.SetBool ("IsLocomotion", false);
		NPCAnim.SetBool ("IsAttack", false);
	}

	public void locomotionAnimation()
	{
		NPCAnim.SetBool ("IsIdle", false);
		NPCAnim.SetBool ("IsLocomotion", true);
		NPCAnim.SetBool ("IsAttack", false);
	}

	public void moveAnimation()
	{
		NPCAnim.SetBool ("IsIdle", false);
		NPCAnim.SetBool ("IsMove", true);
		NPCAnim.SetBool ("IsAttack", false);
	}

	public void setLocomotionSpeed(float speed)
	{
		NPCAnim.SetFloat ("Speed", speed);
	}

	public void attackAnimation()
	{
		NPCAnim.SetTrigger ("IsAttack");
	}

	public void deathAnimation()
	{
		NPCAnim.SetBool ("IsIdle", false);
		NPCAnim.SetBool ("IsLocomotion", false);
		NPCAnim.SetBool ("IsAttack", false);
		NPCAnim.SetBool ("IsDeath", true);
	}

	private bool isAnimationAvailable(string layerName, string animationName)
	{
		// Looks up the state by name hash on the named layer.
		return NPCAnim.HasState (NPCAnim.GetLayerIndex (layerName), Animator.StringToHash (animationName));
	}
}
