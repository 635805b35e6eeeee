/*
 * Main soul weapon window with a property panel, a 3D model view and a bar of four skill slots.
 * OnStart builds the UI, requests "sSoulWeaponInfo" and registers SoulWeaponMediator. Each reply
 * reaches setData, which stores it in the static data field and refreshes the level, skill unlock
 * states and tip markers in that order. A slot click hides the model and opens
 * SoulWeaponSkillWindow for that slot, and that window's destroy asks for fresh info and the model
 * back.
 */
using System.Collections;
using System.Collections.Generic;
using Proto;
using UnityEngine;
using AssemblyCSharp;

public class SoulWeaponWindow : Window
{
	/// <summary>
	/// One skill slot in the bar: a clickable grid, the skill icon, a lock label and a name, all
	/// tracked for cleanup.
	/// </summary>
	public class Skill
	{
		private int index;

		public int skillId;

		private UIAtlasSimpleBg skill;

		private UIAtlasSimpleBg lbl;

		private UILabel name;

		private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

		private bool active;

		private UISprite tipsSprite;

		/// <summary>
		/// Starts in the locked look: the greyed icon s{n}g and the lock label are shown and the
		/// name is hidden, where n is index + 1. setActive switches between the two looks.
		/// </summary>
		public Skill(GameObject p, int x, int index, int skillId)
		{
			this.index = index;
			this.skillId = skillId;
			UIAtlasSimpleBg grid = UICreate.createUIAtlasSimpleBg(p.gameObject, UrlManager.ModuleAtlasPath("soulweapon", "skill_grid", "uiatlas"), x, 9f, 1, 1, 0f);
			grid.depth = 2;
			cleanList.Add(grid);
			BoxCollider boxCollider = grid.gameObject.AddComponent<BoxCollider>();
			boxCollider.size = new Vector3(grid.width, grid.height);
			UIEventListener.Get(boxCollider.gameObject).onClick = openSkillPanel;
			skill = UICreate.createUIAtlasSimpleBg(grid.gameObject, UrlManager.ModuleAtlasPath("soulweapon", "s" + (index + 1) + "g", "uiatlas"), 0f, 0f, 1, 1);
			skill.depth = 3;
			cleanList.Add(skill);
			lbl = UICreate.createUIAtlasSimpleBg(grid.gameObject, UrlManager.ModuleAtlasPath("heart", "lbl" + (index + 1), "uiatlas"), 0f, -44f, 1, 1, 0f);
			lbl.depth = 2;
			cleanList.Add(lbl);
			name = UICreate.createLabel(grid.gameObject, SoulWeaponSkillUtil.getSkillName(skillId), 0, 0, 100, 30, 20);
			name.fontSize = 20;
			name.depth = 2;
			name.name = "skillname";
			name.pivot = UIWidget.Pivot.Center;
			name.overflowMethod = UILabel.Overflow.ShrinkContent;
			name.transform.localPosition = new Vector3(0f, -45f, 0f);
			name.gameObject.SetActive(value: false);
		}

		public void setSkillLvl(int lvl)
		{
		}

		private void openSkillPanel(GameObject go)
		{
			AppFacade.getInstance().SendNotification("sSoulWeaponShowModel", false);
			SoulWeaponSkillWindow.getInstance().showWindow(index, active);
		}

		public void dispose()
		{
			foreach (UIAtlasSimpleBg clean in cleanList)
			{
				clean.Clean();
			}
			cleanList.Clear();
		}

		public void setActive(bool active)
		{
			this.active = active;
			// Example: index 0 uses "s1" when active and "s1g" when locked.
			string iconName = "s" + (index + 1) + (active ? "" : "g");
			skill.Url = UrlManager.ModuleAtlasPath("soulweapon", iconName, "uiatlas");
			lbl.gameObject.SetActive(!active);
			name.gameObject.SetActive(active);
		}

		internal void showTips(bool isMaxLvl)
		{
			// The four slots read tip status keys 1067 to 1070. The marker is created once when
			// the status is nonzero and isMaxLvl is false, and destroyed otherwise.
			int key = 1067 + index;
			if (TipsIconVo.tipsStatue[key] != 0 && !isMaxLvl)
			{
				if (tipsSprite == null)
				{
					tipsSprite = UICreate.createUISprite(skill.gameObject, "tipsIcon", 25f, 20f, null);
					tipsSprite.name = "tipsSprite";
					tipsSprite.depth = 3;
					tipsSprite.SetDimensions(24, 24);
				}
			}
			else if (tipsSprite != null)
			{
				Object.Destroy(tipsSprite.gameObject);
				tipsSprite = null;
			}
		}
	}

	private SimpleBg bg;

	public SoulWeaponWindow instance;

	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

	private List<UIAtlasSimpleBg> skillActiveLblList = new List<UIAtlasSimpleBg>();

	private UIAtlasSimpleBg num1;

	private UIAtlasSimpleBg num2;

	/// <summary>
	/// -1 until the first setData, so the first message never counts as a level up.
	/// </summary>
	private int lastLvl = -1;

	private SoulWeaponPropertyPanel swProPanel;

	private SoulWeaponModel swModel;

	/// <summary>
	/// Static; holds the latest reply and is replaced on each setData.
	/// </summary>
	public static Proto51403401 data;

	private List<Skill> skillList = new List<Skill>();

	private List<int> skillIdList;

	/// <summary>
	/// The static counter staggers crit popups. SoulWeaponPropertyPanel.Upgrade sets it back to 0
	/// before each upgrade request, so only the crits of one upgrade wait behind each other.
	/// </summary>
	public static int critCount = 0;

