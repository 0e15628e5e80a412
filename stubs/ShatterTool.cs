// Stand-in for the outside ShatterTool package: Shatter breaks the object into smaller copies that
// do not break again, and removes the object.
using UnityEngine;

public class ShatterTool : MonoBehaviour {

	public int generation = 1;
	public int generationLimit = 2;
	public int pieces = 4;

	public bool IsLastGeneration { get { return generation >= generationLimit; } }

	public void Shatter (Vector3 point) {
		if (IsLastGeneration) {
			return;
		}
		for (int i = 0; i < pieces; i++) {
			Vector3 offset = new Vector3 (Random.Range (-0.5f, 0.5f), Random.Range (-0.5f, 0.5f), Random.Range (-0.5f, 0.5f));
			GameObject piece = (GameObject)Instantiate (gameObject, transform.position + offset, transform.rotation);
			piece.transform.localScale = transform.localScale * 0.5f;
			piece.GetComponent<ShatterTool> ().generation = generation + 1;
		}
		Destroy (gameObject);
	}
}
