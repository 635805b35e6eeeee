/*
 * Shows a popup previewing one ladder reward tier. The title shows the honor requirement, and
 * below it sit a clipped, horizontally draggable row of reward item icons, a claim button and a
 * close button. getInstance creates the single instance under the window root with its own
 * UIPanel. showWindow stores the tier data, and initUI runs in Start and reads that data to build
 * the icons, so showWindow has to set the data before Start runs. Claiming sends a notification
 * carrying only the tier index. Closing destroys the whole object along with its icons.
 */
using AssemblyCSharp;
using Proto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SLAwardPreview : BasePanel
{
    /// <summary>
    /// Holds the icons currently in the scroll row. createImage rebuilds this list and dispose
    /// empties it.
    /// </summary>
    private List<ToolImage> imageList = new List<ToolImage>();
    public static SLAwardPreview instance;
    private UILabel lblTitle;
    private UISprite bg;
    private UISprite titleBg;
    private UISprite fillBg;
    private Button btnGetAward;
    private Button btnClose;
    private ProtoLadderAward data;     // 数据
    private UIPanel uip;

    private bool honorEnough = false; // 荣誉值达到领取要求
    public int index;                 // 第几档位
    private int drawState;                // 取值：0.不满足条件；1.能领取；2.已领取

    void Start()
    {
        this.initUI();
    }

    private void initUI()
    {
        this.name = "SLAwardPreview";
        this.bg = UICreate.createUISprite(this.gameObject, "cellbg1", 0f, 0f);
        this.bg.depth = -1;
        this.bg.name = "Background";
        this.bg.pivot = UIWidget.Pivot.Top;
        // With the pivot at Top, the top edge sits at y=100, so the 258-tall background reaches
        // down to y=-158.
        this.bg.transform.localPosition = new UnityEngine.Vector3(0, 100);
        this.bg.SetDimensions(431, 258);

        //标题文字
        this.lblTitle = UICreate.createLabel(this.gameObject, "", -54, 60, 100, 30, 20);
        this.lblTitle.name = "lblTitle";
        this.lblTitle.effectStyle = UILabel.Effect.None;
        this.lblTitle.depth = 2;

        // 绿色标题底
        this.titleBg = UICreate.createUISprite(this.gameObject, "titleBg7", 0f, 60f);
        this.titleBg.SetDimensions(300, 33);
        this.titleBg.depth = 1;

        // 灰色底图
        this.fillBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard10", 0, 0);
        this.fillBg.SetDimensions(406, 169);

        // 领取按钮
        this.btnGetAward = UICreate.createButton(this.gameObject, LanUtil.getValue(102501), -7, -116, 125, 60, 24);
        this.btnGetAward.setSize(105, 50);
        this.btnGetAward.onClick = this.getAward;

        // 加碰撞 挡住屏幕下方其他窗口的图标按钮 会被点透
        BoxCollider turnCollider = this.gameObject.AddComponent<BoxCollider>();
        // The collider is centred on the panel origin and sized far beyond the panel, so clicks
        // anywhere on it stop here.
        turnCollider.size = new Vector3(3840, 2160);

        //关闭按钮
        this.btnClose = UICreate.createButton(this.gameObject, "", 204, 95, 125, 60, 24);
        this.btnClose.gameObject.name = "closeButton";
        this.btnClose.setSize(73, 72);
        this.btnClose.isClickSound = false;
        this.btnClose.styleName = "closeButton";
        this.btnClose.setDepth(2);

        this.btnClose.onClick = (GameObject go) =>
        {
            this.dispose();
        };

        this.uip = UICreate.create<UIPanel>(this.gameObject, -150f, -18f);
        PopupUtil.getNewDepth();
        this.uip.depth = PopupUtil.getNewDepth();
        this.uip.clipping = UIDrawCall.Clipping.SoftClip;
        // The clip rectangle is centred at (149,-2) and is 402 by 86. It spans x from -52 to 350
        // inside the panel, so icons at x=-5, 95, 195 and 295 show and later ones need dragging.
        this.uip.baseClipRegion = new Vector4(149, -2, 402, 86);
        this.uip.name = "pack";
        UIDraggablePanel panel = this.uip.gameObject.AddComponent<UIDraggablePanel>();
        // Vector3.right limits dragging to the horizontal axis. disableDragIfFits stops dragging
        // when every icon already fits in the clip area.
        panel.scale = Vector3.right;
        panel.disableDragIfFits = true;

        // This picks up data that showWindow stored before the UI existed, since updateLabel did
        // nothing at that point.
        this.updateLabel();
        this.createImage();
    }

    private void createImage()
    {
        // Old icons are destroyed first so that a repeated call does not stack a second row.
        foreach (ToolImage image in this.imageList)
        {
            GameObject.Destroy(image.gameObject);
        }
        this.imageList.Clear();

        for (int i = 0; i < this.data.awards.Count; i++)
        {
            ToolVO vo;
            // Routing depends on the first decimal digit of the id. An id whose text starts with
            // "1", such as 10023, goes through transToEquipVO. Any other id is looked up by
            // string, and its count and bind are then copied from the award.
            if (this.data.awards[i].id.ToString().StartsWith("1"))
            {
                vo = PackUtil.transToEquipVO(this.data.awards[i], 4);
            }
            else
            {
                vo = MoreUtil.getVoById(this.data.awards[i].id.ToString());
                vo.counts = this.data.awards[i].amount;
                vo.bind = this.data.awards[i].bind;
            }

            ToolImage image = UICreate.create<ToolImage>(this.uip.gameObject, 0, 0);
            image.name = "image" + i;
            image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            // Icons are spaced 100 units apart, so i=2 lands at x=195.
            image.setLocation(-5 + i * 100, -2);

            image.setPackImageDepth(3);
            image.cellType = CellType.Cell_Prop;
            image.Value = vo;

            // This lets a drag that starts on an icon scroll the panel instead of being swallowed
            // by the icon.
            image.gameObject.AddComponent<UIDragPanelContents>();
            this.imageList.Add(image);
        }
    }

    private void getAward(GameObject go)
    {
        // The claim is gated on data.status, not on drawState. Any status other than 1 does
        // nothing.
        if (this.data.status != 1)
        {
            return;
        }
        Hashtable obj = new Hashtable();
        // Only the tier index is sent; the receiver has to map it back to the tier.
        AppFacade.getInstance().SendNotification("sSpanLadderDrawAward", this.index);
    }

    //显示窗口
    public void showWindow(ProtoLadderAward data, int index, int drawState)
    {
        this.data = data;
        this.index = index;
        this.drawState = drawState;
        // Only initUI calls createImage. A later showWindow with different data updates the title
        // and button, but the icon row stays as it was built.
        this.updateLabel();
    }

    private void updateLabel()
    {
        if (this.lblTitle != null && this.data != null)
        {
            this.lblTitle.text = this.data.honor + LanUtil.getValue(112337);

            // Any state other than 1 grays the button, and nothing in this class turns the gray
            // off again. State 2 also swaps the button text.
            if (this.drawState != 1)
            {
                this.btnGetAward.SetBtnGray(true);
            }
            if (this.drawState == 2)
            {
                this.btnGetAward.setText(LanUtil.getValue(112352));
            }
        }
    }

    public override void dispose()
    {
        if (this != null)
        {
            GameObject.Destroy(this.gameObject);
        }
        // The icons are destroyed explicitly and the list is cleared before the base panel's
        // dispose runs.
        foreach (ToolImage image in this.imageList)
        {
            GameObject.Destroy(image.gameObject);
        }
        this.imageList.Clear();
        base.dispose();
    }

    //工厂方法
    public static SLAwardPreview getInstance()
    {
        // The panel is created only on the first call; later calls return the same object.
        if (instance == null)
        {
            instance = UICreate.create<SLAwardPreview>(DataUtils.getWindowUIGo);
            instance.name = "SLAwardPreview";
            instance.transform.localPosition = new Vector3(46, -2);

            UIPanel pl = instance.gameObject.AddComponent<UIPanel>();
            // Its UIPanel depth is 5 above a freshly allocated popup depth, so it sorts above that
            // allocation.
            pl.depth = PopupUtil.getNewDepth() + 5;

        }
        return instance;
    }
}
