/// <summary>
/// Static game-wide level settings: the total level count and how many levels are unlocked at
/// first.
/// </summary>
public class GameConfigurations
{
	public static int TotalLevels = 10;

	public static int UnlockedLevelsAtStart = 1;
}
