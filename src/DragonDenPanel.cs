/*
 * Builds the panel for entry "22000" of the "fuben" config: four difficulty cells, reward icons
 * for the selected cell, a stamina label, team and mopup buttons, and a stamina popup menu. Start
 * picks the highest tier the player's level allows and selects it through onChange. onChange sets
 * the shared index that refresh, onTeam, onMopup and mopup all read. refresh then runs every half
 * second. The popup menu opens from the plus sprite, and Update together with onClick decide when
 * it closes.
 */
using System.Collections.Generic;

using UnityEngine;
using PureMVC.Core;

using AssemblyCSharp;

public class DragonDenPanel:MonoBehaviour
{
    Button btnTeam;
    Button btnMopup;
    UISprite btnPlus;
    UILabel lblMoney;
    UILabel lblScore;
    UISprite selectBg;

    /// <summary>
    /// Three separators that sit between the four cells, at x = -222, 0 and 222.
    /// </summary>
    private UIAtlasSimpleBg[] line = new UIAtlasSimpleBg[3];

    GameObject container;
    GameObject menu;

    /// <summary>
    /// Zero-based tier, always equal to the selected cell's type minus 1. It is the suffix of the
    /// "strength." and "award." config keys and the step in the mopup id.
    /// </summary>
    private int index = 0;
	
	
	/// <summary>
	/// Holds the "22000" sub-object. onBuy writes "id" and "left_buy_times" into this same object
	/// before handing it to other windows.
	/// </summary>
	object config;

    void Start()
	{
		
		
		config = ConfigManager.getInstance().getMiniJson("fuben");
		
		config = JsonUtil.getMiniObject(config,"22000");
		
        UICreate.createUISprite(base.gameObject, "defaultBaseboard10", 0, 60).SetDimensions(936, 284);
        UICreate.createUISprite(base.gameObject, "defaultBaseboard4", 0, -144).SetDimensions(810,123);
        UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("extraFuben","boardFrame","uiatlas"), 0, 60, 900, 270).setDepth(1); 
        UICreate.createLabel(base.gameObject, "[643a1f]副本人数越多,[ffff00]奖励越好[-],同时难度越高[-]", -159, -188, 100, 30, 20).effectStyle = UILabel.Effect.None;
        UICreate.createHyLabel(base.gameObject, "规则说明", -420, -274, onTips).effectStyle = UILabel.Effect.None;
        lblMoney = UICreate.createYellowLabel(base.gameObject, "10", 111, -270, 100, 30, 20);
        lblScore = UICreate.createNormalLabel(base.gameObject, "", 0, 0, 150, 30, 20);
        lblScore.pivot = UIWidget.Pivot.Right;
        lblScore.transform.localPosition = new Vector3(-60, -270);
        btnPlus = UICreate.createUISprite(base.gameObject, "plus", -24, -265, createMenu);
        UICreate.createUISprite(base.gameObject, "money_3", 89, -267);
        btnTeam = UICreate.createButton(base.gameObject, "开始组队", -117, -235,120,48,24);
        btnTeam.FontSize = 22;
        btnTeam.effectStyle(UILabel.Effect.None, Color.white);
        btnTeam.onClick = onTeam;
        btnMopup = UICreate.createButton(base.gameObject, "扫荡(vip5)", 117, -235, 120, 48, 24);
        btnMopup.FontSize = 22;
        btnMopup.effectStyle(UILabel.Effect.None, Color.white);
        btnMopup.onClick = onMopup;
        selectBg = UICreate.createUISprite(base.gameObject, "cellSelect", -333, 60);
        selectBg.depth = 4;
        selectBg.SetDimensions(230, 266);

        // Keeps the last i whose "lvl1".."lvl4" requirement the player meets; if none is met,
        // index stays 0. Example: requirements 30, 40, 50, 60 and player level 45 give index 1.
        for (int i = 0; i < 4; i++)
        {
            if (PlayerData.getInstance().data.lvl >= JsonUtil.getInt(config, "lvl" + (i + 1)))
            {
                index = i;
            }
        }

        for (int i = 0; i < 4; i++)
        {
            // Cells sit 222 apart at x = -333, -111, 111, 333, which is why selectBg starts at
            // -333. selectBg, lblScore and container handling must exist before this loop, because
            // onChange runs inside it.
            DragonDenCell c = UICreate.create<DragonDenCell>(base.gameObject, -333 + i * 222, 60);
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

        // Ends the newbie guide step when that step points at this dungeon.
        if (NewBieUtil.curGuideFun == "22000")
        {
            NewBieUtil.GuideOver();
        }

        // The first call comes after 0.5 s and then every 0.5 s, so the label follows changes to
        // FuBenUtil.strength without an event.
        InvokeRepeating("refresh", 0.5f, 0.5f);
    }

    /// <summary>
    /// Builds the menu once on first use and only re-shows it later. Its own UIPanel takes a fresh
    /// popup depth so it draws above this panel.
    /// </summary>
    void createMenu(GameObject g)
    {
        if (menu == null)
        {
            menu = UICreate.createGameObject(base.gameObject, 52, -158);
            menu.AddComponent<UIPanel>().depth = PopupUtil.getNewDepth();
            UICreate.createUISprite(menu.gameObject, "cellbg1", 68, -4, onClick).SetDimensions(310, 150);
            UILabel lbl = UICreate.CreateUnderlineLabel(menu, "1 [u]体力购买[-]", -73, 35, onBuy,150,30,22);
            lbl.text = "1 [u]体力购买[-]";
            lbl.color = Color.black;
            lbl.effectStyle = UILabel.Effect.None;
            lbl = UICreate.CreateUnderlineLabel(menu, "2 [u]好友赠送[-]", -73, 3, onGive, 150, 30, 22);
            lbl.text = "2 [u]好友赠送[-]";
            lbl.color = Color.black;
            lbl.effectStyle = UILabel.Effect.None ;
            lbl = UICreate.createNormalLabel(menu, "3 系统每6分钟自动恢复1点\n   vip等级越高,自动恢复上限越高", -73, -18, 300, 50, 22);
            lbl.color = Color.black;
        }
        menu.gameObject.SetActive(true);
    }

