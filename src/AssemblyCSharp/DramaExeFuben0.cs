namespace AssemblyCSharp
{
	/// <summary>
	/// The newbie dungeon's scenes (scene 60100): the scripted fighters when the player enters, the
	/// boss shot at the first wave, and the boss's last-hit scene when the boss walks out.
	/// currentExe is the step playing now, so a new step can stop it.
	/// </summary>
	public class DramaExeFuben0
	{
		public static DramaExeFuben0 instance;
		public static IExeAction currentExe;
		private int wave;

		public void start()
		{
			instance = this;
			wave = 0;
			stopCurrent();
			DramaExeAddUser opening = new DramaExeAddUser();
			opening.data = new DramaExeVO();
			opening.onOver = onStepOver;
			opening.start();
		}

		public void updateWave(int waveId)
		{
			if (waveId <= wave) return;
			wave = waveId;
			if (wave != 1) return;
			stopCurrent();
			DramaExeBoss_1 boss = new DramaExeBoss_1();
			boss.onOver = onStepOver;
			boss.start();
		}

		/// <summary>The boss walks out: its last-hit scene, which ends the dungeon's scenes.</summary>
		public void updateState()
		{
			stopCurrent();
			DramaExeBoss1 scene = new DramaExeBoss1();
			scene.onOver = onOver;
			scene.start();
		}

		private void onStepOver(UnityEngine.GameObject go)
		{
			currentExe = null;
		}

		private void onOver(UnityEngine.GameObject go)
		{
			currentExe = null;
			instance = null;
		}

		private static void stopCurrent()
		{
			if (currentExe != null) currentExe.dispose();
			currentExe = null;
		}
	}
}
