using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One faction skill (FactionSkillItemVO): its icon, name and current level, and a button to
/// learn the next level; a click shows the skill's detail in the window.
/// </summary>
public class FactionSkillListItem : DragListCell
{
	private FactionSkillItemVO vo;
	private UIAtlasSimpleBg icon;
	private UILabel nameLabel;
	private UILabel lvlLabel;
	private Button learnBtn;

	protected override void createChildren ()
	{
		base.createChildren ();
		UISprite bg = UICreate.createUISprite (gameObject, "defaultBaseboard6", 0f, 0f);
		bg.SetDimensions (w - 10, h - 10);
		icon = UICreate.createUIAtlasSimpleBg (gameObject, "", -w / 2f + 50, 0f, 70, 70, 0f);
		icon.setDepth (1);
		nameLabel = UICreate.createLabel (gameObject, "", -w / 2 + 95, 30, 150, 30, 20);
		nameLabel.name = "name";
		nameLabel.depth = 2;
		lvlLabel = UICreate.createLabel (gameObject, "", -w / 2 + 95, 0, 150, 30, 18);
		lvlLabel.name = "lvl";
		lvlLabel.depth = 2;
		learnBtn = UICreate.createButton (gameObject, LanUtil.getValue ("学习"), w / 2 - 60, -40, 90, 40, 20);
		learnBtn.setText (LanUtil.getValue ("学习"));
		learnBtn.name = "learnBtn";
		learnBtn.setDepth (3);
		learnBtn.onClick = onLearn;
		UIEventListener.Get (gameObject).onClick += onItemClick;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		vo = obj as FactionSkillItemVO;
		if (vo == null)
			return;
		icon.Url = UrlManager.ModuleAtlasPath ("faction", "skill" + vo.id, "uiatlas");
		nameLabel.text = vo.name;
		lvlLabel.text = "Lv." + (vo.lv - 1);
	}

	public bool isThisId (string id)
	{
		return vo != null && vo.id == id;
	}

	/// <summary>
	/// The skill is at level lv now: the next level's price, costs and texts come from the skill
	/// table. isSetData shows the cell again; an upgrade also shows the skill's detail.
	/// </summary>
	public void updateData (int lv, bool isSetData, bool isUpgrageData)
	{
		if (vo == null)
			return;
		vo.lv = lv + 1;
		Dictionary<string, object> skill = FactionUtil.skillConfig [vo.id] as Dictionary<string, object>;
		Dictionary<string, object> current = skill != null && skill.ContainsKey (lv.ToString ()) ? skill [lv.ToString ()] as Dictionary<string, object> : null;
		Dictionary<string, object> next = skill != null && skill.ContainsKey (vo.lv.ToString ()) ? skill [vo.lv.ToString ()] as Dictionary<string, object> : null;
		if (current != null)
			vo.currDesc = current ["desc"].ToString ();
		if (next != null) {
			List<object> price = next ["price"] as List<object>;
			vo.moneyType = Convert.ToInt16 (price [0]);
			vo.price = Convert.ToInt16 (price [1]);
			vo.donateCost = Convert.ToInt16 (next ["donateCost"]);
			vo.factionLv = Convert.ToInt16 (next ["factionLv"]);
			vo.desc = next ["desc"].ToString ();
		}
		if (isSetData && nameLabel != null)
			setData (vo);
		if (isUpgrageData)
			AppFacade.getInstance ().SendNotification ("clickFactionSkill", vo);
	}

	private void onItemClick (GameObject go)
	{
		if (vo != null)
			AppFacade.getInstance ().SendNotification ("clickFactionSkill", vo);
	}

	private void onLearn (GameObject go)
	{
		if (vo != null)
			AppFacade.getInstance ().SendNotification ("sLearnFactionSkill", Convert.ToInt32 (vo.id));
	}
}
