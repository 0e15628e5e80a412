/*
 * Holds an enemy's kind, position and rotation, defaulting to the origin with no rotation.
 */
using UnityEngine;

public class EnemyBO {

	public enum Enemies {
		SHARK
	}

	public Enemies enemyName;
	public Vector3 enemyPosition;
	public Quaternion enemyRotation;

	public EnemyBO() {
		enemyPosition = Vector3.zero;
		enemyRotation = Quaternion.identity;
	}
}
