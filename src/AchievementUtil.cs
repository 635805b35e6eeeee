/// <summary>
/// Category the achievement window opens on next; -1 lets the window choose.
/// </summary>
public static class AchievementUtil
{
	public static int currType = -1;
}
