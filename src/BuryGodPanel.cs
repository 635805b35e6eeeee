/*
 * Shows the 24110 dungeon selection screen: four difficulty cards, the reward icons and remaining
 * entries for the selected card, and buttons for rules and team entry. Start preselects the
 * hardest difficulty the player's level allows and routes it through onChange. Cell clicks use the
 * same path. index holds the selected difficulty (0 to 3) and is shared by onChange, onTeam and
 * mopup to build ids such as 24110 + index * 10 and config keys such as "lvl" + (index + 1).
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class BuryGodPanel : MonoBehaviour
{
    private Button btnTeam;
    private Button btnMopup;
    private UISprite btnPlus;
    private UILabel lblMoney;
    private UILabel lblScore;
    private UISprite selectBg;
    private GameObject container;
    private GameObject menu;
    private int index = 0;
    private object config;
    private List<BuryGodCell> list;

    void Start()
    {
        config = ConfigManager.getInstance().getMiniJson("fuben");
        config = JsonUtil.getMiniObject(config, "24110");

        UISprite up = UICreate.createUISprite(gameObject, "defaultBaseboard10", 0, 60);
        up.SetDimensions(936, 284);

        UISprite down = UICreate.createUISprite(gameObject, "defaultBaseboard4", 0, -144);
        down.SetDimensions(810, 123);

        UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("extraFuben", "boardFrame", "uiatlas"), 0, 60, 900, 270);
        bg.setDepth(1);

        UILabel lbl = UICreate.createHyLabel(gameObject, "规则说明", -420, -274, onTips);
        lbl.effectStyle = UILabel.Effect.None;
        lbl.alignment= NGUIText.Alignment.Left;
        lblTime = UICreate.createYellowLabel(gameObject, "", 111, -270);
        lblTime.transform.localPosition = new Vector3(-390, -125);
        lblTime.overflowMethod = UILabel.Overflow.ResizeHeight;
        lblTime.SetDimensions(300, 10);

        btnTeam = UICreate.createButton(gameObject, "开始组队", 0, -248, 125, 60);
        btnTeam.FontSize = 22;
        //设置文字描边
        btnTeam.effectStyle(UILabel.Effect.None, Color.white);
        btnTeam.onClick = onTeam;

        selectBg = UICreate.createUISprite(gameObject, "cellSelect", -333, 60);
        selectBg.depth = 2;
        selectBg.SetDimensions(230, 266);

        // No break is used, so the last difficulty whose level the player meets wins. If none
        // qualifies, index stays 0.
        for(int i = 0; i < 4; i++)
        {
             if (PlayerData.getInstance().data.lvl >= JsonUtil.getInt(config, "lvl" + (i + 1).ToString()))
                index = i;
        }
        
        list = new List<BuryGodCell>();
        GameObject go = UICreate.createGameObject(gameObject, 0, 0);
        go.name = "BuryGodAll";
        for (int i = 0; i < 4; i++)
        {
            // Cells are placed at x = -333, -111, 111 and 333.
            BuryGodCell cell = UICreate.create<BuryGodCell>(go, -333 + i * 222, 60);
            cell.type = i + 1;
            cell.name = "burygodcell" + i;
            list.Add(cell);
            UIEventListener.Get(cell.gameObject).onClick = onChange;
            if (i == index)
                onChange(cell.gameObject);
        }
    }

    private void onChange(GameObject g)
    {
        // The selection frame is reparented onto the clicked cell so that it sits centred on it.
        selectBg.transform.parent = g.transform;
        selectBg.transform.localPosition = Vector3.zero;
        index = g.GetComponent<BuryGodCell>().type - 1;

        List<object> goodsList = JsonUtil.getMiniObject(config, "award." + index) as List<object>;
        if (container != null)
            GameObject.Destroy(container);
        container = UICreate.createGameObject(gameObject, 0, -145);
        
        for (int i = 0; i < goodsList.Count; i++)
        {
            ToolVO vo = new ToolVO();
            vo = MoreUtil.PackVo(JsonUtil.getString(goodsList[i], "id"));
            vo.bind = JsonUtil.getInt(goodsList[i], "bind");
            ToolImage image = UICreate.create<ToolImage>(container, i * (93), 0);
            image.Value = vo;
            image.showItemCount = false;
            image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            image.setPackImageDepth(1);
            image.cellType = CellType.Cell_Prop;
        }
        // The row starts at x 0 with 93-unit steps, and GetPos returns the offset that centres it.
        container.transform.localPosition = new Vector3(GetPos(goodsList.Count, 93), -145);

        // For example, index 2 gives id 24130, whose config entry is read as a ProtoScriptInfo for
        // the remaining entries.
        int id = 24110 + index * 10;
        Dictionary<string, object> dic = config as Dictionary<string, object>;
        Proto.ProtoScriptInfo pro = dic[id.ToString()] as Proto.ProtoScriptInfo;
        lblTime.text = string.Format("今日可以进入次数：{0}/{1}", pro.left_times, dic["canJoin"].ToString());
    }

    private float GetPos(int number, int space)
    {
        // For an even count, 4 items at 93 give -(1 + 0.5) * 93 = -139.5. For an odd count, 3
        // items give -93, the middle item's position.
        if (number % 2 == 0)
            return -(number / 2 - 1 + 0.5f) * space;
        else
            return -(number / 2) * space;
    }


    private void onTeam(GameObject g)
    {
        // The player must meet the selected difficulty's level and have at least one free bag
        // slot.
        if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(config, "lvl" + (index + 1))) { OperateAlert.getInstance().show(LanUtil.getValue("110512")); return; }
        if ((PackListUtil.getInstance().packCounts - PackListUtil.getInstance().currCounts) == 0) { OperateAlert.getInstance().show("请预留1格背包空间后挑战"); return; }
        // The team window's static fields are set before the menuOpen notification is sent.
        FuBenTeamWindow.selectedId = 24110;
        FuBenTeamWindow.grade = index;
        FuBenTeamWindow.myData = config as Dictionary<string, object>;
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenTeam"));
    }

    private void onMopup(GameObject g)
    {
        // The action is refused when vipType + 1 - 100 is below 5, which means vipType below 104.
        if (PlayerData.getInstance().data.vipType + 1 - 100 < 5)
        {
            OperateAlert.getInstance().show("vip等级不足"); return;
        }
        // If gold plus bound gold is under 10, a recharge prompt opens instead of the
        // confirmation.
        if ((PlayerData.getInstance().data.moneyData.gold + PlayerData.getInstance().data.moneyData.bind_gold) < 10)
        {
            MyAlert.getInstance().showWindow(LanUtil.getValue(101305), onRecharge, LanUtil.getValue(100614));
        }
        else
        {
            string str = "";
            if (index == 0) str = LanUtil.getValue("110543");
            if (index == 1) str = LanUtil.getValue("110544");
            if (index == 2) str = LanUtil.getValue("110545");
            if (index == 3) str = LanUtil.getValue("110546");
            MyAlert.cancelEnable = true;
            MyAlert.OK_STR = LanUtil.getValue("102391");
            MyAlert.CANCEL_STR = LanUtil.getValue("102392");
            MyAlert.getInstance().showWindow(LanUtil.getValue("102395") + "蜀山禁地" + str + "？", mopup);
        }
    }

    private void mopup()
    {
        // The sweep request uses the same id scheme as onChange, 24110 + index * 10.
        FuBenMopupWindow.selectedId = 24110 + index * 10;
        AppFacade.getInstance().SendNotification("sFubenMopup", FuBenMopupWindow.selectedId);
    }
    private void onRecharge()
    {
        // The pay window opens only if charging is enabled; otherwise an alert is shown.
        if (MainWinUtil.isOpenCharge)
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow"));
        else
            OperateAlert.getInstance().show(LanUtil.getValue(102219));
    }

    private UILabel lblTime;
    private void onTips(GameObject g)
    {
        IntroduceWindow.getInstance(LanUtil.getValue("112100")).show();
    }


}
