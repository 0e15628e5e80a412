/*
 * Moves the camera body between its starting local pose and a target pose when this object enters
 * or leaves a trigger tagged "Terrain" or "MermaidHome". Awake records the start pose. Each
 * trigger handler stores the offset from that start to the chosen target transform, stops any
 * running coroutine, then starts the forward or the reverse interpolation. Both coroutines read
 * and write lerpPercentage, so a reversal resumes from wherever the last move stopped. Only the x
 * rotation is animated; y and z are copied from the current angles every step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraCollisionController : MonoBehaviour {

	/// <summary>
	/// Start pose captured in Awake; every interpolation runs between this and start plus the
	/// stored offset.
	/// </summary>
	Vector3 cameraOriginalPosition;

	Vector3 cameraOriginalRotation;

	/// <summary>
	/// The transform that is actually moved; its local pose at Awake becomes the start pose.
	/// </summary>
	public Transform cameraBodyTransform;

	/// <summary>
	/// Target pose used for "Terrain" triggers.
	/// </summary>
	public Transform cameraBodyUpTranform;

	/// <summary>
	/// Target pose used for "MermaidHome" triggers.
	/// </summary>
	public Transform cameraBodyCloseUpTransform;

	Transform playerTransform;

	/// <summary>
	/// Percent of the full move per second; with a 0.02 s step each iteration adds 6, so a full
	/// move takes 17 steps.
	/// </summary>
	int cameraSwitchSpeed;

	float positionX;

	/// <summary>
	/// Offsets (target minus start) set by the trigger handlers and read by both coroutines each
	/// step.
	/// </summary>
	float positionChangeX;

	float positionY;

	float positionChangeY;

	float positionZ;

	float positionChangeZ;

	float rotationX;

	float rotationChangeX;

	/// <summary>
	/// Shared by both coroutines so a reverse switch starts from the current progress, not from an
	/// end; each switch stops the other first.
	/// </summary>
	float lerpPercentage;

	/// <summary>
	/// Must run before any trigger, since the offsets and the interpolation are measured from the
	/// pose stored here.
	/// </summary>
	void Awake() {
		cameraOriginalPosition = cameraBodyTransform.localPosition;
		cameraOriginalRotation = cameraBodyTransform.transform.localEulerAngles;
		cameraSwitchSpeed = 300;
		lerpPercentage = 0.0f;
	}

	IEnumerator OnCollisionCameraSwitch() {
		while (lerpPercentage < 100.0f) {

			// The value can overshoot, e.g. 96 + 6 = 102; Mathf.Lerp clamps t to 0..1, so the pose
			// lands exactly on the target.
			lerpPercentage += Time.deltaTime * cameraSwitchSpeed;

			// Percent is divided by 100 to get Lerp's 0..1 fraction, e.g. 48 gives halfway between
			// start and target.
			positionX = Mathf.Lerp (cameraOriginalPosition.x, cameraOriginalPosition.x + positionChangeX, lerpPercentage/100.0f);
			positionY = Mathf.Lerp (cameraOriginalPosition.y, cameraOriginalPosition.y + positionChangeY, lerpPercentage/100.0f);
			positionZ = Mathf.Lerp (cameraOriginalPosition.z, cameraOriginalPosition.z + positionChangeZ, lerpPercentage/100.0f);
			rotationX = Mathf.Lerp (cameraOriginalRotation.x, cameraOriginalRotation.x + rotationChangeX, lerpPercentage/100.0f);

			cameraBodyTransform.localPosition = new Vector3 (positionX, positionY, positionZ);
			cameraBodyTransform.localEulerAngles = new Vector3 (rotationX, cameraBodyTransform.localEulerAngles.y, cameraBodyTransform.localEulerAngles.z);

			// Resumes once per physics step rather than once per rendered frame.
			yield return new WaitForFixedUpdate();
		}
	}

	/// <summary>
	/// Mirror of the forward move: counts lerpPercentage down toward 0, and the clamped Lerp
	/// returns the start pose once it goes negative.
	/// </summary>
	IEnumerator OnNoCollisionCameraSwitch() {
		while (lerpPercentage > 0.0f) {
			
			lerpPercentage -= Time.deltaTime * cameraSwitchSpeed;
			
			positionX = Mathf.Lerp (cameraOriginalPosition.x, cameraOriginalPosition.x + positionChangeX, lerpPercentage/100.0f);
			positionY = Mathf.Lerp (cameraOriginalPosition.y, cameraOriginalPosition.y + positionChangeY, lerpPercentage/100.0f);
			positionZ = Mathf.Lerp (cameraOriginalPosition.z, cameraOriginalPosition.z + positionChangeZ, lerpPercentage/100.0f);
			rotationX = Mathf.Lerp (cameraOriginalRotation.x, cameraOriginalRotation.x + rotationChangeX, lerpPercentage/100.0f);
			
			cameraBodyTransform.localPosition = new Vector3 (positionX, positionY, positionZ);
			cameraBodyTransform.localEulerAngles = new Vector3 (rotationX, cameraBodyTransform.localEulerAngles.y, cameraBodyTransform.localEulerAngles.z);
			
			yield return new WaitForFixedUpdate();
		}
	}

	/// <summary>
	/// Chooses the target by the collider's tag; objects with other tags leave the camera
	/// untouched.
	/// </summary>
	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag ("Terrain")) {
			positionChangeX = cameraBodyUpTranform.localPosition.x - cameraOriginalPosition.x;
			positionChangeY = cameraBodyUpTranform.localPosition.y - cameraOriginalPosition.y;
			positionChangeZ = cameraBodyUpTranform.localPosition.z - cameraOriginalPosition.z;
			rotationChangeX = cameraBodyUpTranform.localEulerAngles.x - cameraOriginalRotation.x;
		
			// Stopping first keeps the two coroutines from writing the transform and
			// lerpPercentage at the same time.
			StopAllCoroutines ();
			StartCoroutine (OnCollisionCameraSwitch());
		}

		else if (obj.CompareTag ("MermaidHome")) {
			positionChangeX = cameraBodyCloseUpTransform.localPosition.x - cameraOriginalPosition.x;
			positionChangeY = cameraBodyCloseUpTransform.localPosition.y - cameraOriginalPosition.y;
			positionChangeZ = cameraBodyCloseUpTransform.localPosition.z - cameraOriginalPosition.z;
			rotationChangeX = cameraBodyCloseUpTransform.localEulerAngles.x - cameraOriginalRotation.x;
			
			StopAllCoroutines ();
			StartCoroutine (OnCollisionCameraSwitch());
		}
	}

	/// <summary>
	/// Offsets are recomputed on exit so the reverse path runs back along the same target line that
	/// this tag uses.
	/// </summary>
	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag ("Terrain")) {
			positionChangeX = cameraBodyUpTranform.localPosition.x - cameraOriginalPosition.x;
			positionChangeY = cameraBodyUpTranform.localPosition.y - cameraOriginalPosition.y;
			positionChangeZ = cameraBodyUpTranform.localPosition.z - cameraOriginalPosition.z;
			rotationChangeX = cameraBodyUpTranform.localEulerAngles.x - cameraOriginalRotation.x;

			StopAllCoroutines ();
			StartCoroutine (OnNoCollisionCameraSwitch());
		}

		else if (obj.CompareTag ("MermaidHome")) {
			positionChangeX = cameraBodyCloseUpTransform.localPosition.x - cameraOriginalPosition.x;
			positionChangeY = cameraBodyCloseUpTransform.localPosition.y - cameraOriginalPosition.y;
			positionChangeZ = cameraBodyCloseUpTransform.localPosition.z - cameraOriginalPosition.z;
			rotationChangeX = cameraBodyCloseUpTransform.localEulerAngles.x - cameraOriginalRotation.x;
			
			StopAllCoroutines ();
			StartCoroutine (OnNoCollisionCameraSwitch());
		}
	}
}
