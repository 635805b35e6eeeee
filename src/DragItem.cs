using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One boss of the boss list (ProtoBossVO): its name, level and state; a click shows the boss in
/// its panel, which lights the cell of the boss shown.
/// </summary>
public class DragItem : DragListCell
{
	/// <summary>The boss's sort id.</summary>
	public int id = 0;

	private UISprite bg;
	private UISprite light;
	private UILabel nameLabel;
	private UILabel lvlLabel;

	protected override void createChildren ()
	{
		base.createChildren ();
		bg = UICreate.createUISprite (gameObject, "defaultBaseboard6", 0f, 0f);
		bg.SetDimensions (w - 6, h - 6);
		light = UICreate.createUISprite (gameObject, "task_select", 0f, 0f);
		light.name = "light";
		light.SetDimensions (w - 2, h - 2);
		light.depth = 1;
		light.gameObject.SetActive (false);
		nameLabel = UICreate.createLabel (gameObject, "", -w / 2 + 10, 12, 150, 30, 20);
		nameLabel.name = "name";
		nameLabel.depth = 2;
		lvlLabel = UICreate.createLabel (gameObject, "", -w / 2 + 10, -16, 150, 30, 18);
		lvlLabel.name = "lvl";
		lvlLabel.depth = 2;
		UIEventListener.Get (gameObject).onClick += onItemClick;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		ProtoBossVO vo = obj as ProtoBossVO;
		if (vo == null)
			return;
		id = vo.BossSort;
		nameLabel.text = vo.BossName;
		lvlLabel.text = "Lv." + vo.BossLevel;
		ShowLight (vo.BossSort == vo.now_id);
	}

	public void ShowLight (bool show)
	{
		if (light != null)
			light.gameObject.SetActive (show);
	}

	private void onItemClick (GameObject go)
	{
		BossBasePanel panel = NGUITools.FindInParents<BossBasePanel> (gameObject);
		if (panel != null)
			panel.rBossData (id);
	}
}
