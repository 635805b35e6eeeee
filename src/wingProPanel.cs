using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Tip listing the wing bonuses as "name: value" lines under a title; a click anywhere closes it.
/// </summary>
public class wingProPanel : MonoBehaviour
{
	private UIPanel uiPanel;
	private UISprite proBg;
	private UILabel titleLabel;
	private UILabel proLabel;

	void Awake()
	{
		uiPanel = gameObject.AddComponent<UIPanel>();
		uiPanel.depth = PopupUtil.getNewDepth();
		// The collider covers the screen, so any click lands here and closes the tip.
		BoxCollider bc = gameObject.AddComponent<BoxCollider>();
		bc.size = new Vector3(2000, 1000, 0);
		UIEventListener.Get(gameObject).onClick = onAllClick;

		proBg = UICreate.createUISprite(gameObject, "defaultBaseboard0", 0, 0, null, null);
		proBg.name = "proBg";
		proBg.SetDimensions(315, 262);

		titleLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		titleLabel.name = "titleLabel";
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(0, 95, 0);
		titleLabel.depth = 2;

		proLabel = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
		proLabel.name = "proLabel";
		proLabel.pivot = UIWidget.Pivot.TopLeft;
		proLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		proLabel.SetDimensions(280, 180);
		proLabel.transform.localPosition = new Vector3(-80, 60, 0);
		proLabel.depth = 2;
	}

	void Start()
	{
		transform.localScale = Vector3.one;
	}

	/// <summary>Bonus type → value; zero values get no line.</summary>
	public void setLabel(Dictionary<int, int> data, string title = "")
	{
		titleLabel.text = title;
		string text = "";
		foreach (KeyValuePair<int, int> kv in data)
		{
			if (kv.Value != 0)
				text += IntensifyUtil.switchProStringToName(kv.Key) + ":   " + kv.Value + "\n";
		}
		proLabel.text = text;
	}

	private void onAllClick(GameObject go)
	{
		Destroy(gameObject);
	}
}
