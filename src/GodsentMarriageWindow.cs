/*
 * Popup window for choosing one of three wedding packages and submitting the choice. OnStart sizes
 * the window and calls InitUI, which builds decorations, three WeddingCostItem cards on their own
 * UIPanel, confirm and close buttons and an info label, then preselects the first card.
 * SetCurrentSelected keeps selectIndex and the cards' gray state in step. OnConfirmBtn checks that
 * selection before sending a marriage request or, when a keepsake is held, a confirmed mend
 * request. Both paths call destroy, which clears the static instance and releases two UI atlases.
 */
using System;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;


public class GodsentMarriageWindow : Window
{
    /// <summary>
    /// Set by the constructor to the newest window and cleared in destroy.
    /// </summary>
    private static GodsentMarriageWindow instance = null;

    private UISprite debg;
    private UISprite titleImage = null;
    private UISprite titleImage2 = null;
    private UISprite itemBgImage = null;
    private Button confirmBnt = null;
    private CustomInlayButton closeBtn = null;
    private UILabel lblText = null;
    private object data = null;
    private WeddingCostItem item1 = null;
    private WeddingCostItem item2 = null;
    private WeddingCostItem item3 = null;
    /// <summary>
    /// 1 to 3 for a selected card, matching the cards' Index values; -1 means nothing is selected,
    /// which OnConfirmBtn rejects.
    /// </summary>
    private int selectIndex = -1;
    public static bool isMendMarry = false;

    public GodsentMarriageWindow()
    {
        instance = this;
    }


    protected override void OnStart()
    {
        setSize(978, 560);
        setBGStyle("defaultBaseboard2");
        pTitleLable.text = "天赐良缘";
        pTitleLable.transform.localPosition = new Vector2(489, 3);
        InitUI();
    }
    private void InitUI()
    {
        if (titleImage == null)
        {
            titleImage = UICreate.createUISprite(base.gameObject, "decorate", 72, -110);
            titleImage.SetDimensions(146, 202);
            titleImage.depth = 0;
        }
        if (titleImage2 == null)
        {
            titleImage2 = UICreate.createUISprite(base.gameObject, "title", 492, 5);
            titleImage2.SetDimensions(210, 38);

            titleImage2.depth = NGUITools.CalculateNextDepth(base.gameObject);
        }

        if (debg == null)
        {
            debg = UICreate.createUISprite(base.gameObject, "defaultBaseboard10", 489, -280);
            debg.SetDimensions(932, 508);
            debg.depth = 1;
        }
        if (itemBgImage == null)
        {
            itemBgImage = UICreate.createUISprite(base.gameObject, "bottomplate", 489, -276);
            itemBgImage.SetDimensions(916, 388);
            itemBgImage.depth = 2;
        }

        // The cards sit on their own child layer with a UIPanel one above the parent depth, so
        // they render as a separate panel over the window.
        GameObject layer = UICreate.createGameObject(content, 0, 60, 0);
        layer.AddComponent<UIPanel>().depth = getParentDepth() + 1;

        GameObject item = new GameObject();
        item1 = item.AddComponent<WeddingCostItem>();
        item.transform.transform.parent = layer.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        // Cards are placed 301 units apart at x 188, 489 and 790, with the middle one on the
        // window's centre line (978 / 2 = 489).
        item1.SetLocation(188, -285);
        // Index is the number SetCurrentSelected compares with selectIndex and the number sent
        // with the request.
        item1.Index = 1;
        WeddingCostVO itemData = new WeddingCostVO();
        itemData.weddingType = "xingfumantang";
        itemData.weddingCost = LanUtil.getValue(107906);
        itemData.propId = LanUtil.getValue(107909);
        item1.setData(itemData);


        item = new GameObject();
        item2 = item.AddComponent<WeddingCostItem>();
        item.transform.transform.parent = layer.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item2.SetLocation(489, -285);
        item2.Index = 2;
        WeddingCostVO itemData2 = new WeddingCostVO();
        itemData2.weddingType = "tianmishengdian";
        itemData2.weddingCost = LanUtil.getValue(107907);
        itemData2.propId = LanUtil.getValue(107910);
        item2.setData(itemData2);


        item = new GameObject();
        item3 = item.AddComponent<WeddingCostItem>();
        item.transform.transform.parent = layer.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item3.SetLocation(790, -285);
        item3.Index = 3;
        WeddingCostVO itemData3 = new WeddingCostVO();
        itemData3.weddingType = "putiantongqing";
        itemData3.weddingCost = LanUtil.getValue(107908);
        itemData3.propId = LanUtil.getValue(107911);
        item3.setData(itemData3);



        if (confirmBnt == null)
        {
            confirmBnt = UICreate.createButton(content, LanUtil.getValue(105702), 489, -450, 125, 60, 24);
            confirmBnt.styleName = "Button1";
            confirmBnt.setSize(178, 56);
            confirmBnt.FontSize = 24;
            confirmBnt.changeLabelColor(Color.white);
            confirmBnt.effectStyle(UILabel.Effect.Outline, new Color32(132, 45, 14, 255));
            confirmBnt.setDepth(2);
            confirmBnt.name = "confirmbutton";
            confirmBnt.onClick = OnConfirmBtn;
            confirmBnt.gradientLable(2, new Color(1f, 1f, 0.5f));
        }

        if (closeBtn == null)
        {
            closeBtn = UICreate.createCustomInlayButton(base.gameObject, "closeButton", "closeButton", "close_press", "", 965, -20, OnCloseBtn, "MyUISettings", true);
            closeBtn.setDepth(10);
        }

        if (lblText == null)
        {
            lblText = UICreate.createNormalLabel(base.gameObject, LanUtil.getValue(107901), 40, -32, 835, 56, 20);
            lblText.name = "lblText";
            lblText.overflowMethod = UILabel.Overflow.ShrinkContent;
            lblText.spacingY = 3;
            lblText.fontSize = 22;
            lblText.depth = PopupUtil.getNewDepth();
            lblText.applyGradient = true;
        }
        bg.gameObject.SetActive(false);
        // selectIndex starts at -1, so this first call selects card 1 instead of toggling it off.
        SetCurrentSelected(1);
    }

