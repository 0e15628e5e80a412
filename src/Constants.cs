/// <summary>
/// Fixed game tables. The challenge tables are indexed [area 0..10][challenge index], one value per
/// objective of that area's list in ChallengeManager.loadChallenge.
/// </summary>
public class Constants {

	// One instruction per tutorial step 0..4.
	public static readonly string[] TUTORIAL_DESCRIPTION = {
		"Swim to the first glowing marker.",
		"Well done! Now swim to the second marker.",
		"Great! Swim on to the third marker.",
		"Press the attack button to strike with your tail.",
		"Now swim to the last marker to finish the tutorial."
	};

	// Seconds allowed for each challenge.
	public static readonly int[][] CHALLENGE_TIMER = {
		new int[] { 90, 120, 90, 150 },
		new int[] { 90, 120, 150, 120 },
		new int[] { 120 },
		new int[] { 120, 120, 90, 150 },
		new int[] { 90 },
		new int[] { 120, 150, 120, 90, 180 },
		new int[] { 120, 120, 150 },
		new int[] { 120, 150, 150 },
		new int[] { 120, 150 },
		new int[] { 180, 180, 240 },
		new int[] { 120 }
	};

	/// <summary>
	/// Same row lengths as CHALLENGE_TIMER (4, 4, 1, 4, 1, 5, 3, 3, 2, 3, 1), so an index valid in
	/// one table is valid in the other; for example, CHALLENGE_SCORES[5][4] is 300.
	/// </summary>
	public static readonly int[][] CHALLENGE_SCORES = {
		new int[] { 100, 150, 150, 200 },
		new int[] { 100, 150, 200, 200 },
		new int[] { 150 },
		new int[] { 150, 200, 200, 250 },
		new int[] { 200 },
		new int[] { 150, 200, 250, 300, 300 },
		new int[] { 200, 250, 300 },
		new int[] { 200, 250, 300 },
		new int[] { 250, 300 },
		new int[] { 300, 350, 400 },
		new int[] { 500 }
	};

	/// <summary>
	/// Coins per challenge, same shape as the tables above; along each row the values never go
	/// down, for example area 5 gives 100, 150, 200, 250, 250.
	/// </summary>
	public static readonly int[][] CHALLENGE_COINS = {
		new int[] { 50, 75, 75, 100 },
		new int[] { 50, 75, 100, 100 },
		new int[] { 100 },
		new int[] { 75, 100, 100, 150 },
		new int[] { 150 },
		new int[] { 100, 150, 200, 250, 250 },
		new int[] { 150, 200, 250 },
		new int[] { 150, 200, 250 },
		new int[] { 200, 250 },
		new int[] { 250, 300, 400 },
		new int[] { 500 }
	};

	/// <summary>
	/// Gems per challenge, same shape again; a 0 entry (area 0 indices 0 and 1, areas 1 and 3 index
	/// 0) gives no gems, and area 10's single challenge gives the most, 5.
	/// </summary>
	public static readonly int[][] CHALLENGE_GEMS = {
		new int[] { 0, 0, 1, 1 },
		new int[] { 0, 1, 1, 1 },
		new int[] { 1 },
		new int[] { 0, 1, 1, 2 },
		new int[] { 2 },
		new int[] { 1, 1, 2, 3, 3 },
		new int[] { 1, 2, 2 },
		new int[] { 1, 2, 2 },
		new int[] { 2, 3 },
		new int[] { 3, 4, 5 },
		new int[] { 5 }
	};

	// Name of the scene object the hint arrow points at, [Variables.areaID][challenge index].
	public static readonly string[][] ARROW_TARGETS = {
		new string[] { "25", "225", "210", "525" },
		new string[] { "150", "100", "435", "300" },
		new string[] { "9" },
		new string[] { "235", "430", "40", "200" },
		new string[] { "SinkBoatExclamationMark" },
		new string[] { "DolphinFood", "HerbJuice", "GoldenKey", "Dolphin", "QuestDolphinTarget" },
		new string[] { "Fruits", "RoastedCrab", "OctopusFood" },
		new string[] { "Protein", "GoldBiscuit", "TurtleMedicine" },
		new string[] { "MagicBook", "Scriptures" },
		new string[] { "2000", "2010", "2020" },
		new string[] { "CaveBlueSeaHorse" }
	};
}
