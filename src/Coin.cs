/*
 * A pickup whose value comes from its name. While active, touching the player adds the value to
 * the saved coin total, counts the coin by tier, saves, spawns an effect and hides the coin.
 * showCoin and hideCoin switch isActive, the collider and two child renderers together.
 */
using UnityEngine;

public class Coin : Collectible {

	protected GameObject coinEffect;
	
	protected Transform coinTransform;

	protected bool isActive;

	/// <summary>
	/// Each coin sets itself up by the kind its name starts with (bronze 10, gold 25, platinum 50)
	/// and stays hidden until the spawn manager shows it.
	/// </summary>
	void Awake () {
		coinInitialize (name.StartsWith ("Platinum") ? 50 : name.StartsWith ("Gold") ? 25 : 10, transform);
		hideCoin ();
	}

	void OnTriggerEnter (Collider other) {
		// The isActive check stops a hidden coin from paying out a second time.
		if (isActive && other.CompareTag ("Player")) {
			UserPrefs.totalCoins += currencyValue;
			// The tier is taken from the value, so any value other than 50 or 25 is counted as
			// bronze.
			if (currencyValue == 50) {
				Variables.platinumCoinsCollected++;
			} else if (currencyValue == 25) {
				Variables.goldCoinsCollected++;
			} else {
				Variables.bronzeCoinsCollected++;
			}
			UserPrefs.Save ();
			showEffect ();
			hideCoin ();
		}
	}

	public void coinInitialize(int coinValue, Transform coinTra) {
		// Loads the effect prefab from Resources; showEffect instantiates it at the coin's
		// position.
		coinEffect = (GameObject)Resources.Load ("Effects/CoinEffect");
		initializeParameters(coinValue);
		coinTransform = coinTra;

		isActive = true;
	}

	public override void showEffect() {
		Instantiate (coinEffect, coinTransform.position, coinEffect.transform.rotation);
	}

	public void hideCoin() {
		isActive = false;
		collectibleCollider.enabled = false;
		// Expects children named "pCylinder1" and "pPlane1", each with a MeshRenderer.
		coinTransform.FindChild ("pCylinder1").GetComponent<MeshRenderer> ().enabled = false;
		coinTransform.FindChild ("pPlane1").GetComponent<MeshRenderer> ().enabled = false;
	}

	public void showCoin() {
		isActive = true;
		collectibleCollider.enabled = true;
		coinTransform.FindChild ("pCylinder1").GetComponent<MeshRenderer> ().enabled = true;
		coinTransform.FindChild ("pPlane1").GetComponent<MeshRenderer> ().enabled = true;
	}
}
