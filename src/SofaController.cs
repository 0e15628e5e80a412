/*
 * Marks a sitting spot. While the player is inside, shared Variables hold the pose of this
 * object's second child and the HUD trigger button is shown; leaving resets the pose to zero and
 * identity and hides the button.
 */
using UnityEngine;

public class SofaController : MonoBehaviour
{

    EventHandler eventHandler;


    void Start() {
        // The object tagged Hud must exist by Start, since its handler is looked up only once.
        eventHandler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
    }


    void OnTriggerEnter(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.isSitArea = true;
			Variables.sitPosition = transform.GetChild(1).position;
			Variables.sitRotation = transform.GetChild(1).rotation;
            eventHandler.ShowTriggerButton();
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.isSitArea = false;
			Variables.sitPosition = Vector3.zero;
			Variables.sitRotation = Quaternion.identity;
            eventHandler.HideTriggerButton();
        }
    }
}
