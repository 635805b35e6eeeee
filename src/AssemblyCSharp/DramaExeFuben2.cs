namespace AssemblyCSharp
{
	/// <summary>
	/// The scene of guide task 100100053: when its dungeon's first wave comes, the boss shows in
	/// its panel with dialogue "19".
	/// </summary>
	public class DramaExeFuben2
	{
		public static DramaExeFuben2 instance;
		private DramaExeBoss2 scene;

		public void start()
		{
			instance = this;
		}

		public void updateState(int waveId)
		{
			if (scene != null) return;
			scene = new DramaExeBoss2();
			scene.onOver = onOver;
			scene.start();
		}

		private void onOver()
		{
			scene = null;
			instance = null;
		}
	}
}
