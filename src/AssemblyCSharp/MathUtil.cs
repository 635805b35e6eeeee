using UnityEngine;

namespace AssemblyCSharp
{
	public class MathUtil
	{
		/// <summary>
		/// Straight-line distance between two map points, e.g. (0, 0) and (3, 4) give 5.
		/// </summary>
		public static float getDistanceByTwoPoint (Vector2 a, Vector2 b)
		{
			float dx = a.x - b.x;
			float dy = a.y - b.y;
			return Mathf.Sqrt (dx * dx + dy * dy);
		}
	}
}
