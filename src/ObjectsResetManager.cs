using UnityEngine;

/// <summary>
/// Holds scene objects that quests bring back; the quest dolphin starts inactive.
/// </summary>
public class ObjectsResetManager : MonoBehaviour {

	public GameObject questDolphin;

	public GameObject showQuestDolphin () {
		questDolphin.SetActive (true);
		return questDolphin;
	}
}
