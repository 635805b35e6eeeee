using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Ranking board of the rank dungeons (the brawl and the two beast fields): the scene name over a
/// board. fubenPanel builds it in the dungeon panel; FubenRankUtil shows and hides it.
/// </summary>
public class FubenRankPanel : MonoBehaviour
{
	public static FubenRankPanel instance;

	private UISprite bg;
	private UISprite titleBg;
	private UILabel lblName;

	public FubenRankPanel()
	{
		instance = this;
	}

	public static FubenRankPanel getInstance()
	{
		if (instance == null)
		{
			instance = UICreate.create<FubenRankPanel>(DataUtils.getMainPanelGo, 0, 0, 0);
			instance.gameObject.name = "FubenRankPanel";
		}
		return instance;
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

	public void show(bool isShow)
	{
		gameObject.SetActive(isShow);
	}

	public void dispose()
	{
		if (instance == this)
			instance = null;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
