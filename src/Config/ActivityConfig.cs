// The project's own access to the activity table (activity).
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class ActivityConfig
	{
		public static Dictionary<string, object> getConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("activity");
		}
	}
}
