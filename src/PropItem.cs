/*
 * Builds one single-prop card for the prop sale panel and hands the purchase to MallBuyWindow
 * rather than sending it directly. setData creates the widgets and fills the Proto11403703
 * request. It also fills a ToolVO whose mallData carries the price, currency and remaining
 * quantity. On click both go to the buy window, and "clickMallList" announces this card. Refresh
 * keeps the left-count label, button state and remaining quantity in step, and skips unlimited
 * cards, which have a count of -1.
 */
using UnityEngine;
using AssemblyCSharp;

public class PropItem : MonoBehaviour {

    UIAtlasSimpleBg base_Bg;
    UISprite sp_money_old;
    UISprite sp_money_new;
    UISprite sp_line;
    ToolImage image;
    UIAtlasSimpleBg grid;
    UILabel lbl_title;
    UILabel lbl_present_price;
    UILabel lbl_original_price;
    UILabel lbl_lefttimes;
    UILabel lbl_count;
    BoxCollider box;
    Button btn_buy;
    Proto.Proto11403703 item;
    private ToolVO vo;
    private bool isUnlimit = false;
    private bool isShow = true;
    private bool isOutTime = true;
    void CreateChildren()
    {
        if (base_Bg == null)
        {
            base_Bg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("propsale", "board"),
                                                      0, 0, 1, 1, 0);
            base_Bg.name = "base_Bg";
            base_Bg.depth = -1;
            base_Bg.SetDimensions(296,175);
        }

        if (btn_buy == null)
        {
            btn_buy = UICreate.createButton(gameObject,
                                                   LanUtil.getValue(111502), 50, -48, 125, 60, 24);
            btn_buy.name = "btn_buy";
            btn_buy.styleName = "Button4";
            btn_buy.makeTitle();
            btn_buy.setSize(124, 60);
            btn_buy.setDepth(3);
            // The handler is wired once, at creation. btn_change in this class can only disable
            // the button, never reattach the handler.
            btn_buy.onClick = this.btnClick;
        }

        if (box == null)
        {
            box = gameObject.AddComponent<BoxCollider>();
            box.size = new Vector3(294, 176);
        }
        #region 道具
        // Unlike the guarded members above, a new icon slot and grid are created on every
        // CreateChildren call.
        image = UICreate.create<ToolImage>(gameObject, 0, 0, 0);
        image.name = "prop";
        image.transform.localPosition = new Vector3(-82, 8, 0f);
        image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        image.ShowSingleGrid = false;
        image.cellType = CellType.Cell_Prop;
        grid = UICreate.createUIAtlasSimpleBg(image.gameObject, UrlManager.ModuleAtlasPath("treasure", "small_grid"),
                                                   0, 0, 1, 1, 0);
        grid.depth = 0;
        image.gameObject.SetActive(false);
        #endregion

        lbl_title = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lbl_title.name = "lbl_title";
        lbl_title.pivot = UIWidget.Pivot.Center;
        lbl_title.effectStyle = UILabel.Effect.Outline;
        lbl_title.effectColor = new Color32(100, 63, 35, 255);
        lbl_title.transform.localPosition = new Vector3(2.5f, 66);

        lbl_original_price = UICreate.createLabel(gameObject, "[s]" + LanUtil.getValue(100910), 0, 0, 100, 30, 20);
        lbl_original_price.name = "lbl_original_price";
        lbl_original_price.effectStyle = UILabel.Effect.Outline;
        lbl_original_price.effectColor = new Color32(100, 63, 35, 255);
        lbl_original_price.transform.localPosition = new Vector3(-15, 32);
        lbl_original_price.depth = 3;

        lbl_present_price = UICreate.createLabel(gameObject, LanUtil.getValue(100911), 0, 0, 100, 30, 20);
        lbl_present_price.name = "lbl_present_price";
        lbl_present_price.effectStyle = UILabel.Effect.Outline;
        lbl_present_price.effectColor = new Color32(100, 63, 35, 255);
        lbl_present_price.transform.localPosition = new Vector3(-15, 5);

