// The project's own access to the achievement table (achievement).
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class AchievementConfig
	{
		public static Dictionary<string, object> getConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("achievement");
		}
	}
}
