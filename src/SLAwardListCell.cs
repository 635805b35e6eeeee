using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One honor award of the span ladder (its state from Proto50102002.honor_award: 0 not reached,
/// 1 to draw, 2 drawn), with a button that draws it.
/// </summary>
public class SLAwardListCell : DragListCell
{
	/// <summary>Number of awards listed, set before the list is filled.</summary>
	public static int Count = 0;

	private int state = 0;
	private UILabel nameLabel;
	private Button drawBtn;

	protected override void createChildren ()
	{
		base.createChildren ();
		UISprite bg = UICreate.createUISprite (gameObject, "defaultBaseboard6", w / 2f, -h / 2f);
		bg.SetDimensions (w - 6, h - 6);
		nameLabel = UICreate.createLabel (gameObject, "", 0, -25, w, 30, 18);
		nameLabel.name = "name";
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.transform.localPosition = new Vector3 (w / 2f, -25f, 0f);
		nameLabel.depth = 2;
		drawBtn = UICreate.createButton (gameObject, LanUtil.getValue ("领取"), w / 2, -h + 30, 90, 40, 20);
		drawBtn.setText (LanUtil.getValue ("领取"));
		drawBtn.name = "drawBtn";
		drawBtn.setDepth (3);
		drawBtn.onClick = onDraw;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		state = obj is int ? (int)obj : 0;
		nameLabel.text = (cellSeqIndex + 1) + "/" + Count;
		refresh ();
	}

	private void refresh ()
	{
		drawBtn.enable = state == 1;
		drawBtn.setText (LanUtil.getValue (state == 2 ? "已领取" : "领取"));
	}

	private void onDraw (GameObject go)
	{
		if (state == 1)
			AppFacade.getInstance ().SendNotification ("sSpanLadderDrawAward", cellSeqIndex);
	}

	/// <summary>The award was drawn.</summary>
	public void drawAward ()
	{
		state = 2;
		if (drawBtn != null)
			refresh ();
	}
}
