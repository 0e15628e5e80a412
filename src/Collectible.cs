/*
 * Base for pickups; initializeParameters fetches the SphereCollider and sets the value, so it must
 * run before the collider or value is used.
 */
using UnityEngine;

public class Collectible : MonoBehaviour {

	protected SphereCollider collectibleCollider;
	
	protected int currencyValue;

	protected int rotationfactor;

	public virtual void showEffect() {}

	public void initializeParameters(int value) {
		collectibleCollider = GetComponent<SphereCollider> ();
		rotationfactor = 80;
		currencyValue = value;
	}

	/************** GETTERS AND SETTERS *****************/
	public SphereCollider accessCollider { get { return collectibleCollider;} }

}