	protected override void OnStart()
	{
		instance = this;
		initUI();
		AppFacade.getInstance().SendNotification("sSoulWeaponInfo");
		AppFacade.getInstance().RegisterMediator(new SoulWeaponMediator(this));
		setSize(978, 510);
	}

	private void initUI()
	{
		swProPanel = UICreate.create<SoulWeaponPropertyPanel>(content, 830f, -25f);
		swProPanel.name = "soulweaponPropertyPanel";
		swModel = UICreate.create<SoulWeaponModel>(content, 0f, 0f);
		swModel.name = "soulweaponModel";
		swModel.SetWindowInstance(this);
		bg = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("soulweapon/sw_bg.png"), 499, -325, 0, 0);
		UISprite propertyBg = UICreate.createUISprite(content, "promoteBg", 824f, -275f, null);
		propertyBg.SetDimensions(286, 480);
		propertyBg.depth = 1;
		UISprite skillBoard = UICreate.createUISprite(content, "promoteBg", 412f, -465f, null);
		skillBoard.SetDimensions(496, 98);
		skillBoard.depth = 1;
		UIAtlasSimpleBg uIAtlasSimpleBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("masterpiece", "bb", "uiatlas"), 153f, -196f);
		uIAtlasSimpleBg.depth = 1;
		uIAtlasSimpleBg.setSize(60, 120);
		cleanList.Add(uIAtlasSimpleBg);
		for (int i = 0; i < 4; i++)
		{
			// Slots sit at x -180, -60, 60 and 180 on the skill board, each bound to the matching
			// entry of SoulWeaponSkillUtil.SkillIDList.
			Skill item = new Skill(skillBoard.gameObject, -180 + i * 120, i, SoulWeaponSkillUtil.SkillIDList[i]);
			skillList.Add(item);
		}
	}

	private void setArrowEnable()
	{
	}

	public override void destroy()
	{
		foreach (UIAtlasSimpleBg clean in cleanList)
		{
			clean.Clean();
		}
		cleanList.Clear();
		foreach (Skill skill in skillList)
		{
			skill.dispose();
		}
		skillList.Clear();
		AppFacade.getInstance().RemoveMediator("SoulWeaponMediator");
		AppFacade.getInstance().RemoveMediator("MECompoundMediator");
		// Releases the three UI atlases that this window's images are loaded from.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("masterpiece", "uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("heart", "uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("soulweapon", "uiatlas"));
		base.destroy();
	}

	internal void setData(Proto51403401 msg)
	{
		data = msg;
		// Example: with lastLvl 4, a reply at level 5 passes true to the property panel; a reply
		// at level 4, or any first reply, passes false.
		bool isLevelUp = lastLvl != data.level && lastLvl != -1;
		swProPanel.setData(data, isLevelUp);
		lastLvl = data.level;
		swModel.loadModel();
		swModel.setText();
		setLevel();
		setArrowEnable();
		setSkillState();
		refreshHeartSkillTips();
		// Entry i goes to slot i, so skill_level_list must not be longer than the four slots.
		for (int i = 0; i < data.skill_level_list.Count; i++)
		{
			skillList[i].setSkillLvl(data.skill_level_list[i]);
		}
	}

	private void setSkillState()
	{
		// Every slot is reset to locked first, then only slots whose skillId appears in skill_list
		// are unlocked; ids that match no slot are ignored.
		for (int i = 0; i < skillList.Count; i++)
		{
			skillList[i].setActive(active: false);
		}
		for (int j = 0; j < data.skill_list.Count; j++)
		{
			foreach (Skill skill in skillList)
			{
				if (skill.skillId == data.skill_list[j])
				{
					skill.setActive(active: true);
				}
			}
		}
	}

	private void setLevel()
	{
		swModel.lvLabel.text = SoulWeaponSkillUtil.getLvlString(data.level);
	}

	internal void setSkillData(Proto51403404 msg)
	{
		SoulWeaponSkillWindow.getInstance().setData(msg);
	}

	internal void setSoulWeaponModelActive(bool obj)
	{
		// Only false acts: it destroys the loaded model object, and true does nothing here.
		if (!obj && swModel != null && swModel.souleweapon != null)
		{
			Object.Destroy(swModel.souleweapon.gameObject);
		}
	}

	internal void upgradeSkill()
	{
		swProPanel.rUpgrade();
	}

	internal void refreshHeartSkillTips()
	{
		// Entry i of skill_level_list is the level of skill_list[i], which is matched to a slot by
		// id. The tip is suppressed only when that level is 30 and no 201300022 material is in the
		// bag. For example, level 30 with 5 in the bag still passes false, so the marker follows
		// the tip status.
		for (int i = 0; i < data.skill_level_list.Count && i < skillList.Count; i++)
		{
			int assistMaxLvl = 30;
			int count = PackListUtil.getInstance().getVoInBag("201300022").counts;
			for (int j = 0; j < skillList.Count; j++)
			{
				if (skillList[j].skillId == data.skill_list[i])
				{
					skillList[j].showTips(data.skill_level_list[i] == assistMaxLvl && count == 0);
					break;
				}
			}
		}
	}

	internal void showCritTips(Proto81400110 msg)
	{
		// The coroutine runs to its first yield before critCount is incremented, so the first crit
		// waits 0 s, the second 0.2 s and the third 0.4 s.
		StartCoroutine(showCrit(msg));
		critCount++;
	}

	private IEnumerator showCrit(Proto81400110 msg)
	{
		yield return new WaitForSeconds(0.2f * critCount);
		GodRingCrit crit = UICreate.create<GodRingCrit>(content, 0f, 0f).GetComponent<GodRingCrit>();
		crit.init(msg);
	}
}
