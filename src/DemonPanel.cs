/*
 * Builds the entry screen for the 23000 instance: four difficulty cells, a reward strip for the
 * selected cell, today's remaining entry count and a button to start a team. Start reads the
 * "23000" object from the "fuben" config, preselects the highest tier the player's level reaches
 * and calls onChange for that cell; clicking any cell calls onChange again. The selected tier is
 * kept in index, which onChange sets and onTeam and onMopup read, so these actions use the cell
 * last highlighted. onTeam passes the tier and config to FuBenTeamWindow through static fields
 * before opening that module.
 */
using AssemblyCSharp;
using System;
using System.Collections.Generic;
using UnityEngine;

public class DemonPanel : MonoBehaviour
{
    private void Start()
    {
        this.config = ConfigManager.getInstance().getMiniJson("fuben");
        // From here on, config holds only the "23000" object, and later keys such as "lvl1" or
        // "award.0" are looked up inside it.
        this.config = JsonUtil.getMiniObject(this.config, "23000");
        UICreate.createUISprite(base.gameObject, "defaultBaseboard10", 0f, 46f, null, null).SetDimensions(0x3a8, 0x138);
        UICreate.createUISprite(base.gameObject, "defaultBaseboard4", 0f, -170f, null, null).SetDimensions(810, 0x74);
        UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("extraFuben", "boardFrame", "uiatlas"), 3f, 46f, 0x38c, 0x12a, 0f);
        bg.setDepth(1);
        // Clicking this label opens the rules window through onTips.
        UILabel label = UICreate.createHyLabel(base.gameObject, "规则说明", -420f, -274f, new UIEventListener.VoidDelegate(this.onTips));
        label.effectStyle = UILabel.Effect.None;
        label.alignment = NGUIText.Alignment.Left;

        this.lblTime = UICreate.createYellowLabel(base.gameObject, "", 0x6f, -270, 100, 30, 20);
        this.lblTime.transform.localPosition = new Vector3(-370f, -163f);
        this.lblTime.overflowMethod = UILabel.Overflow.ResizeHeight;
        this.lblTime.SetDimensions(300, 10);

        this.btnTeam = UICreate.createButton(base.gameObject, "开始组队", -5, -257, 0x69, 0x30, 0x18);
        this.btnTeam.FontSize = 0x16;
        this.btnTeam.effectStyle(UILabel.Effect.None, Color.white);
        this.btnTeam.onClick = new UIEventListener.VoidDelegate(this.onTeam);

