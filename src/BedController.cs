/*
 * Marks the player as being in a bed's sleep area while inside its trigger. Entering stores the
 * pose of the bed's second child as the sleep position and rotation and shows the HUD trigger
 * button. Leaving resets these to zero and identity and hides the button.
 */
using UnityEngine;

public class BedController : MonoBehaviour 
{
	private EventHandler eventHandler;

	private void Start () 
	{
		eventHandler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
	}
	
	private void OnTriggerEnter(Collider obj) 
	{
		if (obj.CompareTag("Player")) 
		{
			Variables.isSleepArea = true;
			Variables.sleepPosition = this.transform.GetChild(1).position;
			Variables.sleepRotation = this.transform.GetChild(1).rotation;
			// The HUD handler is looked up again if Start found none.
			if (eventHandler == null) 
			{
				eventHandler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
			}
			eventHandler.ShowTriggerButton();
		}
	}

	private void OnTriggerExit(Collider obj) 
	{
		if (obj.CompareTag("Player")) 
		{
			Variables.isSleepArea = false;
			Variables.sleepPosition = Vector3.zero;
			Variables.sleepRotation = Quaternion.identity;
			if (eventHandler == null) 
			{
				eventHandler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
			}
			eventHandler.HideTriggerButton();
		}
	}
}
