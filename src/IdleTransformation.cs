/*
 * Bobs the object up and down with iTween while the player's detection sphere is nearby. Awake
 * starts the cycle, and moveDown and moveUP each schedule the other with Invoke. Leaving the
 * sphere cancels the pending call, which stops the chain, and entering it again restarts the cycle
 * if none is pending.
 */
using UnityEngine;

public class IdleTransformation : MonoBehaviour {
    Transform objectTransform;
    float verticalDisplacement;
    float displacementTime;
    bool isActive;
	void Awake () {
        objectTransform = transform;
        verticalDisplacement = 5.0f;
        displacementTime = 5.0f;
        isActive = false;
        moveDown();
    }

    void moveDown() {
        // The target is measured from the current position each time, so each leg moves 5 units
        // from wherever the object is when the call runs.
        iTween.MoveTo(gameObject, new Vector3(objectTransform.position.x, objectTransform.position.y - verticalDisplacement, objectTransform.position.z), displacementTime);
        // The next leg is scheduled after 2.9 seconds, which is before this 5-second tween would
        // finish.
        Invoke("moveUP", 2.9f);
    }

    void moveUP() {
        iTween.MoveTo(gameObject, new Vector3(objectTransform.position.x, objectTransform.position.y + verticalDisplacement, objectTransform.position.z), displacementTime);
        Invoke("moveDown", 2.9f);
    }

    void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("PlayerDetectionSphere")) {
            // Starts the bob again once OnTriggerExit has stopped it; while it runs a move is pending.
            if (!IsInvoking("moveUP") && !IsInvoking("moveDown")) {
                moveDown();
            }
        }
    }

    void OnTriggerExit(Collider obj) {
        if (obj.CompareTag("PlayerDetectionSphere")) {
            // CancelInvoke with no argument drops every pending Invoke on this component. It does
            // not stop a tween that is already running.
            CancelInvoke();
        }
    }
}
