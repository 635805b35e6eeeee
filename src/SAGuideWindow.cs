using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Guide popup of a serving activity whose reward links to "force" or "level": it shows the
/// activity's own text.
/// </summary>
public class SAGuideWindow : Window
{
	private static SAGuideWindow instance;

	private int type;
	private UILabel contentLabel;

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(400, 250);

		contentLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
		contentLabel.name = "contentLabel";
		contentLabel.pivot = UIWidget.Pivot.Center;
		contentLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		contentLabel.SetDimensions(w - 60, h - 100);
		contentLabel.transform.localPosition = new Vector3(w / 2, -70, 0);
		refresh();
	}

	/// <summary>Opens the guide for activity type type (ServingActivityUtil.getType()).</summary>
	public void showWindow(int type)
	{
		this.type = type;
		show();
		refresh();
	}

	private void refresh()
	{
		if (contentLabel == null)
			return;
		PActTypeItem data = ServingActivityUtil.currActivityData;
		contentLabel.text = data != null && ServingActivityUtil.getType() == type ? data.content : "";
	}

	public override void destroy()
	{
		base.destroy();
		instance = null;
	}

	public static SAGuideWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<SAGuideWindow>();
			go.name = "SAGuideWindow";
		}
		return instance;
	}
}
