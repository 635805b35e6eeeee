// The project's own access to the equipment table (equipProperty: intensify, refine, wash ... by section number).
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class IntensifyConfig
	{
		/// <summary>
		/// Highest intensify level; callers set it from the length of "1.refine_process".
		/// </summary>
		public static int intensifyMax = 0;

		public static Dictionary<string, object> getConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("equipProperty");
		}
	}
}
