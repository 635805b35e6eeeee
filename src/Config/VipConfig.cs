// The project's own access to the VIP table (vip).
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class VipConfig
	{
		public static Dictionary<string, object> getConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("vip");
		}
	}
}
