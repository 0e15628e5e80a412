/*
 * Uses the tail's sphere collider as a hit box that deals one point of damage to a solid Enemy
 * collider and then switches itself off.
 */
using UnityEngine;

public class PlayerAttackController : MonoBehaviour {

	public SphereCollider mermaidTailCollider;
	public TrailRenderer attackTrail;

	void Awake () {
		this.disableAttackCollision ();
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.isTrigger == false && obj.CompareTag ("Enemy")) {
			// Disabling before the hit means a swing lands at most once until
			// enableAttackCollision runs again.
			this.disableAttackCollision ();
			obj.GetComponent<NPCEnemy> ().getHit (1);
		}
	}

	public void enableAttackCollision() {
		this.mermaidTailCollider.enabled = true;
	}

	public void disableAttackCollision() {
		this.mermaidTailCollider.enabled = false;
	}

	public void enableTrailRenderer() {
		this.attackTrail.enabled = true;
	}

	public void disableTrailRenderer() {
		this.attackTrail.enabled = false;
	}

}
