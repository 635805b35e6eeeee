using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// Holds the views (IToolLock) that show item locks, by lock group.
	/// </summary>
	public class ToolLockManager
	{
		private Dictionary<int, List<IToolLock>> groups = new Dictionary<int, List<IToolLock>>();

		public void registerLock(IToolLock target, int group)
		{
			List<IToolLock> list;
			if (!groups.TryGetValue(group, out list)) {
				list = new List<IToolLock>();
				groups[group] = list;
			}
			if (!list.Contains(target)) list.Add(target);
		}
	}
}
