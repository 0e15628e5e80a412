using UnityEngine;

/// <summary>
/// A gem worth 1. It starts hidden until showGem; touched by the player it adds to the saved gems,
/// counts, plays its effect and hides.
/// </summary>
public class Gem : Collectible {

	private GameObject gemEffect;
	private bool isShown;

	void Awake () {
		initializeParameters (1);
		gemEffect = (GameObject)Resources.Load ("Effects/CollectibleEffect");
		setShown (false);
	}

	public void showGem () {
		setShown (true);
	}

	public override void showEffect () {
		Instantiate (gemEffect, transform.position, gemEffect.transform.rotation);
	}

	void OnTriggerEnter (Collider other) {
		if (isShown && other.CompareTag ("Player")) {
			UserPrefs.totalGems += currencyValue;
			Variables.gemsCollected++;
			UserPrefs.Save ();
			showEffect ();
			setShown (false);
		}
	}

	// Hides by turning off the collider and the renderers, so the gem can be shown again.
	private void setShown (bool shown) {
		isShown = shown;
		collectibleCollider.enabled = shown;
		foreach (Renderer part in GetComponentsInChildren<Renderer> ()) {
			part.enabled = shown;
		}
	}
}
