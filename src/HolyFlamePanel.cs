using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Info panel of the faction guard (holy flame) scene: its background and the scene name.
/// </summary>
public class HolyFlamePanel : MonoBehaviour
{
	private UILabel lblName;

	void Start()
	{
		gameObject.name = "HolyFlamePanel";
		UISprite bg = UICreate.createUISprite(gameObject, "fuben_titile_bg", -4, 28, null, null);
		bg.SetDimensions(216, 300);
		bg.depth = -1;

		lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
		lblName.name = "lblName";
		lblName.pivot = UIWidget.Pivot.Center;
		lblName.transform.localPosition = new Vector3(0, 158, 0);
		lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");
	}
}
