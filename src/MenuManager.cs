using UnityEngine;

/// <summary>
/// Walks the menus in order: MainMenu, PlayerSelectionMenu, then the level "Mermaid_Sim2".
/// </summary>
public class MenuManager : SingeltonBase<MenuManager> {

	private string[] menus = { "uGUIMenus/MainMenu", "uGUIMenus/PlayerSelectionMenu" };
	private int menuIndex;
	private GameObject shownMenu;

	void Start () {
		StartMenu ();
	}

	/// <summary>
	/// Shows the menu at the current index.
	/// </summary>
	public void StartMenu () {
		shownMenu = (GameObject)Instantiate (Resources.Load (menus [menuIndex]));
	}

	public void SwitchNextMenu () {
		closeMenu ();
		menuIndex++;
		if (menuIndex >= menus.Length) {
			// The level reloads the saved state, so the chosen mermaid is saved first.
			UserPrefs.Save ();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE, GameManager.GameState.GAMEPLAY);
			Application.LoadLevel ("Mermaid_Sim2");
		} else {
			StartMenu ();
		}
	}

	public void SwitchPreviousMenu () {
		closeMenu ();
		if (menuIndex > 0) {
			menuIndex--;
		}
		StartMenu ();
	}

	// The store destroys the selection menu itself before it opens.
	private void closeMenu () {
		if (shownMenu != null) {
			Destroy (shownMenu);
		}
	}
}
