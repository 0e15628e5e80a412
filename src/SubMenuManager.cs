using UnityEngine;

/// <summary>
/// Shows the background behind sub-menus.
/// </summary>
public class SubMenuManager : SingeltonBase<SubMenuManager> {

	/// <summary>
	/// Shows the CanvasGroup of the object tagged "SubMenuBackground", if the scene has one.
	/// </summary>
	public void EnableBackground () {
		GameObject background = GameObject.FindWithTag ("SubMenuBackground");
		if (background != null) {
			CanvasGroup cg = background.GetComponent<CanvasGroup> ();
			cg.alpha = 1;
			cg.interactable = true;
			cg.blocksRaycasts = true;
		}
	}
}
