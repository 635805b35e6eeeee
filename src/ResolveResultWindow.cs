/*
 * A singleton popup that lists the items a resolve returned. showWindow stores the item list and
 * size after calling show(), and OnStart reads them to size the window and fill a horizontal
 * DragList of ResolveImage cells, four visible at a time. Clicking the tips label or the parent
 * object closes it. During the EquipResolve guide the label is highlighted with
 * NewBieUtil.callBack, which hands control back to the resolve window's guide.
 */
using AssemblyCSharp;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 回炉结果展示界面
/// </summary>
public class ResolveResultWindow : Window
{
    /// <summary>
    /// Creates the window on a new GameObject on first use and returns the same instance
    /// afterwards.
    /// </summary>
    public static ResolveResultWindow getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<ResolveResultWindow>();
            go.name = "ResolveResultWindow";
        }
        return instance;
    }
    protected override void OnStart()
    {
        base.OnStart();
        base.closeBtn.gameObject.SetActive(false);
        setBGStyle("defaultBaseboard0");
        setSize(width, height);
        updateReaderQ(3410);
        initUI();
        // A click anywhere on the parent closes the popup, and the handler is detached on that
        // first click.
        if (gameObject.transform.parent != null)
        {
            listener = UIEventListener.Get(gameObject.transform.parent.gameObject);
            listener.onClick = onClick;
        }

    }
    private void onClick(GameObject go)
    {
        listener.onClick = null;
        if (isShow)
        {
            destroy();
        }
    }
    private void initUI()
    {
        label = UICreate.createYellowLabel(content, LanUtil.getValue("107562"), 30, 10);
        label.name = "title";
        label.depth = 1;
        toolBg = UICreate.createUISprite(content,
            "defaultBaseboard10", 235, -86);
        toolBg.name = "toolBg";
        toolBg.SetDimensions(420, 232);
        toolBg.depth = 0;

        toolBg = UICreate.createUISprite(content,
    "defaultBaseboard6", 235, -80);
        toolBg.name = "toolBg1";
        toolBg.SetDimensions(400, 140);
        toolBg.depth = 1;

        dragList = new DragList(content, new Vector4(151, -24, 426, 128), DragList.Horizontal, "dragList");
        dragList.setCell<ResolveImage>(115, 105, 4, 1, 0, -10);//4列1行
        dragList.setLocation(80, -58, -1);
        dragList.setBarVisible(false);
        dragList.isHorizontalPage = false;
        dragList.isNeedRePostion = true;
        dragList.depth = PopupUtil.getNewDepth();
        // Fills the list with the items stored by showWindow; toolList must be set by the time
        // OnStart runs.
        dragList.setListData(toolList);
        label = UICreate.createYellowLabel(content, LanUtil.getValue("107563"), 0, 0);
        label.pivot = UIWidget.Pivot.Center;
        label.SetDimensions(130, 45);
        label.overflowMethod = UILabel.Overflow.ShrinkContent;
        label.name = "tips";
        BoxCollider boxCollider = label.gameObject.AddComponent<BoxCollider>();
        boxCollider.center = Vector2.zero;
        boxCollider.size = new Vector3(label.width, label.height);
        label.gameObject.AddComponent<UIEventListener>().onClick = (go) =>
        {
            destroy();
        };
        label.transform.localPosition = new Vector3(240, -180);
        label.depth = 1;
        checkNewBie();
    }
    private void checkNewBie()
    {
        if (NewBieUtil.IsGuiding("EquipResolve"))
        {
            NewBieUtil.ShowGuiding(label, NewBieUtil.callBack, 1);
        }
    }
    /// <summary>
    /// Defaults to 470 by 270. width, height and toolList are assigned after show() and read later
    /// in OnStart.
    /// </summary>
    public void showWindow(List<object> data, int w = 470, int h = 270)
    {
        show();
        toolList = data;
        width = w;
        height = h;
    }

    public override void destroy()
    {
        base.destroy();
        if (!isShow) return;
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }
    }

    #region 变量

    private static ResolveResultWindow instance;
    private List<object> toolList;
    private UILabel label;//标题
    private UISprite toolBg;
    private DragList dragList; // 回炉结果list
    private int width;
    private int height;
    private UIEventListener listener;

    #endregion
}
