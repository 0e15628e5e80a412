/*
 * When the player enters this light's trigger, the light turns on and the cave seahorse glides
 * toward its target; leaving stops both. Other colliders entering during challenge 11 stage 0
 * register a GameObject named "5000" with the challenge manager.
 */
using UnityEngine;

public class SeaHorseCaveEscapeController : MonoBehaviour {
	public static bool isCAVEQUEST = false;
	void Start () {
		seahorse = GameObject.Find ("CaveBlueSeaHorse");
		pointlight = this.GetComponent<Light>();
		speed = 0.6f;
		target = GameObject.Find ("SeaHorseTarget").transform;
		pointlight.enabled = false;
		found = false;
	}
	private GameObject seahorse;
	private Light pointlight;
	private float speed;
	private Transform target;
	private float step;
	private bool found;
	
	void Update () {
		if(found){
			// Lerp by speed×deltaTime closes a fraction of the gap each frame: at 60 fps, step is
			// about 0.01, so it closes about 1% of the gap per frame.
			step = speed * Time.deltaTime;
			seahorse.transform.position = Vector3.Lerp(seahorse.transform.position, target.position, step);
		}	
	}
	void OnTriggerEnter (Collider col) {
		if(col.CompareTag("Player")){
			pointlight.enabled = true;
			found = true;
		}
		else{
			if (Variables.isChallenge11On 
				&& UserPrefs.currentChallenge11.Equals(0)) {
				GameObject obtainGold = new GameObject();
				obtainGold.name = "5000";
				ChallengeManagerInterface.Instance.registerForChallenge(obtainGold);
			}
		}
	} 
	void OnTriggerExit () {
		found = false;
		pointlight.enabled = false;
	}
}
