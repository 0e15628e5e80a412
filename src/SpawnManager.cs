using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns a dead enemy again at its saved pose after respawnDelay seconds.
/// </summary>
public class SpawnManager : MonoBehaviour {

	public float respawnDelay = 10f;

	public void saveEnemyTransform (EnemyBO enemy) {
		if (enemy.enemyName == EnemyBO.Enemies.SHARK) {
			StartCoroutine (respawn ("Enemies/Shark", enemy.enemyPosition, enemy.enemyRotation));
		}
	}

	private IEnumerator respawn (string prefab, Vector3 position, Quaternion rotation) {
		yield return new WaitForSeconds (respawnDelay);
		Instantiate (Resources.Load (prefab), position, rotation);
	}
}
