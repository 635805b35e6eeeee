/*
 * Lists faction skills in a drag list and shows the details of a selected skill. OnStart registers
 * a mediator and builds the UI. initUI ends in setData, which fills the list from the
 * "factionSkill" config at level 1, then sends the "sFactionSkill" notification after a 0.2 s
 * delay. Level replies arrive through returnSkills and returnUpgradeSkills, which push each level
 * into the matching cell through updateSingleItem. returnClickSkill fills the detail panel. The
 * window is a lazily created singleton, and destroy clears it and removes the mediator.
 */
using UnityEngine;
using System.Collections;
using System;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;

public class FactionSkillWindow : Window
{
	/// <summary>
	/// Set by getInstance and cleared in destroy, so the next getInstance builds a fresh window.
	/// </summary>
	private static FactionSkillWindow instance = null;
    private UILabel descLabel;
    private UILabel copperDonateTips;
    private UILabel glodDonateTips;
    public DragList dragList;
    private UIAtlasSimpleBg skillImage;
    private UILabel skillNameText;
    private UILabel currentSkillLvText;
    private UILabel nextLvText;
    private UILabel needText;
    private UILabel donateText;
    private UILabel currentCopperText;
    private UILabel roleTipsText;
    private UISprite bg;
    /// <summary>
    /// Holds the last id/level list from returnSkills, so returnInitItem can later reapply one
    /// skill's level.
    /// </summary>
    private List<ProtoPairObj> AllListleftCountData;
    /// <summary>
    /// Number of entries in the last returnSkills list.
    /// </summary>
    public int length = 0;

	public FactionSkillWindow()
	{

	}

	/// <summary>
	/// The mediator is registered before initUI runs; setData, at the end of initUI, schedules the
	/// first skill request.
	/// </summary>
	protected override void OnStart()
	{
		setWidgetsAreStatic( false );
		AppFacade.getInstance().RegisterMediator(new FactionSkillMediator(this));

        initUI();

	}

	protected override void OnLaterStart()
	{
		base.OnLaterStart ();
		imageContain.gameObject.transform.localPosition = new Vector3(10,-10,0);
		content.gameObject.transform.localPosition = new Vector3(10,-60,0);
	}

