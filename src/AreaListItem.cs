/*
 * Draws one arena opponent as a card with rank, name, level, fighting power and a fight button.
 * setData always shows the rank, but fills the other labels only when the entry is not marked
 * empty and has player data. It shows the button only for such a filled entry that is not the
 * player's own role. A click sends "sFightArea" with the opponent's role id, and AreaProxy sends
 * it as the fight request.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One arena opponent (AreaVo): rank, name, level and fighting power, and a button to fight it;
/// an empty place shows its rank only.
/// </summary>
public class AreaListItem : DragListCell
{
	private AreaVo vo;
	private UISprite bg;
	private UILabel rankLabel;
	private UILabel nameLabel;
	private UILabel lvlLabel;
	private UILabel fightLabel;
	private Button fightBtn;

	protected override void createChildren ()
	{
		base.createChildren ();
		bg = UICreate.createUISprite (gameObject, "defaultBaseboard6", 0f, 0f);
		bg.SetDimensions (w - 10, h - 10);
		rankLabel = UICreate.createLabel (gameObject, "", -w / 2 + 20, h / 2 - 30, 200, 30, 24);
		rankLabel.name = "rank";
		rankLabel.depth = 2;
		nameLabel = UICreate.createLabel (gameObject, "", -w / 2 + 20, 40, 200, 30, 22);
		nameLabel.name = "name";
		nameLabel.depth = 2;
		lvlLabel = UICreate.createLabel (gameObject, "", -w / 2 + 20, 0, 200, 30, 20);
		lvlLabel.name = "lvl";
		lvlLabel.depth = 2;
		fightLabel = UICreate.createLabel (gameObject, "", -w / 2 + 20, -40, 200, 30, 20);
		fightLabel.name = "fighting";
		fightLabel.depth = 2;
		fightBtn = UICreate.createButton (gameObject, LanUtil.getValue ("挑战"), 0, -h / 2 + 40, 119, 52, 24);
		fightBtn.setText (LanUtil.getValue ("挑战"));
		fightBtn.name = "fightBtn";
		fightBtn.setDepth (3);
		fightBtn.onClick = onFight;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		vo = obj as AreaVo;
		// A null item, or one that is not an AreaVo, returns here and leaves the labels as the
		// previous item set them.
		if (vo == null)
			return;
		rankLabel.text = vo.rank.ToString ();
		bool show = !vo.isEmptyData && vo.data != null;
		nameLabel.text = show ? vo.data.nickname : "";
		lvlLabel.text = show ? "Lv." + vo.data.lvl : "";
		fightLabel.text = show ? vo.data.fighting.ToString () : "";
		// Hides the button on the player's own entry, so the player is never offered a fight
		// against themself.
		fightBtn.gameObject.SetActive (show && vo.data.roleId != PlayerData.getInstance ().data.roleId);
	}

	private void onFight (GameObject go)
	{
		// Checks again on click because vo or its data is missing when the cell holds an empty
		// place or was never filled.
		if (vo != null && vo.data != null)
			AppFacade.getInstance ().SendNotification ("sFightArea", vo.data.roleId);
	}
}
