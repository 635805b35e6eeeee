/*
 * Builds the panel for entry "24000" of the "fuben" config with four FiveElementsCell tiers, a
 * centered reward row and a team button. It also shows a daily-entries label in place of a stamina
 * display. initUI picks the highest tier the player's level allows and selects it through
 * onChange. onChange sets the shared index that onTeam and mopup read, rebuilds the rewards and
 * reads the remaining entries from a ProtoScriptInfo stored in the config.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using PureMVC.Core;

using AssemblyCSharp;

using Proto;

public class FiveElementsPanel : MonoBehaviour
{
    Button btnTeam;
    Button btnMopup;
    UISprite btnPlus;
    UILabel lblMoney;
    UILabel lblScore;
    UISprite selectBg;

    private UIAtlasSimpleBg[] line = new UIAtlasSimpleBg[3];
    private int index = 0;

    GameObject container;
    GameObject menu;
	
	
	object config;
	List<FiveElementsCell> list;
	
	/// <summary>
	/// Shows today's remaining entries for the selected tier.
	/// </summary>
	UILabel lblTime;

    void Start()
    {
		initUI();
    }
	void initUI()
	{
		
		config = ConfigManager.getInstance().getMiniJson("fuben");
		
		config = JsonUtil.getMiniObject(config,"24000");
		
        UICreate.createUISprite(base.gameObject, "defaultBaseboard10", 0, 60).SetDimensions(936, 284);
        UICreate.createUISprite(base.gameObject, "defaultBaseboard4", 0, -144).SetDimensions(810, 123);
        UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("extraFuben","boardFrame","uiatlas"), 0, 60, 900, 270).setDepth(1); 
        UICreate.createHyLabel(base.gameObject, "规则说明", -420, -274, onTips).effectStyle = UILabel.Effect.None;
        lblScore = UICreate.createNormalLabel(base.gameObject, "", 0, 0, 150, 30, 20);
        lblScore.pivot = UIWidget.Pivot.Right;
        lblScore.transform.localPosition = new Vector3(-60, -270);
        btnTeam = UICreate.createButton(base.gameObject, "开始组队", 0, -250,125,60,24);
        btnTeam.FontSize = 22;
        btnTeam.effectStyle(UILabel.Effect.None, Color.white);
        btnTeam.onClick = onTeam;
        selectBg = UICreate.createUISprite(base.gameObject, "cellSelect", -333, 60);
        selectBg.depth = 4;
        selectBg.SetDimensions(230, 266);
        // Created at one spot and then moved to (-370, -125). ResizeHeight with width 300 lets
        // longer text wrap downward.
        lblTime = UICreate.createYellowLabel(base.gameObject, "",111 , -270, 100, 30, 20);
        lblTime.transform.localPosition = new Vector3(-370,-125);
		lblTime.overflowMethod = UILabel.Overflow.ResizeHeight;
        lblTime.SetDimensions(300,10);

        // Keeps the last tier whose "lvl1".."lvl4" requirement is met; if none is met, index stays
        // 0.
        for (int i = 0; i < 4; i++)
        {
            if (PlayerData.getInstance().data.lvl >= JsonUtil.getInt(config, "lvl" + (i + 1)))
            {
                index = i;
            }
        }

        // onChange runs inside this loop for the preselected cell, so lblTime and selectBg must
        // already exist here.
        for (int i = 0; i < 4; i++)
        {
            FiveElementsCell c = UICreate.create<FiveElementsCell>(base.gameObject, -333 + i * 222, 60);
            c.type = i + 1;
            UIEventListener.Get(c.gameObject).onClick = onChange;
            if (i == index)
            {
                onChange(c.gameObject);
            }
        }

        for (int i = 0; i < 3; i++)
        {
            line[i] = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("extraFuben","line","uiatlas"), -222 + i * 222, 60, 1, 1, 0);
            line[i].SetDimensions(1, 256);
			line[i].setDepth(3);
        }

        if (NewBieUtil.curGuideFun == "24000")
        {
            NewBieUtil.GuideOver();
        }
	}
    
    void onChange(GameObject g)
    {
        selectBg.transform.parent = g.transform;
        selectBg.transform.localPosition = Vector3.zero;
        index = g.GetComponent<FiveElementsCell>().type - 1;

        List<object> awards = JsonUtil.getMiniObject(config,"award." + index) as List<object>;
        if (container != null)
        {
            GameObject.Destroy(container);
        }

        // The row is first placed at x 0 and then moved horizontally once the icon count is known.
        container = UICreate.createGameObject(base.gameObject, 0, -145);

        for (int i = 0; i < awards.Count; i++)
        {
            
			ToolVO vo = new ToolVO();
			
			vo = MoreUtil.PackVo(JsonUtil.getString(awards[i], "id"));
			
			vo.bind = JsonUtil.getInt(awards[i], "bind");
			
            ToolImage ti = UICreate.create<ToolImage>(container, i * 93, 0);
			ti.Value = vo;
            ti.showItemCount = false;
            ti.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            ti.setPackImageDepth(1);
			ti.cellType = CellType.Cell_Prop;
			
        }
        // GetPos offsets the row so the icons centre on the panel.
        container.transform.localPosition = new Vector3(GetPos(awards.Count,93), -145);
		
		// The per-tier key is the base plus index*10; for example, index 2 gives "24020". That
		// config entry must hold a ProtoScriptInfo, and "canJoin" must be present. The label reads
		// left_times/canJoin.
		int k = 24000 + index*10;
		Dictionary<string,object> c = config as Dictionary<string,object>;
		ProtoScriptInfo  info = c[k.ToString()] as ProtoScriptInfo ;
		
		lblTime.text =   "今日可以进入次数："+string.Format("{0}/{1}",info.left_times,c["canJoin"].ToString());
    }
    /// <summary>
    /// Returns the x of the first icon so that number icons spaced by space are centred on 0, using
    /// integer division. Example with space 93: 4 icons give -(1 + 0.5)*93 = -139.5, so the icons
    /// sit at ±46.5 and ±139.5. 3 icons give -93, so they sit at -93, 0 and 93.
    /// </summary>
    private float GetPos(int number,int space)
    {
        if(number %2 == 0)
        {
            return -(number/2 - 1 + 0.5f)*space;
        }
        else
        {
            return -(number/2)* space;
        }

    }

    /// <summary>
    /// Checks the level requirement and then requires at least one free bag slot (packCounts minus
    /// currCounts not 0). Only then does it set the team window's id, grade and config statics
    /// before opening it.
    /// </summary>
    void onTeam(GameObject g)
    {
		
        if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(config, "lvl" + (index + 1)))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("110512"));
        }
        else if (PackListUtil.getInstance().packCounts - PackListUtil.getInstance().currCounts == 0)
        {
            OperateAlert.getInstance().show("请预留1格背包空间后挑战");
        }
        else
        {
            FuBenTeamWindow.selectedId = 24000;
            FuBenTeamWindow.grade = index;
            FuBenTeamWindow.myData = config as Dictionary<string, object>;
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenTeam"));
        }
    }

    /// <summary>
    /// Needs vipType + 1 - 100 to be at least 5 and at least 10 gold plus bound gold combined;
    /// otherwise it offers recharge. It sets MyAlert's button texts before the confirmation, and
    /// mopup runs on OK.
    /// </summary>
    void onMopup(GameObject g)
    {
        if (PlayerData.getInstance().data.vipType + 1 - 100 < 5)
        {
            OperateAlert.getInstance().show("vip等级不足");
            return;
        }
        if (PlayerData.getInstance().data.moneyData.gold + PlayerData.getInstance().data.moneyData.bind_gold < 10)
        {
            MyAlert.getInstance().showWindow(LanUtil.getValue(101305), onRecharge, LanUtil.getValue(100614));
            return;
        }
        string str = "";
        if (index == 0)
        {
            str = LanUtil.getValue("110543");
        }
        if (index == 1)
        {
            str = LanUtil.getValue("110544");
        }
        if (index == 2)
        {
            str = LanUtil.getValue("110545");
        }
        if (index == 3)
        {
			str = LanUtil.getValue("110546");
        }
        MyAlert.cancelEnable = true;
        MyAlert.OK_STR = LanUtil.getValue("102391");
        MyAlert.CANCEL_STR = LanUtil.getValue("102392");
        MyAlert.getInstance().showWindow(LanUtil.getValue("102395") + "五行试练" + str + "？", mopup);
    }

    void mopup()
    {
        // Each tier adds 10 to the base id; for example, index 3 gives 24030.
        FuBenMopupWindow.selectedId = 24000 + index * 10;
        AppFacade.getInstance().SendNotification("sFubenMopup", FuBenMopupWindow.selectedId);
    }

    void onRecharge()
    {
        if (MainWinUtil.isOpenCharge) AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow"));
        else OperateAlert.getInstance().show(LanUtil.getValue(102219));
    }
	
	void onTips(GameObject go)
	{
		IntroduceWindow.getInstance(LanUtil.getValue("111301"), -1).show();
	}
}
