// Part of the engine stand-in (UnityEngine): stand-in of the 2D grid path finder; the path is the straight line.
using System.Collections;

namespace UnityEngine
{
	public class NavMeshAgent2D
	{
		public NavMeshAgent2D (object cells, float mapWidth, float mapHeight, float cellWidth, float cellHeight) { }
		// pixel points from start to end
		public ArrayList FindPath (Vector2 start, Vector2 end)
		{
			ArrayList path = new ArrayList ();
			path.Add (start);
			path.Add (end);
			return path;
		}
	}
}
