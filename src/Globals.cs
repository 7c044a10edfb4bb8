/// <summary>
/// Static ints that outlive scene loads; the "set" command in Do writes any of them by field name.
/// </summary>
public static class Globals {

	public static int score;
	public static int levelopen;
	public static int panspeed;
	public static int panover;
	public static int LevelCompleted;

	public static int OneStar;
	public static int TwoStar;
	public static int ThreeStar;

	public static int levelsunlocked;
	public static int AdCounter;
}
