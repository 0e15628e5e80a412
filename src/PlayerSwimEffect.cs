/*
 * Plays arm bubble particles during fast swimming. startSwimStroke starts them when Speed is above
 * 0.6, and LateUpdate stops them as soon as locomotion ends or Speed drops below 0.6.
 */
using UnityEngine;

public class PlayerSwimEffect : MonoBehaviour {
	public ParticleSystem rightArmSwimBubbles;
	public ParticleSystem leftArmSwimBubbles;
	private PlayerAnimation playerAnimation;

	void Awake ()
	{
		this.playerAnimation = new PlayerAnimation (base.GetComponent<Animator> ());
		this.rightArmSwimBubbles.Stop ();
		this.leftArmSwimBubbles.Stop ();
	}

	void LateUpdate() {
		if (!this.playerAnimation.CurrentAnimationEquals ("IsLocomotion") || this.playerAnimation.CurrentAnimationBlendEquals ("Speed") < 0.6f) {
			this.endSwimStroke ();
		}
	}

	public void startSwimStroke() {
		// At exactly 0.6 the bubbles are neither started here nor stopped by LateUpdate.
		if (this.playerAnimation.CurrentAnimationBlendEquals ("Speed") > 0.6f) {
			this.rightArmSwimBubbles.Play ();
			this.leftArmSwimBubbles.Play ();
		} 
	}

	public void endSwimStroke() {
		this.rightArmSwimBubbles.Stop ();
		this.leftArmSwimBubbles.Stop ();
	}

}
