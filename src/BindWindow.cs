/*
 * Shows a window for permanently binding one equipment item, plus the PureMVC mediator that feeds
 * it. The window registers its mediator in OnStart and removes it in destroy. The mediator passes
 * "TransEquipInfo" bodies to setEquipData and calls rBind on "rEquipBind". A click checks that an
 * item is shown and that the material count is nonzero, asks for confirmation, and then sends
 * "sEquipBind" with the item's id, pack type and index. The "rEquipBind" reply clears the slot and
 * refreshes the material label and the equip panel.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class BindMediator : PureMVC.Patterns.Mediator
{
    new public const string NAME = "BindMediator";

    public BindMediator(object viewComponent)
        : base(NAME, viewComponent)
    { }

    public BindWindow view
    {
        get { return ViewComponent as BindWindow; }
    }

    /// <summary>
    /// Only these two names are listed, and the switch in HandleNotification ignores any other
    /// name.
    /// </summary>
    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        var attentions = new System.Collections.Generic.List<string>
        {
            "rEquipBind",
            "TransEquipInfo",
        };
        return attentions;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rEquipBind":
                view.rBind();
                break;
            case "TransEquipInfo":
                view.setEquipData(body);
                break;
        }
    }
}

public class BindWindow : Window
{
    private UILabel lblName;
    private UILabel lblMaterial;
    private Button btnBind;
    private ToolImage equipImg;
    BindMediator mediator;
    public PlayerEquipPanel equipPanel;
    /// <summary>
    /// initUI runs before the mediator is registered, so the labels and image exist before any
    /// notification can reach setEquipData or rBind.
    /// </summary>
    protected override void OnStart()
    {
        initUI();
        mediator = new BindMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }

    private void initUI()
    {
        setSize(978, 510);
        UISprite back = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard10", 350, -335);
        back.SetDimensions(615, 470);
        UISprite back1 = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard12", 350, -335);
        back1.SetDimensions(600, 448);

        UICreate.createNormalLabel(content, "装备绑定后变为永久绑定状态，\n被击杀时将不会掉落", 67, -71, 350, 60);

        UISprite tittleBg1 = UICreate.createUISprite(content, "titleBg1", 350, -208);
        tittleBg1.SetDimensions(200, 30);
        lblName = UICreate.createLabel(content, "", 313, -204, 150, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(350, -208);

        lblMaterial = UICreate.createLabel(content, "", 257, -333, 300, 30);
        equipImg = UICreate.create<ToolImage>(content, 352, -265);
        equipImg.setPackImageDepth(2);
        equipImg.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        equipImg.cellType = CellType.Cell_Prop;

        btnBind = UICreate.createButton(content, "绑 定", 355, -420);
        btnBind.onClick = onBindClick;

        equipPanel = UICreate.create<PlayerEquipPanel>(content, 680, -55);

        equipPanel.showType = 3;
        // type is static, so this sets the handling mode for PlayerEquipPanel as a whole, not just
        // for this instance.
        PlayerEquipPanel.type = HandleType.Bind;
        equipPanel.selectIndex = getIndex();
        equipPanel.transform.localPosition = new Vector3(680, -55, 0);
        freshCount();
    }

    private void onBindClick(GameObject gameObject)
    {
        if (equipImg.Value == null)
        {
            return;
        }
        // The same item id drives the cost label in freshCount. A count of zero stops the request
        // before any dialog opens.
        if (PackListUtil.getInstance().getDragInfoVO("201300016").counts == 0)
            OperateAlert.getInstance().show("绑定符数量不足");
        else
        {
            // onConfirm runs only if the player accepts. The prompt embeds the name label's text,
            // including its color markup and any +level.
            MyAlert.getInstance().showWindow(string.Format("[044d83]是否绑定装备{0}？[-]", lblName.text), onConfirm, "", null, 0, true, 22, 400, 250, null);
        }
    }

    private void onConfirm()
    {
        Hashtable data = new Hashtable();
        data.Add("id", equipImg.Value.id);
        data.Add("packType", equipImg.Value.packType);
        data.Add("index", equipImg.Value.index);
        AppFacade.getInstance().SendNotification("sEquipBind", data);
    }

    public void setEquipData(object body)
    {
        equipImg.Value = body as EquipVO;
        lblName.text = ToolUtil.getItemNameWithColor(body as ToolVO);
        // A nonzero enhancement level is spliced in after the plain name inside the colored text.
        // For example, name "Blade" at level 3 becomes "Blade+3". Replace changes every occurrence
        // of the name.
        if ((body as EquipVO).intensifyLevel != 0)
            lblName.text = lblName.text.Replace((body as EquipVO).name, (body as EquipVO).name + "+" + (body as EquipVO).intensifyLevel);
    }

    public void rBind()
    {
        // Clearing the image makes onBindClick return early until setEquipData supplies a new
        // item.
        equipImg.Value = null;
        lblName.text = "";
        freshCount();
        equipPanel.RefreshData();
    }

    int getIndex()
    {
        // Scans worn slots 1 to 12 and skips empty ones. The first slot holding an unbound item
        // selects tab 0.
        for (int i = 1; i <= 12; i++)
        {
            if (PlayerInfoUtil.equipList.ContainsKey(i))
            {
                if (PlayerInfoUtil.equipList[i].bind == ToolUtil.UN_BIND)
                    return 0;//背包页
            }
        }
        return 1;//物品栏
    }

    void freshCount()
    {
        FontConfig.changeNumLabel(lblMaterial, "消耗材料:" + ToolUtil.makeMaterialString("201300016", 1, lblMaterial), 20);
    }

    public override void destroy()
    {
        // Removing the mediator by the name it was registered under stops the facade from routing
        // notifications to a destroyed window.
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        base.destroy();
    }
}
