/*
 * Swims a humpback whale around a loop of waypoints while the player's detection sphere overlaps
 * it, and lets the player ride one lap. Standing beside it marks the whale area and shows the HUD
 * trigger button. Pressing that button calls StartRide, which seats the player and speeds the
 * whale up. controlledNavigation calls StopRide when the lap returns to its starting index.
 */
using UnityEngine;

public class HumpbackWhaleRideController : NPCAlly {

	private EventHandler eventHandler;

	public Transform[] rideWaypoints;

	/// <summary>
	/// waypointIndex is the waypoint being headed for; lastRiddenIndex is the value that ends the
	/// current ride.
	/// </summary>
	private int waypointIndex;
	private int lastRiddenIndex;

	private float rideMoveSpeed;
	private float acceptableWaypointDistance;

	private GameObject exclamationIndicator;

	void Awake ()
	{
		initializeComponents ();
		setParameters (0.7f, 2.0f, 4.0f, 1.2f);
		useAnimator (true);

		isActive = false;
		waypointIndex = 0;
		rideMoveSpeed = 4.0f;
		acceptableWaypointDistance = 10.0f;
		// Child 1 is the seat the player is attached to, and child 2 is the marker shown while no
		// ride runs.
		exclamationIndicator = NPCTransform.GetChild (2).gameObject;
	}



	void Start ()
	{
		eventHandler = GameObject.FindWithTag ("Hud").GetComponent <EventHandler> ();
		getPlayer ();
	}

	void FixedUpdate () 
	{
		if (isActive) {
			controlledNavigation ();
		}
	}

	public void controlledNavigation()
	{
		// Reaching a waypoint only advances the index for that step. Example with 5 waypoints and
		// a ride started heading for 3: the index goes 4, 0, 1, 2, and arriving at 2 makes it 3
		// again, which ends the ride.
		if (Vector3.Distance (NPCTransform.position, rideWaypoints [waypointIndex].position) < acceptableWaypointDistance) {
			waypointIndex++;

			// A ride stops on returning to the index where it began.
			if (Variables.isWhaleRide && waypointIndex.Equals (lastRiddenIndex)) 
			{
				StopRide ();
			} 

			// Wraps after the final array entry: with 5 waypoints the path is 0 to 4.
			if (waypointIndex >= rideWaypoints.Length) {

				waypointIndex = 0;
			}
		} else {
			UtilityFunctions.lookAtTarget (NPCTransform, rideWaypoints [waypointIndex], turnSpeed);
			NPCRigidbody.MovePosition (NPCTransform.position + NPCTransform.forward * Time.deltaTime * rideMoveSpeed);

		}
	}

	public void StartRide ()
	{
		Variables.isWhaleRide = true;
		exclamationIndicator.SetActive (false);
		StartCoroutine (GameObject.FindWithTag ("Manager").GetComponent<CameraPositionController> ().SetWhaleCamera ());

		// When starting at 0, the end index is set to Length, which is checked before the wrap
		// resets the index to 0.
		if (waypointIndex.Equals (0)) {
			lastRiddenIndex = rideWaypoints.Length;
		} else {
			lastRiddenIndex = waypointIndex;
		}
		playerTransform.parent = NPCTransform.GetChild (1);
		// Clears the local offset so the player sits exactly on the seat.
		playerTransform.localPosition = Vector3.zero;
		playerTransform.localRotation = Quaternion.identity;
		rideMoveSpeed = 35.0f;
	}

	public void StopRide ()
	{
		Variables.isWhaleRide = false;
		exclamationIndicator.SetActive (true);
		StartCoroutine (GameObject.FindWithTag ("Manager").GetComponent<CameraPositionController> ().ResetWhaleCamera ());
		// The unparented player keeps its world position and rotation.
		playerTransform.parent = null;
		rideMoveSpeed = 4.0f;


	}

	private void OnTriggerEnter(Collider obj)
	{

		if (obj.CompareTag ("PlayerDetectionSphere")) {
			isActive = true;
			NPCAnim.turnOnAnimator ();
		}

		if (obj.CompareTag ("Player")) {
			Variables.isWhaleArea = true;
			eventHandler.ShowTriggerButton ();
		}
	}

	private void OnTriggerExit(Collider obj)
	{
		if (obj.CompareTag ("PlayerDetectionSphere")) {
			isActive = false;
			NPCAnim.turnOffAnimator ();
		}

		if (obj.CompareTag ("Player")) {
			Variables.isWhaleArea = false;
			eventHandler.HideTriggerButton ();
		}
	}
}