    /// <summary>
    /// Clicking the popup background cancels the pending delayed closeMenu, leaving the repeating
    /// refresh running.
    /// </summary>
    void onClick(GameObject g)
    {
        CancelInvoke("closeMenu");
    }

    /// <summary>
    /// Any left press while the menu is visible schedules closeMenu 0.2 s later. A click on the
    /// menu background reaches onClick within that delay and cancels it, so in practice only
    /// presses elsewhere close the menu.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && menu != null && menu.gameObject.activeSelf)
        {
            Invoke("closeMenu", 0.2f);
        }
    }

    void closeMenu()
    {
        menu.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the cost from "strength.&lt;index&gt;" followed by the current stamina, which is green
    /// when it covers the cost and red otherwise. Example: cost 10 with stamina 7 gives "体力:10/7"
    /// with the 7 in red.
    /// </summary>
    void refresh()
    {
        
        if (FuBenUtil.strength >= JsonUtil.getInt(config, "strength." + index))
            lblScore.text = "[643a1f]体力:" + string.Format("{0}/[3ecd22]{1}[-][-]", JsonUtil.getInt(config, "strength." + index), FuBenUtil.strength);
        else
            lblScore.text = "[643a1f]体力:" + string.Format("{0}/[ff0000]{1}[-][-]", JsonUtil.getInt(config, "strength." + index), FuBenUtil.strength);
    }

    /// <summary>
    /// Reparents selectBg onto the clicked cell and resets index from that cell's type. It then
    /// rebuilds the reward row from scratch: it destroys the old container and lays out new icons
    /// 93 px apart. "award.&lt;index&gt;" must be a list for the loop to run.
    /// </summary>
    void onChange(GameObject g)
    {
        selectBg.transform.parent = g.transform;
        selectBg.transform.localPosition = Vector3.zero;
        index = g.GetComponent<DragonDenCell>().type - 1;


        List<object> awards = JsonUtil.getMiniObject(config,"award." + index) as List<object>;
        if (container != null)
        {
            GameObject.Destroy(container);
        }

        container = UICreate.createGameObject(base.gameObject, -185, -132);

        for (int i = 0; i < awards.Count; i++)
        {
            
			// The fresh ToolVO is replaced by the PackVo result for the award id. Only bind is
			// copied over from the award entry.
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

        // Runs immediately so the stamina label shows the new tier's cost without waiting for the
        // next repeating call.
        refresh();
    }

    void onGive(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("friend"));
    }

    /// <summary>
    /// Stores the dungeon id and remaining purchase count in the shared config and hands it to
    /// FuBenListWindow. It sets the buy window's title and purchase cap as statics, and only then
    /// opens the window, because the window reads them.
    /// </summary>
    void onBuy(GameObject g)
    {
        (config as Dictionary<string,object>)["id"] = 22000;
        (config as Dictionary<string, object>)["left_buy_times"] = FuBenUtil.left_strength_buy;
        FuBenListWindow.addSelectData = config;
        FubenBuyWindow.MyTitle = string.Format("[00ff00]{0}[-]{1}", JsonUtil.getString(ConfigManager.getInstance().getMiniJson("fuben"), "22000.name"), "体力购买");
        FubenBuyWindow.MaxCanBuyNum = FuBenUtil.left_strength_buy;
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fubenBuyWindow"));
    }
	
	 /// <summary>
	 /// Checks the level requirement first and then stamina against the tier cost. Only if both
	 /// pass does it set the team window's id, grade and config statics before sending menuOpen.
	 /// </summary>
	 void onTeam(GameObject g)
    {
       
	   if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(config, "lvl" + (index + 1)))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("110512"));
        }
        else if (FuBenUtil.strength < JsonUtil.getInt(config, "strength." + index))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("体力不足"));
        }
        
        else
        {
            FuBenTeamWindow.selectedId = 22000;
            FuBenTeamWindow.grade = index;
            FuBenTeamWindow.myData = config as Dictionary<string, object>;
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenTeam"));
        }
    }

    /// <summary>
    /// Needs vipType + 1 - 100 to be at least 5 (vipType 104 gives exactly 5) and at least 10 gold
    /// plus bound gold combined. Otherwise it offers recharge. On passing, it sets MyAlert's button
    /// texts, then asks for confirmation with the tier text, and mopup runs on OK.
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
       MyAlert.getInstance().showWindow(LanUtil.getValue("102395") + "伏魔洞" + str + "？", mopup);
    }

    void mopup()
    {
        // Each tier adds 10 to the base id; for example, index 2 gives 22020.
        FuBenMopupWindow.selectedId = 22000 + index * 10;
        AppFacade.getInstance().SendNotification("sFubenMopup", FuBenMopupWindow.selectedId);
    }

    /// <summary>
    /// Opens the pay window only when charging is enabled and otherwise shows a notice.
    /// </summary>
    void onRecharge()
    {
        if (MainWinUtil.isOpenCharge) AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow"));
        else OperateAlert.getInstance().show(LanUtil.getValue(102219));
    }
	
	void onTips(GameObject g)
	{
		IntroduceWindow.getInstance(LanUtil.getValue("110575"), -1).show();
	}
}
