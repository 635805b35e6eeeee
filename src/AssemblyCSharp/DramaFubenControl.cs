using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The stages of the map-drawing dungeon scene: stage 0 starts drawing the map, stage 2 shows
	/// its second look, stage 4 ends the scene.
	/// </summary>
	public class DramaFubenControl
	{
		private static DramaFubenControl instance;
		private DramaExeDrawMap drawMap;

		public static DramaFubenControl getInstance()
		{
			if (instance == null) instance = new DramaFubenControl();
			return instance;
		}

		public void step1()
		{
			if (drawMap != null) return;
			GlobalVar.isDramaing = true;
			drawMap = new DramaExeDrawMap();
			drawMap.data = new DramaExeVO();
			drawMap.onOver = onOver;
			drawMap.start();
		}

		public void step2()
		{
			if (drawMap != null) drawMap.show1();
		}

		public void step4()
		{
			if (drawMap != null) drawMap.destroy();
			drawMap = null;
			GlobalVar.isDramaing = false;
		}

		private void onOver(GameObject go)
		{
			GlobalVar.isDramaing = false;
		}
	}
}
