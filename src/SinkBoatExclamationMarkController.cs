/*
 * Reports step 0 of challenge 5 when the player touches this marker: id 500 is registered through
 * a short-lived named GameObject, and the object tagged SinkingBoy is destroyed.
 */
using UnityEngine;

public class SinkBoatExclamationMarkController : MonoBehaviour {

	void OnTriggerEnter(Collider obj){
        if (obj.gameObject.tag.Equals("Player") && Variables.isChallenge5On && UserPrefs.currentChallenge5.Equals(0))
        {
            GameObject obtainItem = new GameObject();
            obtainItem.name = 500.ToString();
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(obtainItem);
            Destroy(obtainItem, 5f);
            Destroy(GameObject.FindGameObjectWithTag("SinkingBoy"));
        }
	}
}