    protected void initUI()
    {
		setSize (978, 510);
		updateReaderQ (3400);
		// 改名（容易调试看名字）
		this.gameObject.name = "FactionSkillWindow";
        // The offset uses w and h, so this line comes after setSize(978, 510).
        setLocation(-w/2, h/2 + 46, -10);
        // setData reads FactionUtil.skillConfig, so the config must be loaded before setData runs
        // at the end of initUI.
        FactionUtil.skillConfig = ConfigManager.getInstance().getMiniJson("factionSkill");
        
        //background
        bg = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard11", 0, 0);
        bg.transform.localPosition = new Vector3(320, -308, 0.1f);
        bg.SetDimensions(562, 452);
        // This baseboard is hidden but still acts as the parent of the title backgrounds and
        // separator lines below.
        bg.enabled = false;

        //title background left
        UISprite titleBG0 = UICreate.createUISprite(bg.gameObject, "defaultBaseboard14", -6, -236);
        titleBG0.SetDimensions(580, 26);
        titleBG0.SetDimensions(584, 25);
        UISprite titleBG1 = UICreate.createUISprite(bg.gameObject, "defaultBaseboard11", 466, -12);
        titleBG1.SetDimensions(328, 472);

        UISprite titleBG2 = UICreate.createUISprite(bg.gameObject, "defaultBaseboard3", 466, -68);
        titleBG2.SetDimensions(320, 346);

        UISprite titleBG3 = UICreate.createUISprite(bg.gameObject, "defaultBaseboard6", 466, 164);
        titleBG3.SetDimensions(320, 110);

        UISprite titleBG4 = UICreate.createUISprite(bg.gameObject, "titleBg1", 466, 81);
        titleBG4.SetDimensions(308,30);
        titleBG4.type = UISprite.Type.Sliced;

        UILabel titleText0 = UICreate.createLabel(titleBG4.gameObject, "技能属性", 0, 0, 100, 30, 20);
        titleText0.pivot = UIWidget.Pivot.Center;
        titleText0.transform.localPosition = new Vector2(0, 0);

        UISprite labelImage = UICreate.createUISprite(titleBG1.gameObject, "single_grid", -99, 182);
        labelImage.SetDimensions(80, 80);

        int[] titleBG2PosYArr = { -300, -380, 60 };
        // Two separators are drawn, each at titleBG2PosYArr[i] + 308, which gives y = 8 and y =
        // -72 inside titleBG1.
        for (int i = 0; i < 2; i++)
        {
            UISprite cutoffLine = UICreate.createUISprite(titleBG1.gameObject, "cutoffRule", 0, titleBG2PosYArr[i] + 308);
            cutoffLine.SetDimensions(300, 2);
            cutoffLine.depth = 1;
        }

        
        if (dragList == null)
        {
			// The list is built only once; if it already exists it is kept as is.
			dragList = new DragList(content, new Vector4(243, -186, 620, 445), DragList.Horizontal, "dragList");
			dragList.setCell<FactionSkillListItem> (150,296, 2,2, 90, -30);
			dragList.setLocation (82, -70, 0);
			dragList.isHorizontalPage = false;
			dragList.setBarLocation (586, -246, -1);
			dragList.setBarVisible(false);				//不显示滚动轮
			dragList.depth = getParentDepth () + 1;
		}
        skillImage = UICreate.createUIAtlasSimpleBg(titleBG1.gameObject, "", 337, 0, 70, 70, 0);
        skillImage.setLocation(-99, 182, 0);
        skillImage.setDepth(1);

        skillNameText = UICreate.createLabel(content, "", 736, -91, 100, 30, 20);
        skillNameText.name = "skillNameText";
        skillNameText.color = new Color(1, 1, 1, 255);
        skillNameText.transform.localScale = new Vector3(1, 1, 1);
        skillNameText.effectStyle = UILabel.Effect.None;
        skillNameText.fontSize = 22;

        currentSkillLvText = UICreate.createLabel(content, "", 643, -150, 100, 30, 20);
        currentSkillLvText.name = "currentSkillLvText";
        currentSkillLvText.lineWidth = 160;
        currentSkillLvText.transform.localScale = new Vector3(1, 1, 1);
        currentSkillLvText.overflowMethod = UILabel.Overflow.ResizeHeight;
        currentSkillLvText.SetDimensions(300, 60);
        currentSkillLvText.transform.localPosition = new Vector3(643, -228, 0);
        currentSkillLvText.spacingY = 8;
        currentSkillLvText.effectStyle = UILabel.Effect.None;
        currentSkillLvText.fontSize = 22;

        nextLvText = UICreate.createLabel(content, "", 643, -239, 100, 30, 20);
        nextLvText.name = "nextLvText";
        nextLvText.lineWidth = 160;
        nextLvText.transform.localScale = new Vector3(1, 1, 1);
        nextLvText.overflowMethod = UILabel.Overflow.ResizeHeight;
        nextLvText.SetDimensions(300, 100);
        nextLvText.transform.localPosition = new Vector3(643, -308, 0);
        nextLvText.spacingY = 5;
        nextLvText.effectStyle = UILabel.Effect.None;
        nextLvText.fontSize = 22;

        needText = UICreate.createLabel(content, "", 643, -354, 100, 30, 20);
        needText.name = "needText";
        needText.lineWidth = 160;
        needText.transform.localScale = new Vector3(1, 1, 1);
        needText.overflowMethod = UILabel.Overflow.ResizeHeight;
        needText.SetDimensions(207, 112);
        needText.transform.localPosition = new Vector3(643, -416, 0);
        needText.spacingY = 5;
        needText.effectStyle = UILabel.Effect.None;
        needText.fontSize = 22;

        donateText = UICreate.createLabel(content, "", 50, -435, 100, 30, 20);
        donateText.name = "donateText";
        donateText.lineWidth = 200;
        donateText.overflowMethod = UILabel.Overflow.ResizeHeight;
        donateText.transform.localScale = new Vector3(1, 1, 1);
        donateText.transform.localPosition = new Vector3(47, -498, 0);
        donateText.spacingY = 5;
        donateText.effectStyle = UILabel.Effect.None;
        donateText.fontSize = 22;

        // Clicking this label calls onTipClick, which opens IntroduceWindow with the
        // "factionSkillTips" entry from FactionUtil.config.
        roleTipsText = UICreate.createHyLabel(content, LanUtil.getValue(100666), 892, -476, onTipClick);
        roleTipsText.effectStyle = UILabel.Effect.None;

        setData();
    }