        lbl_lefttimes = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lbl_lefttimes.name = "lbl_lefttimes";
        lbl_lefttimes.effectStyle = UILabel.Effect.Outline;
        lbl_lefttimes.effectColor = new Color32(100, 63, 35, 255);
        lbl_lefttimes.transform.localPosition = new Vector3(-132, -50);

        sp_money_old = UICreate.createUISprite(gameObject, "money_3", 52, 7, null, null);
        sp_money_old.name = "sp_money_old";
        sp_money_old.depth = lbl_original_price.depth - 1;

        sp_money_new = UICreate.createUISprite(gameObject, "money_3", 52, 33, null, null);
        sp_money_new.name = "sp_money_new";
        sp_money_new.depth = lbl_present_price.depth + 1;

        item = new Proto.Proto11403703();
    }

    void btnClick(GameObject go)
    {
        // Once the time given to setData has run out, clicks neither open the buy window nor
        // notify listeners.
        if (!isOutTime)
        {
            MallBuyWindow.getInstance().showWindow(vo, item);
            AppFacade.getInstance().SendNotification("clickMallList", this);
        }
    }

    //创建
    public void setData(Proto.ProtoSalePropsItem data, int index, long activity_Id,int time) {
        // CreateChildren must run first, since every widget and the request object used below come
        // from it.
        CreateChildren();
        sp_money_old.spriteName = "money_" + data.money_type.ToString();
        sp_money_old.MakePixelPerfect();
        sp_money_new.spriteName = "money_" + data.money_type.ToString();
        sp_money_new.MakePixelPerfect();
        
        item.item_id = data.id;
        item.item_index = index;
        item.tag_id = activity_Id;
        // myId stores the list index, not the prop id. GetIndex returns it, and GetId returns
        // item.item_id instead.
        myId = index;
        isOutTime =(time<=0);
        vo =MoreUtil.getVoById(data.id.ToString());
        vo.counts = (int)data.count;
        vo.bind = data.bind;
        vo.mallData = new MallItemVO();
        vo.mallData.money_type = data.money_type;
        vo.mallData.curr_price = (int)data.sale_price;
        vo.mallData.isPropSalePanel = true;
        // The remaining quantity is units per purchase times purchases left. For example, count 5
        // and left_times 3 give 15.
        vo.mallData.left_num = (int)(data.count* data.left_times);
        lbl_title.text = FontConfig.makeColorStr(vo.name, ToolUtil.QuasInt[vo.color]);
        lbl_original_price.text = lbl_original_price.text + "    " + data.old_price.ToString();
        lbl_present_price.text = lbl_present_price.text + "    " + data.sale_price.ToString();
        // Formats the left count into string 111501, then replaces the substring 52360b with
        // 00ff00. Refresh applies the same replacement.
        lbl_lefttimes.text = string.Format(LanUtil.getValue(111501), data.left_times).Replace("52360b", "00ff00"); ;
        btn_change(data.left_times);
        check_buy_type(data.left_times);
        isShow = !(this.GetType());
        ShowLeftTimes(isShow);
        image.Value = vo;
        image.gameObject.SetActive(true);
    }
    public void Refresh(long leftimes) {
        if (!this.GetType())
        {
            lbl_lefttimes.text = string.Format(LanUtil.getValue(111501), leftimes.ToString()).Replace("52360b","00ff00");
            btn_change(leftimes);
            // Recomputes the remaining quantity the same way setData does, which keeps the shared
            // vo.mallData in step with the new count.
            vo.mallData.left_num = (int)(leftimes*vo.counts);
        }
    }

    public int GetIndex()
    {
        return myId;
    }

    public long GetId() {
        return item.item_id;
    }

    public void OverTime() {
        btn_buy.enable = false;
    }
    private void btn_change(long times)
    {
        // Disables the button only for a count of 0 or below other than -1.
        if (times <= 0&&times!=-1)
        {
            btn_buy.enable = false;
        }
    }

    private void check_buy_type(long times)
    {
        isUnlimit = (times == -1) ? true : false;
    }
    private bool GetType()
    {
        return isUnlimit;
    }

    private void ShowLeftTimes(bool isShow)
    {
        lbl_lefttimes.gameObject.SetActive(isShow);

    }
    private int myId;
}
