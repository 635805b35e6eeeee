// The project's own holder of the current map's walking grid, which the path finder is built on.
namespace AssemblyCSharp
{
	public class Model
	{
		private static Model instance;

		/// <summary>
		/// Values of the map's cells by row (y), then column (x); walkable from
		/// MapNodeType.WALK_MIN_VALUE up.
		/// </summary>
		public int[][] cellV;

		public static Model getInstance ()
		{
			if (instance == null)
				instance = new Model ();
			return instance;
		}
	}
}
