/*
 * Builds the car selection window for a delivery run: one selectable cell per entry under the
 * config's cars key, a remaining-runs label, a start button and an award button. On start it
 * registers a DeliveryMediator, lays out the UI, preselects the Bronze car and sends
 * s_OpenCarChooseWin. The reply returns as r_OpenCarChooseWin through the mediator into
 * SetLeftTimes. Selecting a cell writes its type to DeliveryData.selectType, which
 * StartSelfDelivery sends as s_StartDelivery before closing the window. destroy tears down the
 * cells, unregisters the mediator and releases the atlas.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class DeliveryCarWindow : Window
{
    private DeliveryMediator mediator;
    private UISprite titleBg;
    private UILabel titleLabel;
    private List<DeliveryCarCell> carCellList;
    /// <summary>
    /// Subtree under the cars key of the delivery config, set in InitUI and read by CreateCarCell
    /// with index-based paths such as 0.name.
    /// </summary>
    private Dictionary<string, object> config = null;
    private UILabel tipsLabel;
    private Button startBtn;
    private UILabel leftTimesLabel;
    private Button awardBtn;
    private GameObject cars;
    private string awardStr;
    protected override void OnStart()
    {
        base.OnStart();
        // The mediator is registered before the request at the end of OnStart goes out, so the
        // r_OpenCarChooseWin reply has a listener.
        mediator = new DeliveryMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);

        setSize(978, 510);

        // Same string that DeliveryNPCTalk passes to menuOpen.
        this.gameObject.name = "SelfDeliveryWindow";
        InitUI();
        AppFacade.getInstance().SendNotification("s_OpenCarChooseWin");
    }

    private void InitUI()
    {
        // config must be loaded before CreateCarCell, which makes one cell per entry using
        // config.Count.
        config = JsonUtil.getMiniObject(DeliveryData.getConfig(), "cars") as Dictionary<string, object>;
        titleBg = UICreate.createUISprite(content, "titleBg7", 505, -52);
        titleBg.SetDimensions(317, 30);
        titleBg.name = "TitleBg";

        titleLabel = UICreate.createLabel(content, LanUtil.getValue(102422), 0, 0, 100, 30, 20);
        titleLabel.name = "TitleLabel";
        titleLabel.pivot = UIWidget.Pivot.Center;
        titleLabel.transform.localPosition = new Vector3(501, -52);
        titleLabel.fontSize = 24;
        titleLabel.depth = 1;

        carCellList = new List<DeliveryCarCell>();
        cars = UICreate.createGameObject(content, 497, -290, 0);
        cars.name = "Cars";
        CreateCarCell();


        tipsLabel = UICreate.createLabel(content, string.Format(LanUtil.getValue(107300),0), 36, -508, 100, 30, 20);
        tipsLabel.name = "tipsLabel";
        tipsLabel.depth = 2;
        tipsLabel.SetDimensions(300, 26);

        startBtn = UICreate.createButton(content, LanUtil.getValue(102410), 891, -494, 125, 60, 24);
        startBtn.name = "startBtn";
        startBtn.onClick = OnButtonClick;
        startBtn.setDepth(2);


        // Shows 3 until SetLeftTimes writes the count from the reply.
        leftTimesLabel = UICreate.createYellowLabel1(content, string.Format(LanUtil.getValue(102413),3), 666, -494, 100, 30, 20);
        leftTimesLabel.name = "LeftTimeLabel";
        leftTimesLabel.depth = 2;
        leftTimesLabel.SetDimensions(200, 26);

        awardBtn = UICreate.createButton(content, LanUtil.getValue(107306), 488, -494, 125, 60, 24);
        awardBtn.name = "awardBtn";
        awardBtn.setDepth(2);
        awardBtn.onClick = OnButtonClick;

        // Preselects the Bronze cell and sets DeliveryData.selectType, so starting without
        // clicking a car still sends a type.
        OnCheckBoxSelect(CarType.Bronze, true);
        
    }


    private void CreateCarCell()
    {
        // Cells are spaced 312 apart from -312, so three entries land at x = -312, 0 and 312
        // inside Cars.
        int count = config.Count;
        for(int i = 0; i < count; i++)
        {
            DeliveryCarCell cell = UICreate.create<DeliveryCarCell>(cars, -312 + i * 312, 25, 0);
            cell.transform.localPosition = new Vector3(-312 + i * 312, 25);
            cell.InitUI();
            cell.name = "Car_" + i;
            CarVo vo = new CarVo();
            // Each path is the index followed by a key; money is a pair whose element 0 is the
            // currency type and element 1 the amount.
            vo.name = JsonUtil.getString(config, i + ".name");
            vo.type = i;
            vo.health = JsonUtil.getInt(config, i + ".health");
            vo.money = JsonUtil.getInt(config, i + ".money.1");
            vo.moneyType = JsonUtil.getInt(config, i + ".money.0");
            cell.vo = vo;
            cell.SetData();
            cell.OnSelectHandler = OnCheckBoxSelect;
            carCellList.Add(cell);
        }
        
    }

    /// <summary>
    /// Writes the type to DeliveryData.selectType, then gives the matching cell the passed state
    /// and every other cell its opposite; with state true, as from InitUI, only the matching cell
    /// ends selected.
    /// </summary>
    private void OnCheckBoxSelect(CarType type, bool state)
    {
        DeliveryData.selectType = (int)type;
        foreach(DeliveryCarCell cell in carCellList)
        {
            cell.selectBox.Selected = cell.vo.type == (int)type ? state : !state;
        }
    }

    /// <summary>
    /// Called by DeliveryMediator with the remaining count: a positive value fills the count text,
    /// zero or less swaps in a different message. The null check covers calls that arrive before
    /// InitUI has built the label.
    /// </summary>
    public void SetLeftTimes(int time)
    {
        if (leftTimesLabel != null)
        {
            if(time > 0)
                leftTimesLabel.text = string.Format(LanUtil.getValue(102413), time);
            else
                leftTimesLabel.text = string.Format(LanUtil.getValue(107310));
        }
            
    }



    /// <summary>
    /// Dispatches on the GameObject name, so the names set on startBtn and awardBtn in InitUI must
    /// match these cases.
    /// </summary>
    void OnButtonClick(GameObject go)
    {
        switch (go.name)
        {
            case "startBtn":
                // Starting needs at least one selected cell; otherwise an alert is shown instead.
                bool isSelect =false;
                foreach (DeliveryCarCell cell in carCellList)
                {
                    if (cell.selectBox.Selected)
                    {
                        isSelect = true;
                        break;
                    }
                }
                if (isSelect)
                {
                    // Unless ActivityUtil.isSelfDouble is set, a confirmation dialog runs first
                    // with StartSelfDelivery as its confirm callback.
                    if (!ActivityUtil.isSelfDouble)
                    {
                        MyAlert.getInstance().showWindow(LanUtil.getValue("107316"), StartSelfDelivery);
                    }
                    else
                        StartSelfDelivery();
                }
                else
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(102421));
                }
                break;
            case "awardBtn":
                ModuleParam param = new ModuleParam ("DeliveryAwardWindow");
                AppFacade.getInstance().SendNotification("menuOpen",param);
                break;
        }
    }
    /// <summary>
    /// Sends the stored type, which DeliveryCommand passes to the proxy, and then closes the
    /// window; selectType must already hold the chosen car.
    /// </summary>
    private void StartSelfDelivery()
    {
        AppFacade.getInstance().SendNotification("s_StartDelivery", DeliveryData.selectType);
        destroy();
    }
    /// <summary>
    /// The cell list is nulled after the cells are destroyed, so a repeated call skips the loop;
    /// the mediator is removed by name and the factionExpress atlas is released.
    /// </summary>
    public override void destroy()
    {
        base.destroy();

        if (carCellList != null)
        {
            int count = carCellList.Count;
            for(int i = 0; i < count; i++)
            {
                carCellList[i].Destroy();
                carCellList[i] = null;
            }
            carCellList.Clear();
            carCellList = null;
        }
        
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("factionExpress", "uiatlas"));


    }


}
