/*
 * Dialog for buying extra dungeon entries, or stamina when the selected entry's id is 22000.
 * InitUI builds the widgets and sends "sFubenAddTimes" with the entry id, the wanted count and
 * current gold, then FreshData shows the title and ServerCost. Each change of the count from the
 * buttons or the number input is clamped and sent again the same way. The buy button sends the
 * purchase notification for the count and closes the window. The public static fields are shared
 * by every instance, and instance points at the newest window until destroy clears it.
 */
using System;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

public class FubenBuyWindow : Window
{
    public static FubenBuyWindow instance = null;
    public static int BuyNum = 1;
    public static string MyTitle = "";
    public static int BuyCost = 1;
    public static int ServerCost = 1;
    /// <summary>
    /// Upper bound used by the batch button and shown on the stamina label.
    /// </summary>
    public static int MaxCanBuyNum = 1;                     // 最大可购买次数
    private CustomInlayButton add;
    private CustomInlayButton reduce;
    private Button batchAdd;
    private NumTextInput numInput;
    private UILabel lblCost;
    private UILabel lblTime;
    private UILabel lblTitle;
    private Button buyBtn;            // 购买时间 按钮
    private UILabel lblCostNum;
    private UISprite bgImage;
    private UISprite moneySprite;
    private UISprite bgSprite;

    private int num = 1;
    /// <summary>
    /// Amount added to each further purchase's price in SumPrice.
    /// </summary>
    private int price = 10;
    private int cost = 0;
    public FubenBuyWindow()
        : base()
    {
        instance = this;
    }

    protected override void OnStart()
    {
        this.setBGStyle("defaultBaseboard0");
        this.InitUI();
    }

    private void InitUI()
    {
        content.transform.localPosition = new Vector3(170, -116);
        this.setSize(340, 233);
        bgImage = UICreate.createUISprite(content, "defaultBaseboard10", 0, 20);
        bgImage.name = "bgImage";
        bgImage.depth = 0;
        bgImage.SetDimensions(300, 144);
        bgSprite = UICreate.createUISprite(content, "defaultBaseboard6", 0, 6);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 1;
        bgSprite.SetDimensions(288, 105);

        //Dispaly num
        add = UICreate.createCustomInlayButton(content, "add", "plus", "click_Mask", "", 17, 11, OnNumBtnClick, "MyUISettings");
        add.setSize(35, 35);
        add.setDepth(2);
        reduce = UICreate.createCustomInlayButton(content, "reduce", "reduce", "click_Mask", "", -120, 10, OnNumBtnClick, "MyUISettings");
        reduce.setSize(35, 35);
        reduce.setDepth(2);

        batchAdd = UICreate.createButton(content, LanUtil.getValue("110563"), 75, 10, 125, 60, 24);
        batchAdd.name = "batchAdd";
        batchAdd.FontSize = 20;
        batchAdd.setText(LanUtil.getValue("110563"));
        batchAdd.setSize(65, 35);
        batchAdd.setDepth(2);
        batchAdd.onClick = OnNumBtnClick;

        // The input is capped at 999 and calls confirmInputMaxValue to apply a typed count.
        numInput = UICreate.CreateNumTextInput(content, "numInput", 95, 30, -100, 10, confirmInputMaxValue);
        numInput._depth = 2;
        numInput.setMax(999);
        numInput.text = 1;

        bgImage = UICreate.createUISprite(content, "defaultBaseboard14", 0, -26.5f);
        bgImage.name = "totalBg";
        bgImage.depth = 2;
        bgImage.SetDimensions(280, 30);

        lblCost = UICreate.createYellowLabel(content, LanUtil.getValue("110564"), 95, 25, 100, 30, 20);
        lblCost.name = "lblCost";
        lblCost.transform.localPosition = new Vector3(-136, -26, 0);
        lblCost.depth = 3;
      

        lblTime = UICreate.createYellowLabel(content, LanUtil.getValue("110565"), 95, 25, 100, 30, 20);
        lblTime.name = "lblTime";
        lblTime.transform.localPosition = new Vector3(-136, 43, 0);
        lblTime.depth = 3;


        lblTitle = UICreate.createYellowLabel(content, "", 0, 0, 100, 30, 20);
        lblTitle.name = "lblTitle";
        lblTitle.pivot = UIWidget.Pivot.Center;
        lblTitle.transform.localPosition = new Vector3(0, 73, 0);
        lblTitle.depth = 3;
        lblTitle.fontSize = 22;

        lblCostNum = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lblCostNum.name = "lblCostNum";
        lblCostNum.pivot = UIWidget.Pivot.Right;
        lblCostNum.transform.localPosition = new Vector3(92, -26, 0);
        lblCostNum.depth = 3;

        buyBtn = UICreate.createButton(content, LanUtil.getValue("110566"), 0, -78, 104, 48, 24);
        buyBtn.onClick = OnClickBuy;
        buyBtn.setDepth(2);

        moneySprite = UICreate.createMoneyIcon(content, 3, 116, -26, -0.01f, 0);
        moneySprite.depth = 3;

        /**************数据添加********************/
        if (JsonUtil.getInt(FuBenListWindow.addSelectData, "id") == 22000)//体力
        {
            // Stamina purchases get a taller window, the MaxCanBuyNum count in the time label and
            // a description below.
            this.setSize(340, 280);
            lblTime.text = "当前可购买次数:" + MaxCanBuyNum;
            UILabel des = UICreate.createYellowLabel(content, "购买一次可获得60体力\nvip等级越高,可购买次数越多", -156, -130, 100, 30, 20);
            lblTime.transform.localPosition = new Vector3(-141, 43, 0);
            lblTime.depth = 3;
        }

        Hashtable ht = new Hashtable();
        ht.Add("id", JsonUtil.getInt(FuBenListWindow.addSelectData, "id"));
        ht.Add("num", num);
        ht.Add("gold", PlayerData.getInstance().data.moneyData.gold);
        AppFacade.getInstance().SendNotification("sFubenAddTimes", ht);//添加数据

        FreshData();
    }

