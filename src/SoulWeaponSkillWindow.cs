/*
 * Upgrade dialog for one soul weapon skill, showing the current level beside the next one with
 * their descriptions, the material cost and an upgrade button. showWindow stores which skill (an
 * index into SoulWeaponSkillUtil.SkillIDList) and whether it is unlocked; initUI then builds the
 * widgets and sends a notification asking for the skill's data, and setData fills them in. A
 * locked skill gets a level 1 record instead, with the cost and button hidden and a lock image
 * shown. destroy asks the main soul weapon window to refresh and to show its model again.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;
using AssemblyCSharp;

public class SoulWeaponSkillWindow : Window
{
	private static SoulWeaponSkillWindow instance;

	/// <summary>
	/// Atlas images made by setData; destroy calls Clean on each.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

	private UILabel lblCurrLvl;

	private UILabel lblNextLvl;

	private UILabel lblCost;

	private UILabel lblDesc;

	private UILabel lblDesc1;

	private UILabel lblDisable;

	private Button btnUpgrade;

	private bool isCreate = false;

	private UILabel skillName;

	private UILabel skillName1;

	private UIAtlasSimpleBg skillUnlockLevel;

	private BoxCollider bc;

	/// <summary>
	/// False for a locked skill: this hides the cost and the upgrade button and adds the lock
	/// image.
	/// </summary>
	private bool active = false;

	/// <summary>
	/// Position of the skill in SoulWeaponSkillUtil.SkillIDList; every lookup in this window goes
	/// through it.
	/// </summary>
	private int index;

	protected override void OnStart()
	{
		initUI();
	}

	private void initUI()
	{
		setSize(615, 350);
		setBGStyle("cellbg1");
		UISprite titleBg = UICreate.createUISprite(content, "titleBg1", 321f, 26f, null);
		titleBg.SetDimensions(320, 33);
		UISprite boardBg = UICreate.createUISprite(content, "defaultBaseboard10", 306f, -110f, null);
		boardBg.SetDimensions(586, 222);
		UILabel titleLabel = UICreate.createLabel(content, "技能升级", 252, 24, 100, 30, 20);
		titleLabel.fontSize = 24;
		titleLabel.depth = 1;
		// The left and right headers show the same skill name; only the level labels beside them
		// differ.
		skillName = UICreate.createLabel(content, SoulWeaponSkillUtil.getSkillName(SoulWeaponSkillUtil.SkillIDList[index]), 85, -27, 100, 30, 20);
		skillName.fontSize = 20;
		skillName.depth = 2;
		skillName.name = "skillname";
		skillName.overflowMethod = UILabel.Overflow.ShrinkContent;
		skillName1 = UICreate.createLabel(content, SoulWeaponSkillUtil.getSkillName(SoulWeaponSkillUtil.SkillIDList[index]), 405, -27, 100, 30, 20);
		skillName1.fontSize = 20;
		skillName1.depth = 2;
		skillName1.name = "skillname1";
		skillName1.overflowMethod = UILabel.Overflow.ShrinkContent;
		UISprite currDescBg = UICreate.createUISprite(content, "defaultBaseboard6", 137f, -111f, null);
		currDescBg.SetDimensions(227, 127);
		currDescBg.depth = 1;
		UISprite nextDescBg = UICreate.createUISprite(content, "defaultBaseboard6", 475f, -111f, null);
		nextDescBg.SetDimensions(227, 127);
		nextDescBg.depth = 1;
		UISprite nameBarBg = UICreate.createUISprite(content, "titleBg1", 305f, -25f, null);
		nameBarBg.SetDimensions(534, 33);
		nameBarBg.depth = 1;
		UISprite arrowSprite = UICreate.createUISprite(content, "rightArrow", 307f, -110f, null);
		arrowSprite.depth = 1;
		arrowSprite.SetDimensions(100, 57);
		lblCurrLvl = UICreate.createLabel(content, "", 170, -27, 100, 30, 20);
		lblCurrLvl.depth = 2;
		lblCurrLvl.name = "lblCurrLvl";
		lblCurrLvl.color = Color.green;
		lblCurrLvl.effectStyle = UILabel.Effect.None;
		lblNextLvl = UICreate.createLabel(content, "", 490, -27, 100, 30, 20);
		lblNextLvl.depth = 2;
		lblNextLvl.name = "lblNextLvl";
		lblNextLvl.color = Color.green;
		lblNextLvl.effectStyle = UILabel.Effect.None;
		btnUpgrade = UICreate.createButton(content, "提升", 307, -258, 125, 60, 24);
		btnUpgrade.setSize(125, 58);
		btnUpgrade.FontSize = 28;
		btnUpgrade.onClick = upgrade;
		lblCost = UICreate.createLabel(content, "", 305, -200, 100, 30, 20);
		lblCost.depth = 2;
		lblCost.name = "lblCost";
		lblCost.pivot = UIWidget.Pivot.Center;
		lblCost.transform.localPosition = new Vector3(305f, -200f);
		// The collider on the cost label opens the detail view of the upgrade material; its center
		// and size are set half a second later by setBoxCollider.
		bc = lblCost.gameObject.AddComponent<BoxCollider>();
		UIEventListener.Get(bc.gameObject).onClick = ClickDetail;
		Invoke("setBoxCollider", 0.5f);
		lblDesc = UICreate.createLabel(content, "", 26, -110, 100, 30, 20);
		lblDesc.name = "lblDesc";
		lblDesc.depth = 3;
		lblDesc.overflowMethod = UILabel.Overflow.ClampContent;
		lblDesc.SetDimensions(227, 127);
		lblDesc.effectStyle = UILabel.Effect.None;
		lblDesc.spacingY = 5;
		lblDesc1 = UICreate.createLabel(content, "", 364, -110, 100, 30, 20);
		lblDesc1.name = "lblDesc1";
		lblDesc1.depth = 3;
		lblDesc1.overflowMethod = UILabel.Overflow.ClampContent;
		lblDesc1.SetDimensions(227, 127);
		lblDesc1.effectStyle = UILabel.Effect.None;
		lblDesc1.spacingY = 5;
		// Requests this skill's data; SoulWeaponWindow.setSkillData passes Proto51403404 replies
		// on to setData. A locked skill is instead filled 0.1 seconds later by setOriData.
		AppFacade.getInstance().SendNotification("sSoulWeaponSkillInfo", SoulWeaponSkillUtil.SkillIDList[index]);
		if (!active)
		{
			Invoke("setOriData", 0.1f);
		}
	}

	private void setBoxCollider()
	{
		bc.center = new Vector3(100f, 0f);
		bc.size = new Vector3(120f, 40f);
	}

	private void ClickDetail(GameObject go)
	{
		ToolVO toolVO = new ToolVO();
		toolVO = MoreUtil.PackVo("201300022");
		toolVO.packType = (int)PackIndex.Material;
		ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, toolVO);
	}

	private void upgrade(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sSoulWeaponSkillUpgrade", SoulWeaponSkillUtil.SkillIDList[index]);
	}

	private void setOriData()
	{
		// Record for a locked skill: level 1 and not at max level, so the columns read Lv.1 and
		// Lv.2.
		Proto51403404 placeholder = new Proto51403404();
		placeholder.is_max_level = 0;
		placeholder.skill_level = 1;
		placeholder.is_max_level = 0;
		setData(placeholder);
	}

	internal void setData(Proto51403404 msg)
	{
		skillName.text = SoulWeaponSkillUtil.getSkillName(SoulWeaponSkillUtil.SkillIDList[index]);
		skillName1.text = SoulWeaponSkillUtil.getSkillName(SoulWeaponSkillUtil.SkillIDList[index]);
		// Example: skill_level 3 below max shows Lv.3 and Lv.4, with description index 2 as
		// current and 3 as next. At max, both sides show Lv.3 with the current description for
		// index 2.
		lblCurrLvl.text = "Lv." + msg.skill_level;
		if (msg.is_max_level == 0)
		{
			lblNextLvl.text = "Lv." + (msg.skill_level + 1);
		}
		else
		{
			lblNextLvl.text = "Lv." + msg.skill_level;
		}
		lblDesc.text = "[52360b]" + SoulWeaponSkillUtil.getSkillDesc(SoulWeaponSkillUtil.SkillIDList[index], msg.skill_level - 1, isCurr: true);
		if (msg.is_max_level == 0)
		{
			lblDesc1.text = "[52360b]" + SoulWeaponSkillUtil.getSkillDesc(SoulWeaponSkillUtil.SkillIDList[index], msg.skill_level, false);
		}
		else
		{
			lblDesc1.text = "[52360b]" + SoulWeaponSkillUtil.getSkillDesc(SoulWeaponSkillUtil.SkillIDList[index], msg.skill_level - 1, isCurr: true);
		}
		// Below max, the cost line names material 201300022 with the required count. At max, it is
		// replaced by a larger message moved down to y -260, where the hidden button sits, and its
		// collider is switched off.
		int costItem = msg.cost_item;
		if (msg.is_max_level == 0)
		{
			lblCost.text = "[52360b]" + LanUtil.StringProfile(LanUtil.getValue(110391), ToolUtil.makeMaterialString("201300022", costItem, lblCost, 2));
		}
		else
		{
			lblCost.text = "[00ff00]已达最高级[-]";
			lblCost.fontSize = 30;
			lblCost.transform.localPosition = new Vector3(305f, -260f);
			bc.enabled = false;
		}
		lblCost.gameObject.SetActive(active);
		// The upgrade button needs both an unlocked skill and a level below max.
		btnUpgrade.gameObject.SetActive(active && msg.is_max_level == 0);
		if (!active)
		{
			// Lock image for the skill's position, the same art the main window's skill slot uses,
			// tracked for cleanup.
			UIAtlasSimpleBg lockImage = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("heart", "lbl" + (index + 1), "uiatlas"), 307f, -250f, 1, 1, 0f);
			lockImage.depth = 2;
			cleanList.Add(lockImage);
		}
	}

	public override void destroy()
	{
		for (int i = 0; i < cleanList.Count; i++)
		{
			cleanList[i].Clean();
		}
		cleanList.Clear();
		base.destroy();
		// Refreshes the main window and shows its model again, which Skill.openSkillPanel hid
		// before opening this window.
		AppFacade.getInstance().SendNotification("sSoulWeaponInfo");
		AppFacade.getInstance().SendNotification("sSoulWeaponShowModel", true);
	}

	public void showWindow(int index, bool active)
	{
		// initUI reads index and active, so both are set before show.
		this.index = index;
		this.active = active;
		base.show();
	}

	public static SoulWeaponSkillWindow getInstance()
	{
		if (instance == null)
		{
			// Created once on a new GameObject and reused by later calls.
			instance = new GameObject().AddComponent<SoulWeaponSkillWindow>();
			instance.name = "SoulWeaponSkillWindow";
		}
		return instance;
	}
}
