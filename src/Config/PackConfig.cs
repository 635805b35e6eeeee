// The project's own bag settings and access to the item table.
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class PackConfig
	{
		/// <summary>
		/// Cooldown id of the wait before the next bag cell opens.
		/// </summary>
		public static string PACKCELLWAITCD = "packCellWaitCD";
		/// <summary>
		/// Bag cells at most (cells from index 200 on are never opened).
		/// </summary>
		public static int PACK_MAX_CAPACITY = 200;
		/// <summary>
		/// Most items in one cell.
		/// </summary>
		public static int CELL_MAX_COUNTS = 999;

		public static Dictionary<string, object> getConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("item");
		}
	}
}
