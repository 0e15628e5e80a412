using UnityEngine;

/// <summary>
/// Moves its object by velocity (world units per second) while enabled.
/// </summary>
public class TranslateObject : MonoBehaviour {

	public Vector3 velocity = new Vector3 (0, -1, 0);

	void Update () {
		transform.position = transform.position + velocity * Time.deltaTime;
	}
}