    void onTipClick(GameObject go)
    {
        IntroduceWindow.getInstance(FactionUtil.config["factionSkillTips"].ToString(), -1L).show();
    }

    /// <summary>
    /// For each id in the config's "ids" list, a FactionSkillItemVO is built from that skill's
    /// level-1 entry. "price" is a pair [money type, amount], so [1, 500] gives moneyType 1 and
    /// price 500. Numbers go through Convert.ToInt16, so values above 32767 throw
    /// OverflowException. If there is no "ids" list, the drag list is set to empty.
    /// </summary>
    public void setData()
    {
		List<object> data = new List<object>();
		
		List<object> skillIdsArr = FactionUtil.skillConfig["ids"] as List<object>;
        if (skillIdsArr != null)
		{
			for(int i = 0; i < skillIdsArr.Count; i++)
			{
				FactionSkillItemVO vo = new FactionSkillItemVO();
				Dictionary<string, object> skillItemConfig = FactionUtil.skillConfig[(String)skillIdsArr[i]] as Dictionary<string, object>;
		
				vo.id = (String)skillIdsArr[i];
				vo.name = (String)skillItemConfig["name"];
				// Every entry starts at level 1; real levels arrive later through
				// updateSingleItem.
				vo.lv = 1;
                Dictionary<string, object> skillLvConfig = skillItemConfig[vo.lv.ToString()] as Dictionary<string, object>;
				List<object> priceArr = skillLvConfig["price"] as List<object>;
	            vo.moneyType = Convert.ToInt16(priceArr[0]);
	            vo.price = Convert.ToInt16(priceArr[1]);
	            vo.donateCost = Convert.ToInt16(skillLvConfig["donateCost"]);
	            vo.factionLv = Convert.ToInt16(skillLvConfig["factionLv"]);
	            vo.desc = skillLvConfig["desc"].ToString();

				data.Add(vo);
			}
		}
		
		dragList.setListData(data);
        // Invoke finds the method by its name string, so renaming reqData without changing this
        // string stops the request.
        this.Invoke("reqData",0.2f);
    }

    private void reqData()
    {
        AppFacade.getInstance().SendNotification("sFactionSkill");
    }

    /// <summary>
    /// vo.lv is the next level to learn, so the current level shown is vo.lv - 1. Example: if
    /// factionMaxLv is 10, lv 21 counts as maxed, with no requirements and fixed text, while lv 20
    /// still lists level 20's needs. Each requirement line is red when unmet and white when met.
    /// </summary>
    public void returnClickSkill(FactionSkillItemVO vo)
    {
        skillImage.Url = UrlManager.ModuleAtlasPath("faction","skill"+vo.id, "uiatlas");
        skillNameText.text = vo.name + LanUtil.getValue(9);

        if (vo.lv > Convert.ToInt32(FactionUtil.config["factionMaxLv"]) * 2)
        {
            currentSkillLvText.text = string.Format(LanUtil.getValue(100668), vo.lv - 1) + "\n";
            currentSkillLvText.text += "[ffffff]" + vo.currDesc.ToString() + "[-]";
            nextLvText.text = "[ffffff]" +LanUtil.getValue(10) + "[-]";
            needText.text = "";
        }
        else
        {
            currentSkillLvText.text = string.Format(LanUtil.getValue(100668), vo.lv - 1) + "\n";
            // Current level 0 means the skill has not been learned, so a fixed text replaces
            // currDesc.
            if (vo.lv-1 == 0)
            {
                currentSkillLvText.text += LanUtil.getValue(100669);
            }
            else
            {
                currentSkillLvText.text += vo.currDesc.ToString();
            }
            nextLvText.text = string.Format(LanUtil.getValue(100670), vo.lv)+"\n[ffffff]"+ vo.desc +"[-]";

            needText.text = LanUtil.getValue(100671) + "\n";

            // The player's faction level is compared with the skill's required faction level.
            if (PlayerData.getInstance().data.factionVo.lvl < vo.factionLv)
            {
                needText.text += "[ff0000]" + LanUtil.getValue(100672) + vo.factionLv + LanUtil.getValue(100660) + "[-]\n";
            }
            else
            {
                needText.text += "[ffffff]" + LanUtil.getValue(100672) + vo.factionLv + LanUtil.getValue(100660) + "[-]\n";
            }

            // The donation check uses FactionUtil.currentDonate, the same value shown in
            // donateText.
            if (FactionUtil.currentDonate < vo.donateCost)
            {
                needText.text += "[ff0000]" + LanUtil.getValue(100673) + vo.donateCost + "[-]\n";
            }
            else
            {
                needText.text += "[ffffff]" + LanUtil.getValue(100673) + vo.donateCost + "[-]\n";
            }

            // A negative moneyType adds no price line; otherwise moneyType indexes MONEY_TYPE_ARR
            // for the currency name.
            if(vo.moneyType >= 0)
            {
                if (!MoneyConfig.isEnoughMoney(vo.price, vo.moneyType))
                {
                    needText.text += "[ff0000]" + MoneyConfig.MONEY_TYPE_ARR[vo.moneyType] + ":" + vo.price + "[-]";
                }
                else
                {
                    needText.text += MoneyConfig.MONEY_TYPE_ARR[vo.moneyType] + ":" + vo.price;
                }
            }
            
            
        }
    }

