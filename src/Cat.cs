/// <summary>
/// One mermaid's saved unlock and outfit; -1 means nothing is worn. currShoes holds the hair.
/// </summary>
public class Cat {

	public int catNo;
	public bool catUnlocked;
	public int currHat = -1;
	public int currGlasses = -1;
	public int currShoes = -1;
	public bool[] unlockedHats = new bool[Variables.totalHats];
	public bool[] unlockedGlasses = new bool[Variables.totalGlasses];
	public bool[] unlockedShoes = new bool[Variables.totalShoes];
}
