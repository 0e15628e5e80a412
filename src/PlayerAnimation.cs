/*
 * Drives the player's Unity Animator through named parameters. Each looping state method raises
 * its own bool and lowers the other state bools, so the controller sees one requested state.
 * Attack, spell and hit lower only the movement bools and then fire one-shot triggers. The two
 * query methods read parameter values back, not the Animator's actual current state, so other
 * components can check which state was last requested. Parameter names are plain strings and must
 * match the Animator controller exactly.
 */
using UnityEngine;

public class PlayerAnimation
{
	private Animator playerAnim;

	public PlayerAnimation(Animator animator)
	{
		this.playerAnim = animator;
	}

	/// <summary>
	/// Returns the bool parameter's value, so true means this state was requested even if the
	/// Animator is still blending into it.
	/// </summary>
	public bool CurrentAnimationEquals(string animationState) {
		return this.playerAnim.GetBool (animationState);
	}

	/// <summary>
	/// Reads a float parameter such as Speed, the value written by SetLocomotionSpeed.
	/// </summary>
	public float CurrentAnimationBlendEquals(string animationState) {
		return this.playerAnim.GetFloat(animationState);
	}

	/// <summary>
	/// Clears every other looping bool so that a transition keyed on IsIdle is the only one left
	/// true.
	/// </summary>
	public void IdleAnimation() {
		this.playerAnim.SetBool ("IsIdle", true);
		this.playerAnim.SetBool ("IsLocomotion", false);
		this.playerAnim.SetBool ("IsDownSwim", false);
		this.playerAnim.SetBool ("IsUpSwim", false);
		this.playerAnim.SetBool ("IsWave", false);
		this.playerAnim.SetBool ("IsSleep", false);
		this.playerAnim.SetBool ("IsSit", false);
	}

	public void LocomotionAnimation() {
		this.playerAnim.SetBool ("IsLocomotion", true);
		this.playerAnim.SetBool ("IsIdle", false);
		this.playerAnim.SetBool ("IsDownSwim", false);
		this.playerAnim.SetBool ("IsUpSwim", false);
		this.playerAnim.SetBool ("IsWave", false);
		this.playerAnim.SetBool ("IsSleep", false);
		this.playerAnim.SetBool ("IsSit", false);
	}

	/// <summary>
	/// Speed feeds the locomotion blend; PlayerSwimEffect compares it with 0.6 to start and stop
	/// the arm bubbles.
	/// </summary>
	public void SetLocomotionSpeed(float speed) {
		this.playerAnim.SetFloat ("Speed", speed);
	}

	public void UpAnimation() {
		this.playerAnim.SetBool ("IsIdle", false);
		this.playerAnim.SetBool ("IsLocomotion", false);
		this.playerAnim.SetBool ("IsDownSwim", false);
		this.playerAnim.SetBool ("IsUpSwim", true);
		this.playerAnim.SetBool ("IsWave", false);
		this.playerAnim.SetBool ("IsSleep", false);
		this.playerAnim.SetBool ("IsSit", false);
	}

	public void DownAnimation() {
		this.playerAnim.SetBool ("IsIdle", false);
		this.playerAnim.SetBool ("IsLocomotion", false);
		this.playerAnim.SetBool ("IsDownSwim", true);
		this.playerAnim.SetBool ("IsUpSwim", false);
		this.playerAnim.SetBool ("IsWave", false);
		this.playerAnim.SetBool ("IsSleep", false);
		this.playerAnim.SetBool ("IsSit", false);
	}

	/// <summary>
	/// A trigger resets itself once the Animator consumes it, so the attack plays once; Wave, Sleep
	/// and Sit are left as they were.
	/// </summary>
	public void AttackAnimation() {
		this.playerAnim.SetBool ("IsIdle", false);
		this.playerAnim.SetBool ("IsLocomotion", false);
		this.playerAnim.SetBool ("IsDownSwim", false);
		this.playerAnim.SetBool ("IsUpSwim", false);
		this.playerAnim.SetBool ("IsSpellCast", false);
		this.playerAnim.SetTrigger ("IsAttack");
	}

	public void SpellCastAnimation() {
		this.playerAnim.SetBool ("IsIdle", false);
		this.playerAnim.SetBool ("IsLocomotion", false);
		this.playerAnim.SetBool ("IsDownSwim", false);
		this.playerAnim.SetBool ("IsUpSwim", false);
		this.playerAnim.SetTrigger ("IsSpellCast");
	}

	public void HitAnimation() {
		this.playerAnim.SetBool ("IsIdle", false);
		this.playerAnim.SetBool ("IsLocomotion", false);
		this.playerAnim.SetBool ("IsDownSwim", false);
		this.playerAnim.SetBool ("IsUpSwim", false);			
		this.playerAnim.SetTrigger ("IsHit");
	}

	/// <summary>
	/// Unlike the other looping states, this leaves IsSleep and IsSit as they were.
	/// </summary>
	public void WaveAnimation() {
		this.playerAnim.SetBool ("IsIdle", false);
		this.playerAnim.SetBool ("IsLocomotion", false);
		this.playerAnim.SetBool ("IsDownSwim", false);
		this.playerAnim.SetBool ("IsUpSwim", false);
		this.playerAnim.SetBool ("IsWave", true);
	}

	public void SleepAnimation() {
		this.playerAnim.SetBool ("IsIdle", false);
		this.playerAnim.SetBool ("IsLocomotion", false);
		this.playerAnim.SetBool ("IsDownSwim", false);
		this.playerAnim.SetBool ("IsUpSwim", false);
		this.playerAnim.SetBool ("IsWave", false);
		this.playerAnim.SetBool ("IsSit", false);
		this.playerAnim.SetBool ("IsSleep", true);
	}

	public void SitAnimation() {
		this.playerAnim.SetBool ("IsIdle", false);
		this.playerAnim.SetBool ("IsLocomotion", false);
		this.playerAnim.SetBool ("IsDownSwim", false);
		this.playerAnim.SetBool ("IsUpSwim", false);
		this.playerAnim.SetBool ("IsWave", false);
		this.playerAnim.SetBool ("IsSleep", false);
		this.playerAnim.SetBool ("IsSit", true);
	}

	/// <summary>
	/// IsDeath is raised only here, and no method in this class lowers it again.
	/// </summary>
	public void DeathAnimation() {
		this.playerAnim.SetBool ("IsIdle", false);
		this.playerAnim.SetBool ("IsLocomotion", false);
		this.playerAnim.SetBool ("IsDownSwim", false);
		this.playerAnim.SetBool ("IsUpSwim", false);
		this.playerAnim.SetBool ("IsWave", false);
		this.playerAnim.SetBool ("IsSleep", false);
		this.playerAnim.SetBool ("IsSit", false);
		this.playerAnim.SetBool ("IsDeath", true);
	}

}