        // selectBg and lblTime must exist before the cells are built, because creating the
        // preselected cell calls onChange, which uses both.
        this.selectBg = UICreate.createUISprite(base.gameObject, "cellSelect", -328f, 46f, null, null);
        this.selectBg.depth = 4;
        this.selectBg.SetDimensions(0xe6, 0x11d);
        // Keeps the highest tier whose "lvlN" requirement the player meets; e.g. meeting tiers 1
        // to 3 but not 4 gives index 2, and meeting none leaves index 0.
        for (int i = 0; i < 4; i++)
        {
            if (PlayerData.getInstance().data.lvl >= JsonUtil.getInt(this.config, "lvl" + (i + 1)))
            {
                this.index = i;
            }
        }
        this.list = new List<DemonCell>();
        GameObject cellRoot = UICreate.createGameObject(base.gameObject, 0f, 0f, 0f);
        cellRoot.name = "DemonAll";
        for (int j = 0; j < 4; j++)
        {
            // Cells are spaced 222 apart, at x -328, -106, 116 and 338; type runs 1 to 4, and
            // onChange turns it back into index.
            DemonCell cell = UICreate.create<DemonCell>(cellRoot, -328 + (j * 0xde), 46f, 0f);
            cell.type = j + 1;
            cell.name = "cell" + j.ToString();
            this.list.Add(cell);
            UIEventListener.Get(cell.gameObject).onClick = new UIEventListener.VoidDelegate(this.onChange);
            if (j == this.index)
            {
                this.onChange(cell.gameObject);
            }
        }
        for (int k = 0; k < 3; k++)
        {
            // The dividers sit midway between neighbouring cells, at x -217, 5 and 227.
            this.line[k] = UICreate.createUIAtlasSimpleBg(cellRoot, UrlManager.ModuleAtlasPath("extraFuben", "line", "uiatlas"), -217 + (k * 0xde), 46f, 1, 1, 0f);
            this.line[k].SetDimensions(1, 280);
            this.line[k].setDepth(3);
        }
    }

    private void onChange(GameObject g)
    {
        // Parenting the highlight to the clicked cell and zeroing its local position centers it on
        // that cell.
        this.selectBg.transform.parent = g.transform;
        this.selectBg.transform.localPosition = Vector3.zero;
        this.index = g.GetComponent<DemonCell>().type - 1;
        // The config must hold a list under "award.<index>" for the loop below.
        List<object> awardList = JsonUtil.getMiniObject(this.config, "award." + this.index) as List<object>;
        // The previous reward strip is destroyed and rebuilt on every selection, so old rewards do
        // not pile up.
        if (this.container != null)
        {
            UnityEngine.Object.Destroy(this.container);
        }
        this.container = UICreate.createGameObject(base.gameObject, 0f, -172f, 0f);
        for (int i = 0; i < awardList.Count; i++)
        {
            ToolVO vo = new ToolVO();
            vo = MoreUtil.PackVo(JsonUtil.getString(awardList[i], "id"));
            vo.bind = JsonUtil.getInt(awardList[i], "bind");
            // Items are placed 93 apart starting at x 0, and the container is then shifted by
            // GetPos to center the row.
            ToolImage image = UICreate.create<ToolImage>(this.container, i * 0x5d, 0f, 0f);
            image.Value = vo;
            image.showItemCount = false;
            image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            image.setPackImageDepth(1);
            image.cellType = CellType.Cell_Prop;
        }
        this.container.transform.localPosition = new Vector3(this.GetPos(awardList.Count, 0x5d), -172f, 0f);

        // The entry count is keyed per tier inside the same object, e.g. index 2 looks up "23020".
        // That entry must be a ProtoScriptInfo, and "canJoin" must exist, or reading left_times or
        // the indexer fails.
        int key = 23000 + (this.index * 10);
        Dictionary<string, object> fubenConfig = this.config as Dictionary<string, object>;
        Proto.ProtoScriptInfo scriptInfo = fubenConfig[key.ToString()] as Proto.ProtoScriptInfo;
        this.lblTime.text = string.Format("今日可以进入次数：{0}/{1}", scriptInfo.left_times, fubenConfig["canJoin"].ToString());
    }

    /// <summary>
    /// Returns the x offset that centers number items spaced by space: 4 items at 93 give -139.5,
    /// placing them at -139.5, -46.5, 46.5 and 139.5; 3 items give -93, placing them at -93, 0 and
    /// 93.
    /// </summary>
    float GetPos(int number, int space)
    {
        if (number % 2 == 0)
            return -((number / 2) - 1 + 0.5f) * space;
        else
            return -(number / 2) * space;
    }
    
    private void onTeam(GameObject g)
    {
        // Any cell can be selected whatever the player's level, so the requirement for the
        // selected tier is checked here.
        if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(this.config, "lvl" + (this.index + 1)))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("110512"));
        }
        else if ((PackListUtil.getInstance().packCounts - PackListUtil.getInstance().currCounts) == 0)
        {
            OperateAlert.getInstance().show("请预留1格背包空间后挑战");
        }
        else
        {
            // The tier and config are handed over through static fields that are set before the
            // open notification is sent.
            FuBenTeamWindow.selectedId = 23000;
            FuBenTeamWindow.grade = this.index;
            FuBenTeamWindow.myData = this.config as Dictionary<string, object>;
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenTeam", 0, ModuleParam.ACTION_AUTO, null));
        }
    }

    private void onMopup(GameObject g)
    {
        // vipType is offset by 100 here, so the check passes once vipType + 1 - 100 reaches 5,
        // e.g. vipType 104.
        if ((PlayerData.getInstance().data.vipType + 1 - 100) < 5)
        {
            OperateAlert.getInstance().show("vip等级不足");
        }
        else if ((PlayerData.getInstance().data.moneyData.gold + PlayerData.getInstance().data.moneyData.bind_gold) < 10)
        {
            MyAlert.getInstance().showWindow(LanUtil.getValue(101305), new MyAlert.ConfirmCallback(this.onRecharge), LanUtil.getValue(100614), null, 0, false, 0x18, 400, 250, null);
        }
        else
        {
            // Each tier index picks its own text key for the confirmation prompt; any other index
            // leaves str empty.
            string str = "";
            if (this.index == 0)
            {
                str = LanUtil.getValue("110543");
            }
            if (this.index == 1)
            {
                str = LanUtil.getValue("110544");
            }
            if (this.index == 2)
            {
                str = LanUtil.getValue("110545");
            }
            if (this.index == 3)
            {
                str = LanUtil.getValue("110546");
            }
            // MyAlert takes its button captions from static fields, so they are set just before
            // showWindow.
            MyAlert.cancelEnable = true;
            MyAlert.OK_STR = LanUtil.getValue("102391");
            MyAlert.CANCEL_STR = LanUtil.getValue("102392");
            MyAlert.getInstance().showWindow(LanUtil.getValue("102395") + "魔族巢穴" + str + "？", new MyAlert.ConfirmCallback(this.mopup), "", null, 0, false, 0x18, 400, 250, null);
        }
    }

    private void mopup()
    {
        // Uses the same per-tier id scheme as onChange, e.g. index 1 gives 23010.
        FuBenMopupWindow.selectedId = 23000 + (this.index * 10);
        AppFacade.getInstance().SendNotification("sFubenMopup", FuBenMopupWindow.selectedId);
    }

    private void onRecharge()
    {
        // Opens the pay window only when charging is enabled; otherwise a notice is shown instead.
        if (MainWinUtil.isOpenCharge)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, ModuleParam.ACTION_AUTO, null));
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue(102219));
        }
    }

    private void onTips(GameObject g)
    {
        IntroduceWindow.getInstance(LanUtil.getValue("111300"), -1L).show();
    }

    private Button btnTeam;
    private Button btnMopup;
    private UISprite btnPlus;
    private UILabel lblMoney;
    private UILabel lblScore;
    private UISprite selectBg;
    private GameObject container;
    private GameObject menu;
    private object config;
    private List<DemonCell> list;
    private UIAtlasSimpleBg[] line = new UIAtlasSimpleBg[3];
    private UILabel lblTime;
    /// <summary>
    /// The selected tier, 0 to 3, shared by onChange, onTeam, onMopup and mopup.
    /// </summary>
    private int index = 0;
}
