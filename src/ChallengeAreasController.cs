/*
 * Makes a challenge area bob and opens the quest pick panel when the player walks in. Awake maps
 * the object's name to an area ID. On entry, that ID is written to Variables.areaID before the
 * panel prefab is loaded, but only if no panel exists and no challenge is running. Leaving
 * schedules the panel's removal 2.5 seconds later, and coming back before then cancels it.
 */
using UnityEngine;

public class ChallengeAreasController : MonoBehaviour 
{
	private const string challengeArea1 = "ChallengeArea1";
	private const string challengeArea2 = "ChallengeArea2";
	private const string challengeArea3 = "ChallengeArea3";
	private const string challengeArea4 = "ChallengeArea4";
	private const string challengeArea5 = "ChallengeArea5";
	private const string challengeArea9 = "ChallengeArea9";

	private const string questPickPanel = "uGUIMenus/QuestPickPanel";

	private Transform challengeTransform;
	private float translationFactor;
	private float oscillationAmplitude;
	
	/// <summary>
	/// Names other than the six listed leave this at 0, the same as ChallengeArea1. ChallengeArea9
	/// maps to 9, not 5.
	/// </summary>
	private int areaID;
	
	private void Awake()
	{
		challengeTransform = transform;
		oscillationAmplitude = 0.001f;
		translationFactor = 2f;
		if(gameObject.name.Equals(challengeArea1))
		{
			areaID = 0;
		}
		else if(gameObject.name.Equals(challengeArea2))
		{
			areaID = 1;
		}
		else if(gameObject.name.Equals(challengeArea3))
		{
			areaID = 2;
		}
		else if(gameObject.name.Equals(challengeArea4))
		{
			areaID = 3;
		}
		else if(gameObject.name.Equals(challengeArea5))
		{
			areaID = 4;
		}
		else if(gameObject.name.Equals(challengeArea9))
		{
			areaID = 9;
		}
	}
	
	private void LateUpdate()
	{
		// Each frame moves the area along y by 0.001 × cos(2 × Time.time), so the steps change
		// sign about every 1.57 seconds and the area rises and falls back.
		challengeTransform.Translate(0, oscillationAmplitude*Mathf.Cos(Time.time*translationFactor), 0 );
	}
	
	private void OnTriggerEnter(Collider obj) 
	{
		// The player coming back keeps the panel that her exit was about to close.
		if (obj.CompareTag("Player"))
		{
			CancelInvoke ("DestroyPanel");
		}
		if (obj.CompareTag("Player") 
		    && GameObject.FindWithTag("QuestPickPanel") == null
		    && !Variables.isChallengeOn)
		{

			Variables.areaID = areaID;
			Instantiate(Resources.Load(questPickPanel));
		}
	}

	private void OnTriggerExit(Collider obj)
	{
		// The player leaving schedules this; the delay lets the menu stay briefly.
		if (obj.CompareTag("Player"))
		{
			Invoke ("DestroyPanel", 2.5f);
		}
	}

	private void DestroyPanel()
	{
		GameObject obj = GameObject.FindWithTag("QuestPickPanel");
		if (obj != null) 
		{
			Destroy(obj);
			// After the panel is removed, unused assets are unloaded, freeing what the loaded
			// prefab no longer needs.
			Resources.UnloadUnusedAssets();
		}
	}
}
