using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Info panel of the XianZhong dungeon: scene name, and the reward popup of each mission done.
/// data keeps the latest state push, so a panel opened later starts from it.
/// </summary>
public class XianZhongInfoPanel : FubenSidePanel
{
	public static XianZhongInfoPanel instance;
	public static Proto80400370 data;

	public XianZhongInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		gameObject.name = "XianZhongInfoPanel";
		createTitleBoard();

		if (data != null) setData(data);
	}

	public void setData(Proto80400370 msg)
	{
		data = msg;
	}

	/// <summary>Shows the items of a finished mission in the reward popup.</summary>
	public void ShowMissionAwardsPanel(Proto80400371 msg)
	{
		MissionRewardsPanel panel = new GameObject("MissionRewardsPanel").AddComponent<MissionRewardsPanel>();
		panel.SetRewardsInfo("", "", 0, 0, msg);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (instance == this)
			instance = null;
	}
}
