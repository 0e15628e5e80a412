using UnityEngine;

public class Coin : Collectible {

	protected GameObject coinEffect;
	
	protected Transform coinTransform;

	protected bool isActive;

	/// <summary>
	/// Loads the effect prefab and sets the value; must precede showEffect, hideCoin and showCoin,
	/// which rely on these fields.
	/// </summary>
	public void coinInitialize(int coinValue, Transform coinTra) {
		coinEffect = (GameObject)Resources.Load ("Effects/CoinEffect");
		initializeParameters(coinValue);
		coinTransform = coinTra;

		isActive = true;
	}

	public override void showEffect() {
		// Uses the prefab's own rotation, not the coin's.
		Instantiate (coinEffect, coinTransform.position, coinEffect.transform.rotation);
	}

	/// <summary>
	/// Hides by turning off the collider and both meshes instead of deactivating the object, so the
	/// coin can be reused with showCoin; both child names must exist or FindChild returns null.
	/// </summary>
	public void hideCoin() {
		isActive = false;
		collectibleCollider.enabled = false;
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
