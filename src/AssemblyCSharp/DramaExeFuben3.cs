namespace AssemblyCSharp
{
	/// <summary>
	/// The scene of guide task 100100056: when its dungeon is over, the boss's closing scene.
	/// </summary>
	public class DramaExeFuben3
	{
		public static DramaExeFuben3 instance;

		public void start()
		{
			instance = this;
		}

		public void fubenOver()
		{
			instance = null;
			DramaExeBoss_3 scene = new DramaExeBoss_3();
			scene.onOver = onOver;
			scene.start();
		}

		private void onOver(UnityEngine.GameObject go)
		{
			DramaExeFuben0.currentExe = null;
		}
	}
}
