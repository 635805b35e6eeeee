using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// The red-dot state of every function by tip id (0 none), as the server reports it; the tips
	/// table's singleTip entries name each id's module.
	/// </summary>
	public class TipsIconVo
	{
		public static Dictionary<int, int> tipsStatue = new Dictionary<int, int> ();

		/// <summary>
		/// Gives every tip id of the table a state, 0 where none is known yet.
		/// </summary>
		public static void InitStatues ()
		{
			Dictionary<string, object> single = JsonUtil.getMiniObject (TipsConfig.getConfig (), "singleTip") as Dictionary<string, object>;
			if (single == null)
				return;
			foreach (string key in single.Keys) {
				int id;
				if (int.TryParse (key, out id) && !tipsStatue.ContainsKey (id))
					tipsStatue [id] = 0;
			}
		}

		/// <summary>
		/// The tip id whose module is name, 0 when none.
		/// </summary>
		public static int GetModuleIdByName (string name)
		{
			Dictionary<string, object> single = JsonUtil.getMiniObject (TipsConfig.getConfig (), "singleTip") as Dictionary<string, object>;
			if (single == null || string.IsNullOrEmpty (name))
				return 0;
			foreach (KeyValuePair<string, object> e in single) {
				int id;
				if (JsonUtil.getString (e.Value, "module") == name && int.TryParse (e.Key, out id))
					return id;
			}
			return 0;
		}
	}
}
