using UnityEngine;

/// <summary>
/// Scores broken objects.
/// </summary>
public class ScoreManager {

	public const int breakScore = 10;

	public static void AddScore (GameObject broken) {
		UserPrefs.totalScore += breakScore;
	}
}
