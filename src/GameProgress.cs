/// <summary>
/// Shared values for HQ level, season and food, set and read directly with no checks.
/// </summary>
public static class GameProgress {
	public static int HQLevel;
	public static int season;
	public static int food;
}
