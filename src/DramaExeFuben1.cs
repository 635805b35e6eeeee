using AssemblyCSharp;

/// <summary>
/// The scene of guide task 100100019: the boss rig's first shot with its dialogue.
/// </summary>
public class DramaExeFuben1
{
	public void start()
	{
		DramaExeBoss_2 scene = new DramaExeBoss_2();
		scene.onOver = onOver;
		scene.start();
	}

	private void onOver()
	{
		DramaExeFuben0.currentExe = null;
	}
}
