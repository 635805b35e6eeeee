using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Info panel of the XianZhong dungeon: scene name, and the reward popup of each mission done.
/// data keeps the latest state push, so a panel opened later starts from it.
/// </summary>
public class XianZhongInfoPanel : MonoBehaviour
{
	public static XianZhongInfoPanel instance;
	public static Proto80400370 data;

	private UILabel lblName;

	public XianZhongInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		gameObject.name = "XianZhongInfoPanel";
		UISprite bg = UICreate.createUISprite(gameObject, "fuben_titile_bg", -4, 28, null, null);
		bg.SetDimensions(216, 300);
		bg.depth = -1;

		lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
		lblName.name = "lblName";
		lblName.pivot = UIWidget.Pivot.Center;
		lblName.transform.localPosition = new Vector3(0, 158, 0);
		lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");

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

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
