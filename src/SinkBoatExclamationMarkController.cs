using UnityEngine;

/// <summary>
/// First step of challenge 5: touching the marker registers "500" and removes the SinkingBoy
/// object.
/// </summary>
public class SinkBoatExclamationMarkController : MonoBehaviour {

	void OnTriggerEnter(Collider obj){
        if (obj.gameObject.tag.Equals("Player") && Variables.isChallenge5On && UserPrefs.currentChallenge5.Equals(0))
        {
            GameObject htmlObject = new GameObject();
            htmlObject.name = 500.ToString();
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(htmlObject);
            Destroy(htmlObject, 5f);
            Destroy(GameObject.FindGameObjectWithTag("SinkingBoy"));
        }
	}
}
