using UnityEngine;

/// <summary>
/// Instance returns the cached component, else the one in the scene, else a new one on a GameObject
/// named after the type.
/// </summary>
public class SingletonForScripts<T> : MonoBehaviour where T : MonoBehaviour {

	protected static T instance;

	public static T Instance {
		get {
			// Also true for a destroyed instance, as Unity's objects compare equal to null then.
			if (instance == null) {
				instance = FindObjectOfType<T> ();
				if (instance == null) {
					instance = new GameObject (typeof(T).Name).AddComponent<T> ();
				}
			}
			return instance;
		}
	}
}
