/// <summary>
/// The intro's scripted scenes: currentExe is the scene step playing now; start takes the intro
/// step the server kept for the player and stops the step that plays.
/// </summary>
public class DramaControl2
{
	private static DramaControl2 instance;
	public static IExeAction currentExe;
	private int step;

	public static DramaControl2 getInstance()
	{
		if (instance == null) instance = new DramaControl2();
		return instance;
	}

	public void start(int step)
	{
		this.step = step;
		if (currentExe != null) currentExe.dispose();
		currentExe = null;
	}
}
