/*
 * Drives a shark enemy by distance once the player's detection sphere activates it. Under 4 units
 * it attacks after each cooldown, under 30 it chases, under 60 it patrols and hides the health
 * bar, and farther away it idles. Hits lower its health and update the shared bar; the killing hit
 * plays the death animation and hands the spawn record built in Awake to SpawnManager.
 */
using UnityEngine;

public class SharkController : NPCEnemy {

	private EnemyBO shark;

	void Awake () {
		initializeComponents ();	
		setParameters (2f, 5f);
		setAttackAttributes (3, 4.0f);
		setComponents (10);
		isActive = false;

		shark = new EnemyBO ();
		shark.enemyName = EnemyBO.Enemies.SHARK;
		// Captured at wake, so the record holds the spawn pose, not where the shark dies.
		shark.enemyPosition = NPCTransform.position;
		shark.enemyRotation = NPCTransform.rotation;
	}

	void Start () {
		getPlayer ();
	}

	void FixedUpdate() {
		if (isActive && !npcHealth.getDeathStatus()) {
			// Attack
			if (Vector3.Distance (playerTransform.position, NPCTransform.position) < 4f) {
				if (Time.time > attackTimeStamp + attackDuration) {
					attackTimeStamp = Time.time;
					// Integer Random.Range excludes the max, so the attack index is 0, 1 or 2.
					deliverAttack(Random.Range(0,3));
				}
			} 
			// Chase 
			else if (Vector3.Distance (playerTransform.position, NPCTransform.position) < 30f){
				chasePlayer ();
			} else if (Vector3.Distance (playerTransform.position, NPCTransform.position) < 60f){
				navigate ();
				if (Variables.isEnemyHealthBarShowing) {
					eventHandler.hideEnemyHealthBar ();
				}
			}
		}
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			if (!npcHealth.getDeathStatus()) {
				SingeltonBase<SoundManager>.Instance.playAnimalSound (1);
			}
			isActive = true;
			NPCAnim.turnOnAnimator ();
		}
	}

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			isActive = false;
			NPCAnim.turnOffAnimator ();
		}
	}

	public override void getHit(int damage) {
		if (!npcHealth.getDeathStatus ()) {
			npcHealth.reduceHealth (damage);

			eventHandler.showEnemyHealthBar ();
			eventHandler.setEnemyHealth (npcHealth.getCurrentHealth (), npcHealth.getTotalHealth ());

			if (npcHealth.getDeathStatus()) {
				eventHandler.hideEnemyHealthBar ();
				NPCAnim.deathAnimation ();
				GameObject.FindWithTag ("Manager").GetComponent<SpawnManager> ().saveEnemyTransform(shark);
			}
		}
	}
}
