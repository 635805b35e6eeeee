using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// A pet skill slot in a list or a skill row: the skill's item (name, level, effect) and a lock for
/// a slot the pet's level has not opened. List data is a Hashtable with listdata (the skill),
/// beastLvl and currentIndex; a click shows the skill's info.
/// </summary>
public class PetSkillCell2 : DragListCell
{
	private PetSkillItem items;
	private UISprite forbiddenIcon;
	private ProtoBeastSkill thisVO;
	private bool createEffect = true;
	private string pendingName;
	private Dictionary<string, object> petSkillData;

	protected override void createChildren ()
	{
		onClick = onSkillClick;
		base.createChildren ();
		getItems ();
	}

	private PetSkillItem getItems ()
	{
		if (items == null) {
			items = gameObject.AddComponent<PetSkillItem> ();
			items.isCreateEffect = createEffect;
			forbiddenIcon = UICreate.createUISprite (gameObject, "petSkillLockBG", 0, 0);
			forbiddenIcon.SetDimensions (61, 61);
			forbiddenIcon.depth = 3;
			forbiddenIcon.gameObject.SetActive (false);
			petSkillData = MountEvolutionConfig.getSkillConfig ();
		}
		return items;
	}

	public void isCreateEffect (bool isCreate)
	{
		createEffect = isCreate;
		if (items != null)
			items.isCreateEffect = isCreate;
	}

	protected override void setData (object v)
	{
		Set (v);
	}

	public void Set (object v)
	{
		Hashtable ht = v as Hashtable;
		if (ht == null)
			return;
		getItems ();
		thisVO = ht ["listdata"] as ProtoBeastSkill;
		int beastLvl = ht.ContainsKey ("beastLvl") ? (int)ht ["beastLvl"] : 0;
		int index = ht.ContainsKey ("currentIndex") ? (int)ht ["currentIndex"] : -1;
		bool locked = thisVO == null && index >= 0 && beastLvl <= JsonUtil.getInt (petSkillData, "lvlArr." + index);
		forbiddenIcon.gameObject.SetActive (locked);
		Invoke ("delaySetData", 0.1f);
	}

	public void SetAllSKill (ProtoBeastSkill vo)
	{
		getItems ();
		thisVO = vo;
		Invoke ("delaySetData", 0.1f);
	}

	/// <summary>
	/// Runs after the item's Start has made its labels.
	/// </summary>
	private void delaySetData ()
	{
		if (items == null)
			return;
		if (pendingName != null) {
			items.SetName (pendingName);
			pendingName = null;
		}
		if (thisVO == null)
			return;
		items.setBG ("hangBtnNormal");
		items.setNameAndLvl (thisVO);
	}

	/// <summary>
	/// An empty slot the pet can still learn a skill into.
	/// </summary>
	public void SetNull ()
	{
		resetData ("hangBtnNormal");
	}

	public void resetData (string bgName = "hangBtnNormal")
	{
		thisVO = null;
		pendingName = null;
		CancelInvoke ("delaySetData");
		getItems ().resetFun ();
		items.setBG (bgName);
		forbiddenIcon.gameObject.SetActive (false);
	}

	public void SetName (string text)
	{
		getItems ();
		pendingName = text;
		Invoke ("delaySetData", 0.1f);
	}

	public GameObject GetBg ()
	{
		return items == null ? null : items.GetBg ();
	}

	public void SetEffectActive (bool isShow)
	{
		if (items != null)
			items.SetEffect (isShow);
	}

	private void onSkillClick (GameObject go)
	{
		if (thisVO == null)
			return;
		PetSkillInfoVO info = new PetSkillInfoVO ();
		// Type 2: the skill comes from a list cell.
		info.type = 2;
		info.petskillInfo = thisVO;
		FlauntVO flVO = new FlauntVO ();
		flVO.type = 70001;
		flVO.petskillvo = info;
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("flaunt", 0, ModuleParam.ACTION_AUTO));
		AppFacade.getInstance ().SendNotification ("rGetFlauntInfo", flVO);
	}
}
