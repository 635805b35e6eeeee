using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Side panel of the faction war scene, at the top left of the main screen: the scene name over a
/// board. FubenRankUtil shows it while the scene's dungeon panel index asks for it and disposes it
/// after.
/// </summary>
public class FactionWarInfoPanel : MonoBehaviour
{
	public static FactionWarInfoPanel thisInstance;

	private UISprite bg;
	private UISprite titleBg;
	private UILabel lblName;

	public FactionWarInfoPanel()
	{
		thisInstance = this;
	}

	public static FactionWarInfoPanel getInstance()
	{
		if (thisInstance == null)
		{
			int x = (int)MainPanel.topLeft.transform.localPosition.x - 4;
			int y = (int)MainPanel.topLeft.transform.localPosition.y - 115;
			thisInstance = UICreate.create<FactionWarInfoPanel>(DataUtils.getMainPanelGo, x, y, 0);
			thisInstance.gameObject.name = "FactionWarInfoPanel";
		}
		return thisInstance;
	}

	void Start()
	{
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard8", 0, 0);
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.SetDimensions(253, 275);
		bg.transform.localPosition = new Vector3(-2, -50);
		titleBg = UICreate.createUISprite(gameObject, "titleBg5", 125, -65);
		titleBg.SetDimensions(250, 31);
		lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		lblName.pivot = UIWidget.Pivot.Center;
		lblName.name = "lblName";
		lblName.transform.localPosition = new Vector3(125, -65, 0);
		lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");
	}

	/// <summary>False disposes the panel; true keeps the one getInstance made.</summary>
	public void show(bool isShow)
	{
		if (!isShow)
			dispose();
	}

	public void dispose()
	{
		Destroy(gameObject);
		thisInstance = null;
	}
}