    public void SetCurrentSelected(int index)
    {

        // Choosing the already selected card clears the choice: every card loses the gray state
        // and selectIndex returns to -1. Otherwise only the chosen card is set gray; an index that
        // matches no card is stored while all cards stay ungrayed.
        if (selectIndex == index)
        {
            item1.SetGray(false);
            item2.SetGray(false);
            item3.SetGray(false);
            selectIndex = -1;
        }
        else
        {
            this.selectIndex = index;
            if (selectIndex == item1.Index)
            {
                item1.SetGray(true);
                item2.SetGray(false);
                item3.SetGray(false);
            }
            else if (selectIndex == item2.Index)
            {
                item1.SetGray(false);
                item2.SetGray(true);
                item3.SetGray(false);
            }
            else if (selectIndex == item3.Index)
            {
                item1.SetGray(false);
                item2.SetGray(false);
                item3.SetGray(true);
            }
            else
            {
                item1.SetGray(false);
                item2.SetGray(false);
                item3.SetGray(false);
            }
        }

    }


    // 关闭
    private void OnCloseBtn(GameObject go)
    {
        // Closing goes through the menuOpen notification with a close action rather than
        // destroying the window here.
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("GodsentMarriageWindow", 0, ModuleParam.ACTION_CLOSE));
    }
    // 确定天赐/结婚 按钮
    private void OnConfirmBtn(GameObject go)
    {
        // Only the team leader may confirm; anyone else gets an alert and nothing is sent.
        if (!PlayerData.getInstance().data.teamVo.isLeager)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(110291));
            return;
        }
        if (selectIndex < 1)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(110292));
            return;
        }

        // The first package needs at least 50000 copper, counting bound and unbound together. For
        // example, 30000 plus 15000 is 45000, which is refused.
        if (selectIndex == 1 && (PlayerData.getInstance().data.moneyData.copper + PlayerData.getInstance().data.moneyData.bind_coppper) < 50000)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(110293));
            return;
        }

        WeddingCostItem tmpWeddingCostItem = item1;
        if (selectIndex == 2) tmpWeddingCostItem = item2;
        if (selectIndex == 3) tmpWeddingCostItem = item3;

        // A non-zero keepsake id routes through a left-aligned confirm dialog instead. Its text
        // key is 107914 plus the index, so choice 2 reads 107916, and it names the card's item;
        // only confirm then sends a request.
        if (MarryUtil.keepsakeId != 0)
        {
            MyAlert.cancelEnable = true;
            MyAlert.align = NGUIText.Alignment.Left;
            MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(110294), LanUtil.getValue(107914 + selectIndex), MoreUtil.PackVo(tmpWeddingCostItem.data.propId).name), confirm);
            return;
        }

        // Without a keepsake, the request goes out at once and the window closes.
        AppFacade.getInstance().SendNotification("sRequestMarryType", selectIndex);
        destroy();
    }

    private void confirm()
    {
        // Runs only as the dialog's confirm callback and sends the mend request with the current
        // selectIndex.
        AppFacade.getInstance().SendNotification("sMendMarry", selectIndex);
        destroy();
    }

    /// <summary>
    /// Clears widget references, disposes the close button, clears the static instance and releases
    /// the two atlas resources before the base Window teardown.
    /// </summary>
    public override void destroy()
    {
        if (titleImage != null)
        {
            titleImage = null;
        }
        if (itemBgImage != null)
        {
            itemBgImage = null;
        }
        if (titleImage2 != null)
        {
            titleImage2 = null;
        }
        if (closeBtn != null)
        {
            closeBtn.dispose();
            closeBtn = null;
        }
        if (confirmBnt != null)
        {
            confirmBnt = null;
        }
        instance = null;
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("firstCharge", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("wedding", "uiatlas"));
        base.destroy();
    }

}