    /// <summary>
    /// data["list"] must hold a List&lt;ProtoPairObj&gt; of (skill id, level) pairs. A value of
    /// another type throws on the cast, and a missing key throws NullReferenceException at Count.
    /// </summary>
    public void returnSkills(Hashtable data)
    {
		donateText.text = LanUtil.getValue(100667) + FactionUtil.currentDonate;
		
		List<ProtoPairObj> tempArr = (List<ProtoPairObj>)data["list"];
        AllListleftCountData = tempArr;
        length = tempArr.Count;
        ProtoPairObj tempTable = null;
		for(int i = 0; i < length; i++)
		{
			tempTable = tempArr[i];
            updateSingleItem(tempTable.obj_id, tempTable.obj_value);
        }
    }

    public void returnUpgradeSkills(Hashtable data)
    {
        donateText.text = LanUtil.getValue(100667) + FactionUtil.currentDonate;
        updateSingleItem((int)data["id"], (int)data["lv"], true, true);
    }

    /// <summary>
    /// Reapplies the stored level for one skill, passing isSetData false. Ids are compared as
    /// strings. Nothing happens before the first returnSkills.
    /// </summary>
    public void returnInitItem(string id)
    {
        if (AllListleftCountData != null)
        {
            ProtoPairObj item = null;
            int len = AllListleftCountData.Count;
            for (int i = 0; i < len; i++)
            {
                item = AllListleftCountData[i];
                if (id == item.obj_id.ToString())
                {
                    updateSingleItem(item.obj_id, item.obj_value, false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Searches the list's cells in order and updates only the first FactionSkillListItem whose id
    /// matches. Other cell types are skipped, and an id with no matching cell changes nothing.
    /// </summary>
    private void updateSingleItem(int id, int lv , bool isSetData=true,bool isUpgrageData = false)
    {
        List<ListCell> cells = dragList.list.cellList;
        FactionSkillListItem sigleItem = null;
        for (int i = 0, l = cells.Count; i < l; i++)
        {
            sigleItem = cells[i] as FactionSkillListItem;
            if (sigleItem != null && sigleItem.isThisId(id.ToString()))
            {
                sigleItem.updateData(lv, isSetData, isUpgrageData);
                break;
            }
        }
    }

    /// <summary>
    /// The game object may have been deactivated by hide, so it is reactivated before show.
    /// </summary>
    public void callShow()
    {
        this.gameObject.SetActive(true);
        show();
    }

	public static FactionSkillWindow getInstance()
	{
		
		// On the first call, a new GameObject is created at z = -5 and the window is attached to
		// it; later calls return that same window.
		if( instance == null) 
		{
			GameObject mapIconWinObj = new GameObject();
			instance = mapIconWinObj.AddComponent<FactionSkillWindow>();
			mapIconWinObj.name = "FactionSkillWindow";
			mapIconWinObj.transform.localPosition = new Vector3(0, 0, -5f);	
		}
		return instance;		
	}
	
	/// <summary>
	/// Releases the list and skill image, clears the singleton, and removes the mediator by its
	/// name string before the base destroy.
	/// </summary>
	public override void destroy()
	{
        dragList.dispose();
        dragList = null;
        skillImage.Clean();
        skillImage = null;
        instance = null;

        AppFacade.getInstance().RemoveMediator("FactionSkillMediator");
		base.destroy ();
	}
	
	/// <summary>
	/// Only deactivates the window; the singleton and its widgets stay for callShow.
	/// </summary>
	public void hide()
	{
		this.gameObject.SetActive( false );
	}
}
