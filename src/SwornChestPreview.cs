/*
 * Popup that previews the reward items of one sworn mission chest and lets the player claim it.
 * getInstance creates the single panel under the window root with its own UIPanel depth.
 * showWindow can run before Start, so it keeps the title, index and gray state in fields, and
 * initUI applies them when it builds the controls later. Claiming sends the draw and reopen
 * notifications, then disposes the panel along with its item images.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;


public class SwornChestPreview : BasePanel
{
    public static SwornChestPreview instance;

    private string titleStr;

    private UILabel lblTitle;
    private UISprite bg;
    private UISprite titleBg;
    private UISprite fillBg;
    private UISprite fillBg1;
    private Button btnGetAward;
    private Button btnClose;
    private List<ToolImage> imageList = new List<ToolImage>();
    public int starLvl;
    public int index;

    /// <summary>
    /// When true, the claim button is grayed and getAward ignores clicks.
    /// </summary>
    private bool gray = false;

    void Start()
    {
        initUI();
    }

    private void initUI()
    {
        name = "SwornChestPreview";

        bg = UICreate.createUISprite(gameObject, "defaultBaseboard0", 0, 0);
        bg.depth = -1;
        bg.name = "Background";
        bg.pivot = UIWidget.Pivot.Top;
        bg.transform.localPosition = new Vector3(0, 100);
        bg.SetDimensions(431, 258);

        lblTitle = UICreate.createLabel(gameObject, "", -40, 40 + 23, 100, 30, 20);
        lblTitle.name = "lblTitle";
        lblTitle.effectStyle = UILabel.Effect.None;
        lblTitle.depth = 2;

        titleBg = UICreate.createUISprite(gameObject, "titleBg7", 0, 63);
        titleBg.SetDimensions(300, 33);
        titleBg.depth = 1;

        fillBg = UICreate.createUISprite(gameObject, "defaultBaseboard10", 0, -50);
        fillBg.SetDimensions(396, 180);

        fillBg1 = UICreate.createUISprite(gameObject, "defaultBaseboard6", 0, -28);
        fillBg1.SetDimensions(386, 100);

        btnGetAward = UICreate.createButton(gameObject, LanUtil.getValue(102501), -7, -110, 125, 60, 24);
        btnGetAward.setSize(105, 50);
        btnGetAward.setDepth(2);
        btnGetAward.onClick = getAward;
        // Applies a gray state stored by a showWindow call made before Start ran.
        if (gray)
            btnGetAward.SetBtnGray(gray);
        btnClose = UICreate.createButton(gameObject, "", 204, 95, 125, 60, 24);
        btnClose.gameObject.name = "closeButton";
        btnClose.setSize(73, 72);
        btnClose.isClickSound = false;
        btnClose.styleName = "closeButton";
        btnClose.setDepth(2);
        UIEventListener handler = UIEventListener.Get(btnClose.gameObject);
        handler.onClick = (GameObject go) =>
        {
            dispose();
        };
        // Shows a title set before Start. lblTitle stays null until initUI runs, which is why
        // updateLabel checks it.
        updateLabel();
    }

    private void getAward(GameObject go)
    {
        if (gray)
            return;
        AppFacade.getInstance().SendNotification("sDrawSwornMissionAward", index);
        AppFacade.getInstance().SendNotification("sOpenSwornMissionPanel");
        dispose();
    }

    private void updateLabel()
    {
        if (lblTitle != null)
        {
            lblTitle.text = titleStr;
        }
    }

    public void showWindow(int starLvl, int index, bool gray = true)
    {
        this.starLvl = starLvl;
        this.index = index;
        this.gray = gray;
        // The button is still null if Start has not run. In that case initUI reads gray later.
        if (btnGetAward != null)
            btnGetAward.SetBtnGray(gray);
        titleStr = string.Format(LanUtil.getValue(108029), starLvl);
        // Each entry is a list of item id, count and bind flag. Images from the previous call are
        // destroyed before the new ones are made.
        List<object> list = JsonUtil.getMiniObject(SwornUtil.getSwornMissionConfig(), "reward_list." + index) as List<object>;
        foreach (ToolImage ti in imageList)
        {
            UnityEngine.Object.Destroy(ti.gameObject);
        }
        imageList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            List<object> l = list[i] as List<object>;
            ToolVO vo = MoreUtil.getVoById(Convert.ToString(l[0]));
            vo.counts = Convert.ToInt32(l[1]);
            vo.bind = Convert.ToInt32(l[2]);
            ToolImage ti = UICreate.create<ToolImage>(gameObject);
            ti.name = "image" + i;
            ti.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            // Items are placed 100 apart starting at x -150, so the fourth item (i = 3) sits at
            // 150.
            ti.setLocation(-150 + i * 100, -20);
            ti.setPackImageDepth(3);
            ti.cellType = CellType.sworn;
            ti.Value = vo;
            imageList.Add(ti);
        }
        updateLabel();
    }

    public override void dispose()
    {
        // Once the component is destroyed, Unity's null comparison makes this test false, so a
        // repeated dispose skips the destroy.
        if (this != null)
            Destroy(gameObject);
        foreach (ToolImage ti in imageList)
        {
            UnityEngine.Object.Destroy(ti.gameObject);
        }
        imageList.Clear();
        base.dispose();
    }

    public static SwornChestPreview getInstance()
    {
        // After dispose destroys the panel, Unity's null comparison treats instance as null, so
        // the next call builds a new panel.
        if (instance == null)
        {
            instance = UICreate.create<SwornChestPreview>(DataUtils.getWindowUIGo, 0, 0, 0);
            instance.name = "SwornChestPreview";
            instance.transform.localPosition = new Vector3(46, -2, 0);
            UIPanel panel = instance.gameObject.AddComponent<UIPanel>();
            panel.depth = PopupUtil.getNewDepth();
        }
        return instance;
    }
}
