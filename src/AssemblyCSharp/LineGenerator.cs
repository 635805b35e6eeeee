using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Walks a straight line from a start to an end point: each next moves the point speed units
	/// toward the end and stops on it; hasNext is false once the end is reached.
	/// </summary>
	public class LineGenerator
	{
		private Vector2 end;
		private bool running;

		public void start (Vector2 from, Vector2 to)
		{
			end = to;
			running = from != to;
		}

		public bool hasNext ()
		{
			return running;
		}

		public Vector2 next (Vector2 current, int speed)
		{
			Vector2 delta = end - current;
			float dist = delta.magnitude;
			if (dist <= speed || dist == 0) {
				running = false;
				return end;
			}
			return current + delta / dist * speed;
		}
	}
}
