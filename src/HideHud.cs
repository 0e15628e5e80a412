using UnityEngine;

/// <summary>
/// hidehud is never called in this class. It deactivates the first object tagged "Hud".
/// </summary>
public class HideHud : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void hidehud () {
		GameObject.FindWithTag ("Hud").gameObject.SetActive (false);
	
	}
}
