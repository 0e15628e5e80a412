using UnityEngine;

/// <summary>
/// A singleton that outlives scene loads. The newest instance wins, so a manager placed in a
/// reloaded scene replaces the one kept from before. Subclasses needing Awake must override it and
/// call base.Awake().
/// </summary>
public class SingeltonBase<T> : SingletonForScripts<T> where T : MonoBehaviour {

	protected virtual void Awake () {
		if (instance != null && instance != this) {
			Destroy (instance.gameObject);
		}
		instance = this as T;
		DontDestroyOnLoad (gameObject);
	}
}
