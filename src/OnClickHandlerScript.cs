/*
 * Forwards each UI click, with the clicked object, to a SubMenusListener.
 */
using UnityEngine;

public class OnClickHandlerScript : MonoBehaviour {

	private SubMenusListener sml = new SubMenusListener();

	public void OnClick(GameObject obj){
		sml.myOnClick (obj);
	}
}
