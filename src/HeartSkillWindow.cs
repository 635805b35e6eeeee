/*
 * A singleton window that shows one of four skills, picked by index, as a current-level versus
 * next-level comparison with an upgrade cost. showWindow stores the index and the unlocked flag
 * before show() triggers OnStart. OnStart builds the widgets and requests that skill's info. The
 * reply arrives through setData. For a locked skill, a level-1 placeholder is shown after 0.1 s,
 * and the cost and button stay hidden. Upgrading and closing both ask for the level info again.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class HeartSkillWindow : Window
{
	/// <summary>
	/// Created on first getInstance. Its GameObject is reused on later calls.
	/// </summary>
	private static HeartSkillWindow instance;
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private UILabel lblCurrLvl;
	private UILabel lblNextLvl;
    private UILabel lblCost;
	private UILabel lblDesc;
    private UILabel lblDesc1;
    private UILabel lblDisable;
	private Button btnUpgrade;
    private UILabel skillName;
    private UILabel skillName1;
    private UIAtlasSimpleBg skillUnlockLevel;

    private BoxCollider bc;

	private bool isCreate = false;
	/// <summary>
	/// Set by showWindow before show(). When false, the skill is treated as locked: cost and button
	/// are hidden and an unlock-level image is added.
	/// </summary>
	private bool active = false;

    private int index = 0;//0-3:skillIcon 

    /// <summary>
    /// The index selects one of these four skill ids for every request and description lookup.
    /// </summary>
    private List<int> skillIdList = new List<int>() { 420000021, 420000022, 420000023, 420000024 };

	protected override void OnStart()
	{
		initUI();
	}

	private void initUI()
	{
		setSize(636, 350);
		setBGStyle("defaultBaseboard0");

        UISprite titleBg = UICreate.createUISprite(content, "titleBg1", 318, 18);
        titleBg.SetDimensions(314, 33);

        UISprite bg = UICreate.createUISprite(content, "defaultBaseboard10", 318, -110);
        bg.SetDimensions(590, 222);

		UILabel lblTitle = UICreate.createLabel(content, LanUtil.getValue(111810), 262, 17, 100, 30, 20);
		lblTitle.fontSize = 25;
        lblTitle.depth = 1;

        skillName = UICreate.createLabel(content, LanUtil.getValue(111801), 95, -25, 100, 30, 20);
        skillName.depth = 3;

        skillName1 = UICreate.createLabel(content, LanUtil.getValue(111801), 415, -25, 100, 30, 20);
        skillName1.depth = 3;

        UISprite left = UICreate.createUISprite(content, "defaultBaseboard6", 147, -111);
        left.SetDimensions(227, 127);
        left.depth = 1;

        UISprite right = UICreate.createUISprite(content, "defaultBaseboard6", 485, -111);
        right.SetDimensions(227, 127);
        right.depth = 1;

        UISprite bottomTitle = UICreate.createUISprite(content, "titleBg1", 318, -25);
        bottomTitle.SetDimensions(534, 33);
        bottomTitle.depth = 1;

        UISprite arrow = UICreate.createUISprite(content, "rightArrow", 318, -110);
        arrow.depth = 1;
        arrow.SetDimensions(100, 57);

		lblCurrLvl = UICreate.createLabel(content, "", 180, -27, 100, 30, 20);
        lblCurrLvl.depth = 2;
		lblCurrLvl.name = "lblCurrLvl";
		lblCurrLvl.color = Color.green;
        lblCurrLvl.effectStyle = UILabel.Effect.None;

		lblNextLvl = UICreate.createLabel(content, "", 500, -27, 100, 30, 20);
        lblNextLvl.depth = 2;
		lblNextLvl.name = "lblNextLvl";
        lblNextLvl.color = Color.green;
        lblNextLvl.effectStyle = UILabel.Effect.None;

        btnUpgrade = UICreate.createButton(content, LanUtil.getValue(105429), 318, -258, 125, 60, 24);
        btnUpgrade.setSize(108, 50);
        btnUpgrade.FontSize = 24;
		btnUpgrade.onClick = upgrade;

		lblCost = UICreate.createYellowLabel1(content, "", 220, -200, 100, 30, 20);
		lblCost.depth = 2;
		lblCost.name = "lblCost";
		bc = lblCost.gameObject.AddComponent<BoxCollider>();
		UIEventListener.Get(bc.gameObject).onClick = ClickDetail;
        // The collider is sized 0.5 s after creation, in setBoxCollider.
        Invoke("setBoxCollider",0.5f);

        lblDesc = UICreate.createYellowLabel1(content, "", 36, -110, 100, 30, 20);
        lblDesc.name = "lblDesc";
        lblDesc.depth = 3;
        lblDesc.overflowMethod = UILabel.Overflow.ClampContent;
        lblDesc.SetDimensions(227, 127);
        lblDesc.effectStyle = UILabel.Effect.None;
        lblDesc.spacingY = 5;

        lblDesc1 = UICreate.createYellowLabel1(content, "", 374, -110, 100, 30, 20);
        lblDesc1.name = "lblDesc1";
        lblDesc1.depth = 3;
        lblDesc1.overflowMethod = UILabel.Overflow.ClampContent;
        lblDesc1.SetDimensions(227, 127);
        lblDesc1.effectStyle = UILabel.Effect.None;
        lblDesc1.spacingY = 5;

		// Asks for this skill's level data. The reply is expected to come back through setData.
		AppFacade.getInstance().SendNotification("sHeartSkillInfo", skillIdList[index]);
        // A locked skill still gets content, from a level-1 placeholder built in setOriData.
        if (!active)
            Invoke("setOriData", 0.1f);
	}

    /// <summary>
    /// Click area of 120×40, centred 100 units to the right of the cost label's origin.
    /// </summary>
    void setBoxCollider()
    {
        bc.center = new Vector3(100, 0);
        bc.size = new Vector3(120, 40, 0);
    }

	private void ClickDetail(GameObject go)
	{
		ToolVO toolVo = new ToolVO();
		toolVo = MoreUtil.PackVo("201300015");
		toolVo.packType = (int)PackIndex.Material;
		ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, toolVo);
	}

	private void upgrade(GameObject go)
	{
        // The heart info request follows the skill upgrade so the property panel refreshes too.
        AppFacade.getInstance().SendNotification("sUpgradeHeartSkill", skillIdList[index]);
        AppFacade.getInstance().SendNotification("sHeartInfo");
	}

    void setOriData()
    {
        Proto.Proto51403102 msg = new Proto.Proto51403102();
        msg.is_max_level = 0;
        msg.skill_level = 1;
        msg.is_max_level = 0;

        setData(msg);
    }

	/// <summary>
	/// Fills the window from a skill reply. Level L shows detail entry L-1 as current and entry L
	/// as next. Example: level 3 shows entries 2 and 3. At max level both sides show entry L-1 and
	/// the next label repeats Lv.L.
	/// </summary>
	internal void setData(Proto.Proto51403102 msg)
    {
        skillName.text = LanUtil.getValue(111801 + index);
        skillName1.text = LanUtil.getValue(111801 + index);
		lblCurrLvl.text = "Lv."+msg.skill_level;
		if (msg.is_max_level == 0)
			lblNextLvl.text = "Lv."+(msg.skill_level + 1);
		else
			lblNextLvl.text ="Lv."+ msg.skill_level;

        FontConfig.changeNumLabel(lblDesc,HeartUtil.getSkillDesc(skillIdList[index], msg.skill_level - 1, true),20);
        if (msg.is_max_level == 0)
            FontConfig.changeNumLabel(lblDesc1, HeartUtil.getSkillDesc(skillIdList[index], msg.skill_level, false), 20);
        else
            FontConfig.changeNumLabel(lblDesc1, HeartUtil.getSkillDesc(skillIdList[index], msg.skill_level - 1, true), 20);

		// Only the cost_item field is used for the price. Below max it is wrapped in the shared
		// cost template.
		int cost = msg.cost_item;
        if (msg.is_max_level == 0)
			FontConfig.changeNumLabel(lblCost, LanUtil.StringProfile(LanUtil.getValue(110391), ToolUtil.makeMaterialString("201300015",cost,lblCost,2,true)), 20);
        else
        {
            lblCost.text = "[00ff00]" + LanUtil.getValue(105446) + "[-]";
            lblCost.fontSize = 30;
            lblCost.transform.localPosition = new Vector3(233, -250);
            // At max there is nothing to buy, so the material-detail click is turned off.
            bc.enabled=false;
        }
		
        // Visibility is applied after the text, so a locked skill keeps its text but hides the
        // cost, and the button appears only when unlocked and below max.
        lblCost.gameObject.SetActive(active);
        btnUpgrade.gameObject.SetActive(active && msg.is_max_level == 0);

        if (!active)
        {
            // Loads unlock image "lbl1" to "lbl4" from the "heart" atlas by index + 1. It is
            // stored in cleanList so destroy can release it.
            UIAtlasSimpleBg skillUnlockLevel = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("heart", "lbl" + (index + 1), "uiatlas"), 307, -250);
            skillUnlockLevel.depth = 2;
            cleanList.Add(skillUnlockLevel);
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
		// Closing the window requests fresh level info so other views update after skill changes.
		AppFacade.getInstance().SendNotification("sHeartInfo");
	}

    /// <summary>
    /// Both values must be stored before show(), because OnStart reads them when building the
    /// content.
    /// </summary>
    public void showWindow(int index, bool active)
    {
        this.index = index;
        this.active = active;
        show();
    }
	public static HeartSkillWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<HeartSkillWindow>();
			go.name = "HeartSkillWindow";
		}
		return instance;
	}
}
