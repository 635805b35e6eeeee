// The project's own access to the tips table (tips: singleTip, expTips).
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class TipsConfig
	{
		public static Dictionary<string, object> getConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("tips");
		}
	}
}
