/*
 * Runs the spell refill popup. A buy click spends one gem and 250 coins for more charges of the
 * depleted spell. If the player cannot afford it, it starts a store package purchase instead.
 * Cancel only plays the click sound and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpellMenuController: MonoBehaviour {
	
	public Text spellName;

	public Text spellCurrencyCost;

	
	public SpellMenuController() {}
	
	
	private void Start()
	{

	}
	
	public void onBuyClick()
	{

		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);

		// Spell 0 gives three fire charges and spell 1 gives two thunder charges. Any other ID
		// does nothing beyond the click sound. For example, 3 gems and 300 coins become 2 gems and
		// 50 coins.
		if (Variables.depletedSpellID.Equals(0)) {

			if (UserPrefs.totalGems >= 1 && UserPrefs.totalCoins >= 250) {
				UserPrefs.totalGems--;
				UserPrefs.totalCoins -=250;
				UserPrefs.fireSpellCounter += 3;
				UserPrefs.Save ();

				// Refreshes the HUD counters with the new balance before the popup is destroyed.
				GameObject.FindWithTag ("Hud").GetComponent<EventHandler> ().UpdateLabels ();
				Close ();

			} else {
				SingeltonBase<GameManager>.Instance.PurchasePackage ("com.brilaro.mermaid.coins2500gems8");
			}


		
		} else if (Variables.depletedSpellID.Equals(1)) {

			if (UserPrefs.totalGems >= 1 && UserPrefs.totalCoins >= 250) {
				UserPrefs.totalGems--;
				UserPrefs.totalCoins -=250;
				UserPrefs.thunderSpellCounter += 2;
				UserPrefs.Save ();

				GameObject.FindWithTag ("Hud").GetComponent<EventHandler> ().UpdateLabels ();
				Close ();

			} else {
				// As with spell 0, falling short on either gems or coins sends the player to the
				// same package purchase, and the popup stays open.
				SingeltonBase<GameManager>.Instance.PurchasePackage ("com.brilaro.mermaid.coins2500gems8");
			}

		}
			
	}
	
	public void onCancelClick()
	{ 

		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		
		Close ();
	}

	private void Close() {

		// Releases unused assets, then destroys the whole popup object this script sits on.
		Resources.UnloadUnusedAssets ();
		Destroy (this.gameObject);
		
	}
}
