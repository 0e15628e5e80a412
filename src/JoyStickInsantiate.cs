/*
 * Spawns the "Single Joystick" prefab where the first touch begins and destroys one object tagged
 * "Single Joystick" when that touch ends. Only touch 0 is checked each frame.
 */
using UnityEngine;

public class JoyStickInsantiate : MonoBehaviour {

	void Update () {
		if(Input.touchCount>0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				// The touch's screen x and y are passed unchanged as the spawn position, with z
				// set to 0.
				Instantiate(Resources.Load("Single Joystick"),new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0),Quaternion.identity);
			}
		}
		if(Input.touchCount>0){
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				GameObject joystick = GameObject.FindWithTag("Single Joystick");
				 
				if(joystick != null){
					Destroy(joystick.gameObject);
				}
			}
		}
	}
}
