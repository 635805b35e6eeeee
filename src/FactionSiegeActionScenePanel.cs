using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the faction siege scenes: the scene name over a board. FuBenProxy hands it the
/// scene's push; the exit button it names is shown by FuBenUtil.
/// </summary>
public class FactionSiegeActionScenePanel : MonoBehaviour
{
	private static FactionSiegeActionScenePanel instance;

	public static FactionSiegeActionScenePanel Instance
	{
		get { return instance; }
	}

	private UISprite bg;
	private UISprite titleBg;
	private UILabel lblName;
	private Proto80401401 data;

	public FactionSiegeActionScenePanel()
	{
		instance = this;
	}

	void Start()
	{
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard8", -10, 46);
		bg.SetDimensions(230, 257);
		bg.depth = -1;
		titleBg = UICreate.createUISprite(gameObject, "titleBg5", -1, 158);
		titleBg.SetDimensions(220, 31);

		lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		lblName.pivot = UIWidget.Pivot.Center;
		lblName.name = "lblName";
		lblName.transform.localPosition = new Vector3(0, 156, 0);
		lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");
	}

	/// <summary>Keeps the last push of the scene.</summary>
	public void setData(Proto80401401 data)
	{
		this.data = data;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
