using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The current map's extent and the part of it on screen. The view follows the player, 100
	/// pixels above the player, clamped to the map edges (a map smaller than the screen is
	/// centred); cameraRange is where the player can be while the view still follows.
	/// </summary>
	public class SceneRange
	{
		public static Rect map {
			get { return new Rect (0, 0, MapConfig.width, MapConfig.height); }
		}

		public static Rect cameraRange {
			get {
				float halfW = MapConfig.M_width / 2f;
				float halfH = MapConfig.M_height / 2f;
				return new Rect (halfW, halfH + 100, Mathf.Max (0, MapConfig.width - MapConfig.M_width), Mathf.Max (0, MapConfig.height - MapConfig.M_height));
			}
		}

		public static bool isInView (float x, float y)
		{
			if (GlobalVar.player == null)
				return true;
			Vector2 p = GlobalVar.player._currentPoint;
			float left = viewStart (p.x, MapConfig.width, MapConfig.M_width);
			float top = viewStart (p.y - 100, MapConfig.height, MapConfig.M_height);
			return x >= left && x <= left + MapConfig.M_width && y >= top && y <= top + MapConfig.M_height;
		}

		private static float viewStart (float center, float mapSize, float screenSize)
		{
			if (mapSize < screenSize)
				return (mapSize - screenSize) / 2;
			return Mathf.Clamp (center - screenSize / 2, 0, mapSize - screenSize);
		}
	}
}
