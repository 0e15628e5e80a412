/*
 * Places the main camera using two mounts found by name under the Player-tagged object.
 * SetFrontCamera turns SmoothFollow off and snaps the camera to the front mount. ResetCamera turns
 * SmoothFollow back on and snaps the camera to the original mount. SetWhaleCamera and
 * ResetWhaleCamera are coroutines that slide the original mount by +2 on y and -14 on z, and back.
 * Start must run before any of these are called.
 */
using UnityEngine;
using System.Collections;

public class CameraPositionController : MonoBehaviour {

    const string originalCameraPos = "EmptyBody";
    const string frontCameraPos = "FrontCameraPos";

    SmoothFollow smoothFollow;
    Transform player;
    Transform originalCamera;
    Transform mermaidFrontCamera;

    void Start() {
        smoothFollow = Camera.main.GetComponent<SmoothFollow>();
        player = GameObject.FindWithTag("Player").transform;

        // If no child matches a name the field stays null; if several match, the last one wins.
        for (int childIndex = 0; childIndex <  player.childCount; childIndex++) {
            if (player.GetChild(childIndex).name.Equals(originalCameraPos)) {
                originalCamera = player.GetChild(childIndex);
            } else if (player.GetChild(childIndex).name.Equals(frontCameraPos)) {
                mermaidFrontCamera = player.GetChild(childIndex);
            }
        }
    }

    public void SetFrontCamera() {
        // SmoothFollow is disabled first so it does not pull the camera back from the fixed pose
        // on the next update.
        smoothFollow.enabled = false;
        Camera.main.transform.position = mermaidFrontCamera.transform.position;
        Camera.main.transform.rotation = mermaidFrontCamera.transform.rotation;
    }

    public IEnumerator SetWhaleCamera() {
		float lerpPercentage = 0.0f;
		float changeYAxis = 2.0f;
		float changeZAxis = 14.0f;
		float cameraSwitchSpeed = 300;
		float positionY = 0.0f;
		float positionZ = 0.0f;
		// The start point is read at call time, so each call offsets from wherever the mount is
		// right now.
		Vector3 cameraOriginalPosition = originalCamera.localPosition;
		
		while (lerpPercentage < 100.0f) {
			lerpPercentage += Time.deltaTime * cameraSwitchSpeed;
			positionY = Mathf.Lerp (cameraOriginalPosition.y, cameraOriginalPosition.y + changeYAxis, lerpPercentage / 100.0f);
			// Z is subtracted while y is added; at t = 1 the mount sits 2 higher and 14 further
			// back along local z.
			positionZ = Mathf.Lerp (cameraOriginalPosition.z, cameraOriginalPosition.z - changeZAxis, lerpPercentage / 100.0f);
			
			originalCamera.localPosition = new Vector3 (originalCamera.localPosition.x, positionY, positionZ);
			yield return new WaitForFixedUpdate();
		}
	}

    public IEnumerator ResetWhaleCamera() {
		float lerpPercentage = 100.0f;
		float changeYAxis = 2.0f;
		float changeZAxis = 14.0f;
		float cameraSwitchSpeed = 300;
		float positionY = 0.0f;
		float positionZ = 0.0f;
		// Rebuilds the pre-move position from the moved one: local (0,5,-20) minus (0,2,-14) gives
		// (0,3,-6), and Lerp then runs from (5,-20) at t = 1 down to (3,-6) at t = 0.
		Vector3 cameraOriginalPosition= originalCamera.localPosition - new Vector3 (0.0f, changeYAxis, -changeZAxis);
		
		while (lerpPercentage > 0.0f) {
			lerpPercentage -= Time.deltaTime * cameraSwitchSpeed;
			positionY = Mathf.Lerp (cameraOriginalPosition.y, cameraOriginalPosition.y + changeYAxis, lerpPercentage / 100.0f);
			positionZ = Mathf.Lerp (cameraOriginalPosition.z, cameraOriginalPosition.z - changeZAxis, lerpPercentage / 100.0f);
			
			originalCamera.localPosition = new Vector3 (originalCamera.localPosition.x, positionY, positionZ);
			yield return new WaitForFixedUpdate();
		}
	}

    public void ResetCamera() {
        smoothFollow.enabled = true;
        Camera.main.transform.position = originalCamera.transform.position;
        Camera.main.transform.rotation = originalCamera.transform.rotation;
    }
}