    private void OnClickBuy(GameObject go)
    {
        if (JsonUtil.getInt(FuBenListWindow.addSelectData, "id") == 22000)
        {
            AppFacade.getInstance().SendNotification("sBuyFubenStrength", num);
        }
        else
        {
            // 请求购买数据
            AppFacade.getInstance().SendNotification("sBuyFubenTime", num);
            // Only entry purchases record BuyNum; a stamina purchase leaves it unchanged.
            BuyNum = num;
        }
     
        destroy();
     
    }

    private void MinMaxProtect()
    {
        // Caps at left_buy_times, then raises to at least 1: 5 with 3 left gives 3, 0 gives 1, and
        // with 0 left the result is still 1.
        num = Math.Min(num, JsonUtil.getInt(FuBenListWindow.addSelectData, "left_buy_times"));
        num = Math.Max(1, num);
    }

    private void OnNumBtnClick(GameObject go)
    {
        if (go.name == "add")
        {
            num++;
        }
        if (go.name == "reduce")
        {
            num--;
        }
        if (go.name == "batchAdd")
        {
            // Fills in the largest allowed count: MaxCanBuyNum 3 and left_buy_times 7 give 3,
            // before the usual clamp.
            int i = FubenBuyWindow.MaxCanBuyNum;
            int s = JsonUtil.getInt(FuBenListWindow.addSelectData, "left_buy_times");
            num = Mathf.Min(i, s);
        }

        MinMaxProtect();

        Hashtable ht = new Hashtable();
        ht.Add("id", JsonUtil.getInt(FuBenListWindow.addSelectData, "id"));
        ht.Add("num", num);
        ht.Add("gold", PlayerData.getInstance().data.moneyData.gold);
        AppFacade.getInstance().SendNotification("sFubenAddTimes", ht);//添加数据

        FreshData();
    }

    /// <summary>
    /// Returns how many purchases current gold covers by checking the totals for 1 up to
    /// left_buy_times in turn: with BuyCost 20, price 10 and 50 gold the totals are 20, 50 and 90,
    /// so the result is 2.
    /// </summary>
    private int MaxCanBuy()
    {
        int max = JsonUtil.getInt(FuBenListWindow.addSelectData, "left_buy_times");
        for (int i = 0; i < max; i++)
        {
            if (PlayerData.getInstance().data.moneyData.gold < SumPrice(i + 1))
            {
                return i;
            }
        }
        return max;
    }

    /// <summary>
    /// Sums an arithmetic series that starts at BuyCost and rises by price: 3 purchases at BuyCost
    /// 20 cost 20 + 30 + 40 = 90; 1 returns BuyCost, and 0 or less returns 0.
    /// </summary>
    private int SumPrice(int myNum)
    {
        int x = 0;
        int y = BuyCost;
        if (myNum == 1) return BuyCost;

        for (int i = 0; i < myNum; i++)
        {
            x += y;
            y += price;
        }
        return x;
    }

    public void FreshData()
    {
        lblTitle.text = MyTitle;           // id 名称
        numInput.text = num;               // 添加次数
        // The displayed total is ServerCost, not SumPrice, and the label turns red when gold is
        // below it.
        cost = ServerCost;                // 当前总价 
        if (PlayerData.getInstance().data.moneyData.gold >= cost)
        {
            lblCostNum.color = Color.white;
        }
        else
        {
            lblCostNum.color = Color.red;
        }
        lblCostNum.text = cost.ToString();
    }

    private void confirmInputMaxValue()
    {
        // Takes the typed value, clamps it and writes it back so the box shows the clamped count;
        // unlike the buttons, this path does not call FreshData.
        num = numInput.text;
        MinMaxProtect();
        numInput.text = num;

        Hashtable ht = new Hashtable();
        ht.Add("id", JsonUtil.getInt(FuBenListWindow.addSelectData, "id"));
        ht.Add("num", num);
        ht.Add("gold", PlayerData.getInstance().data.moneyData.gold);
        AppFacade.getInstance().SendNotification("sFubenAddTimes", ht);//添加数据
    }

    public override void destroy()
    {
        base.destroy();
        // Clears the static reference the constructor set.
        instance = null;
    }
}
