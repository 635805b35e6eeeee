/*
 * Creates the entry's background, two labels and five star sprites once, then fills them from the
 * HelpVo given to setData.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One entry of a help topic (HelpVo): its name, where it is found, and its rating in stars.
/// </summary>
public class HelpItem : DragListCell
{
	private const int MAX_STAR = 5;

	private UILabel nameLabel;
	private UILabel sourceLabel;
	private UISprite[] stars = new UISprite[MAX_STAR];

	protected override void createChildren ()
	{
		base.createChildren ();
		// The background is 10 smaller than the cell each way, and its centre sits 10 above the
		// cell's centre.
		UISprite bg = UICreate.createUISprite (gameObject, "defaultBaseboard6", w / 2f, -h / 2f + 10);
		bg.SetDimensions (w - 10, h - 10);
		nameLabel = UICreate.createLabel (gameObject, "", 20, -20, 200, 30, 22);
		nameLabel.name = "name";
		nameLabel.depth = 2;
		sourceLabel = UICreate.createLabel (gameObject, "", 20, -60, w - 40, 30, 18);
		sourceLabel.name = "source";
		sourceLabel.depth = 2;
		for (int i = 0; i < MAX_STAR; i++) {
			stars [i] = UICreate.createUISprite (gameObject, "star", 260 + i * 30, -20);
			stars [i].name = "star" + i;
			stars [i].depth = 2;
		}
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		HelpVo vo = obj as HelpVo;
		nameLabel.text = vo != null ? vo.name : "";
		sourceLabel.text = vo != null ? vo.Source : "";
		// Stars light from the left: starNum 3 shows stars 0 to 2. Above 5 shows all five, and 0,
		// below 0 or a null entry shows none.
		for (int i = 0; i < MAX_STAR; i++)
			stars [i].gameObject.SetActive (vo != null && i < vo.starNum);
	}
}
