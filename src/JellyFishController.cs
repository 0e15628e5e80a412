using UnityEngine;

public class JellyFishController : NPCEnemy {
	
	void Awake () {
		initializeComponents ();
		float speed = 0.25f;
		float verticalSpeed = 0.02f;
		setParameters (speed, verticalSpeed); // added different parameters for vertical move
		// Attack attributes are set here, yet only contact with the player triggers an attack,
		// always of type 0.
		setAttackAttributes (3, 5f);
	}

	void Start () {
		getPlayer ();
	}

	/// <summary>
	/// Vertical movement runs in Update, not FixedUpdate, so it follows frame rate.
	/// </summary>
	void Update () {
		if (isActive) {
			verticalNavigation ();
		}
	}

	void OnCollisionEnter(Collision obj) {
		// Like the shark's bite, a sting comes at most once per attack interval.
		if (obj.gameObject.CompareTag ("Player") && Time.time > attackTimeStamp + attackDuration) {
			attackTimeStamp = Time.time;
			deliverAttack (0);
		}
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			isActive = true;
		}
	}

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			isActive = false;
		}
	}
}
