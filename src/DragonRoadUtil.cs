/// <summary>
/// State of the dragon road game; 2 while a round is played, when chat links are off.
/// </summary>
public static class DragonRoadUtil
{
	public static int gameState;
}
