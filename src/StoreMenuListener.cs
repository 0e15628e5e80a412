/*
 * Runs the store menu. Start fills the coin and gem labels. Each package button asks GameManager
 * to purchase its product, chosen by the button's name. The back button destroys the store and
 * returns to the state GameManager held before it. UpdateCoinsGems refreshes both labels after a
 * balance change, and Removeads turns ads off and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreMenuListener : MonoBehaviour {


	private GameObject coinsLabel;
	private GameObject gemsLabel;
	private GameObject PurchasePanel;
	
	public StoreMenuListener ()
	{
	}
	
	private void Start () { 
		coinsLabel = GameObject.FindWithTag ("lbl_CoinsStoreMenu");
		coinsLabel.GetComponent<Text> ().text = UserPrefs.totalCoins.ToString();

		gemsLabel = GameObject.FindWithTag ("lbl_GemsStoreMenu");
		gemsLabel.GetComponent<Text> ().text = UserPrefs.totalGems.ToString();


	}
	public void BtnOnClick () {
		if (this.name.Equals ("btn_Package1")) {

			SingeltonBase<GameManager>.Instance.PurchasePackage ("com.brilaro.mermaid.coins2000");
			
	
			
		} else if (this.name.Equals ("btn_Package2")) {

			SingeltonBase<GameManager>.Instance.PurchasePackage ("com.brilaro.mermaid.coins2500gems8");

		} else if (this.name.Equals ("btn_Package3")) {

			SingeltonBase<GameManager>.Instance.PurchasePackage ("com.brilaro.mermaid.coins6500");

		} 
		else if (this.name.Equals ("btn_Package4")) {

			SingeltonBase<GameManager>.Instance.PurchasePackage ("com.brilaro.mermaid.gems35");

		} else if (this.name.Equals ("btn_Package5")) {


			SingeltonBase<GameManager>.Instance.PurchasePackage ("com.brilaro.mermaid.coins7500gems45");

		} else if (this.name.Equals ("btn_Back")) {

			// The store is destroyed and unused assets released before the state is changed.
			Destroy (GameObject.FindWithTag ("StoreMenu"));
			Resources.UnloadUnusedAssets ();
		
			// For any earlier state except CRASHED or TIMEOVER, the menu is also restarted through
			// MenuManager. From those two states, only the game state is restored.
			if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.CRASHED && SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.TIMEOVER) {
			
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
				SingeltonBase<MenuManager>.Instance.StartMenu ();

			}
			else{
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
			}
		}





	}
	public void Removeads()
	{
		
		// Saves immediately after setting the flag.
		UserPrefs.isIgnoreAds=true;
		UserPrefs.Save ();
		


	}
	/// <summary>
	/// Both labels must have been found in Start, or this call throws.
	/// </summary>
	public void UpdateCoinsGems() {
		coinsLabel.GetComponent<Text> ().text = UserPrefs.totalCoins.ToString();
		gemsLabel.GetComponent<Text>().text = UserPrefs.totalGems.ToString();
	}

}
