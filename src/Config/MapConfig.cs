// The project's own map settings: the current scene, its size in pixels and tiles, the cell size and the view size.
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class MapConfig
	{
		/// <summary>
		/// Id of the scene the player is in; "0" before the first scene.
		/// </summary>
		public static string currSceneId = "0";

		/// <summary>
		/// Size of the current map in pixels.
		/// </summary>
		public static int width = 0;
		public static int height = 0;

		/// <summary>
		/// The map image is cut in imageRow x imageCol slices of sliceWidth x sliceHeight pixels.
		/// </summary>
		public static int sliceWidth = 256;
		public static int sliceHeight = 256;
		public static int imageRow = 0;
		public static int imageCol = 0;

		/// <summary>
		/// Pixels of one walking cell; skill and approach ranges are given in cells.
		/// </summary>
		public static int cellWidth = 32;
		public static int cellHeight = 32;

		/// <summary>
		/// Size of the screen that shows the map, and of the view.
		/// </summary>
		public static int M_width = 960;
		public static int M_height = 640;
		public static int V_width = 960;
		public static int V_height = 640;

		/// <summary>
		/// Facing from one point to another in whole degrees, 0 along +x and 90 along +y, in 0..359.
		/// </summary>
		public static int getDirectionByPoint (Vector2 from, Vector2 to)
		{
			double angle = Math.Atan2 (to.y - from.y, to.x - from.x) * 180 / Math.PI;
			return ((int)Math.Round (angle) + 360) % 360;
		}
	}
}
