/*
 * Builds an eight-row window that lists sworn stat bonuses for a given level next to those for the
 * next level, taken from the sworn config. getInstance hands out one instance. showWindow stores
 * the level before showing the window, and OnStart creates the rows before setData fills them.
 * Each row's arrow, current label and next label sit at the same index in three parallel lists.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

//情义属性界面
public class EmotionWindow : Window
{
    /// <summary>
    /// Arrow backgrounds, one per row. destroy cleans them, and setData looks through them when
    /// there is no next level.
    /// </summary>
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

    /// <summary>
    /// Current-value labels in row order. setData reads them, the next-value labels and the config
    /// entries all by the same row index.
    /// </summary>
    private List<UILabel> nowPropList = new List<UILabel>();
    private List<UILabel> nextPropList = new List<UILabel>();

    private static EmotionWindow instance;

    private UILabel lblNext;

    private int level;

    /// <summary>
    /// Row count. The config list for a level must hold at least this many entries, because setData
    /// reads one entry per row.
    /// </summary>
    private int maxLevel = 8;

    protected override void OnStart()
    {
        initUI();
        setData();
    }

    private void initUI()
    {
        setSize(424, 469);
        setBGStyle("defaultBaseboard0");

        UISprite fillBg = UICreate.createUISprite(content, "defaultBaseboard10", 212, -200);
        fillBg.SetDimensions(380, 396);

        UISprite titlebg = UICreate.createUISprite(content, "titleBg1", 212, 15);
        titlebg.SetDimensions(350, 30);
        UILabel lbl0 = UICreate.createLabel(titlebg.gameObject, "情义属性加成", 0, 0, 100, 30, 20);
        lbl0.pivot = UIWidget.Pivot.Center;
        lbl0.transform.localPosition = new Vector2(0, -1);

        UISprite bg = UICreate.createUISprite(content, "defaultBaseboard6", 212, -220);
        bg.SetDimensions(366, 338);
        bg.depth = 1;

        // Row i sits at y = -66 - 44*i, so row 0 is at -66 and row 7 at -374. Each separator sits
        // 19 lower, and the last row gets none.
        int i = 0;
        UIAtlasSimpleBg arrow;
        for (; i < maxLevel; i++)
        {
            arrow = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("sworn", "arrow", "uiatlas"), 226, -66 - 44 * i, 1, 1);
            arrow.depth = 2;
            cleanList.Add(arrow);

            // Each label starts with a row name from text key 110714 + i, and setData appends the
            // value to it. The last row starts further left, at x 35.
            UILabel nowName = UICreate.createYellowLabel(content, LanUtil.getValue(110714 + i), i == 7 ? 35 : 67, -66 - 44 * i, 100, 30, 20);
            nowName.name = "lblNowProp" + i;
            nowName.effectStyle = UILabel.Effect.None;
            nowName.depth = 2;
            nowPropList.Add(nowName);


            UILabel nextName = UICreate.createYellowLabel(content, "", 284, -66 - 44 * i, 100, 30, 20);
            nextName.name = "lblNextProp" + i;
            nextName.effectStyle = UILabel.Effect.None;
            nextName.depth = 2;
            nextName.color = new Color32(58, 153, 55, 255);
            nextPropList.Add(nextName);

            if (i < 7)
            {
                UISprite line = UICreate.createUISprite(content, "cutoffRule", 209, -85 - 44 * i);
                line.depth = 2;
                line.SetDimensions(350, 2);
            }
        }

        UISprite titleBg = UICreate.createUISprite(content, "titleBg3", 212, -26f);
        titleBg.SetDimensions(392, 33);
        titleBg.depth = 1;

        UILabel lblNow = UICreate.createYellowLabel(content, LanUtil.getValue(110712), 96, -26, 100, 30, 20);
        lblNow.name = "lblNow";
        lblNow.effectStyle = UILabel.Effect.None;
        lblNow.depth = 2;

        lblNext = UICreate.createYellowLabel(content, LanUtil.getValue(110713), 284, -26, 100, 30, 20);
        lblNext.name = "lblNext";
        lblNext.effectStyle = UILabel.Effect.None;
        lblNext.depth = 2;
    }

    private void setData()
    {
        // At level 0 each row keeps only its name, and the next column stays empty.
        if (level == 0)
            return;
        List<object> nowList = JsonUtil.getMiniObject(SwornUtil.getSwornConfig(), level + "") as List<object>;
        List<object> nextList = null;
        // Below level 20 the next column shows level + 1. Otherwise nextList stays null, and the
        // arrows and the next header are hidden.
        if (level < 20)
            nextList = JsonUtil.getMiniObject(SwornUtil.getSwornConfig(), (level + 1) + "") as List<object>;
        else
        {
            for (int i = 0; i < cleanList.Count; i++)
            {
                if (cleanList[i].name == "arrow")
                {
                    cleanList[i].gameObject.SetActive(false);
                }
            }
            lblNext.gameObject.SetActive(false);
        }
        // Example: at level 5, row 2 appends entry 2 of key "5" and shows entry 2 of key "6". Row
        // 7 also gets a percent sign in both columns.
        for (int i = 0; i < nowPropList.Count; i++)
        {
            nowPropList[i].text += nowList[i].ToString();
            if (nextList != null)
                nextPropList[i].text = nextList[i].ToString();
            if (i == 7)
            {
                nowPropList[i].text += "%";
                if (nextList != null)
                    nextPropList[i].text += "%";
            }
        }
    }

    internal void setSwornPanel(Proto.Proto50101702 data)
    {
    }

    internal void setSwornMissionPanel(Proto.Proto50100807 msg)
    {
    }

    public override void destroy()
    {
        for (int i = 0; i < cleanList.Count; i++)
        {
            cleanList[i].Clean();
        }
        cleanList.Clear();
        base.destroy();
    }

    public void showWindow(int level)
    {
        this.level = level;
        show();
    }

    /// <summary>
    /// Creates the component on a new GameObject the first time, then returns the same instance
    /// while it exists.
    /// </summary>
    public static EmotionWindow getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<EmotionWindow>();
            go.name = "EmotionWindow";
        }
        return instance;
    }
}
