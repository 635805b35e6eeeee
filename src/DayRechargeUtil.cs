using System.Collections.Generic;

/// <summary>
/// The daily recharge rewards' state: whether the main screen shows its icon, and which
/// reward can be taken (1 in rewardStates).
/// </summary>
public class DayRechargeUtil
{
	private static DayRechargeUtil instance;

	public bool showIcon;
	/// <summary>State of each reward by index: 1 can be taken.</summary>
	public List<int> rewardStates = new List<int>();

	public static DayRechargeUtil GetInstance()
	{
		if (instance == null) instance = new DayRechargeUtil();
		return instance;
	}

	/// <summary>The index to show: the selected one if it can be taken, else the first that can, else -1.</summary>
	public int CheckSeletedIndexNeedToJump(int selectedIndex)
	{
		if (selectedIndex >= 0 && selectedIndex < rewardStates.Count && rewardStates[selectedIndex] == 1) return selectedIndex;
		return rewardStates.IndexOf(1);
	}
}
