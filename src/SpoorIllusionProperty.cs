/*
 * Shows a popup that lists seven stat rows from the "illusion_property" config section, with each
 * stat's value at the stored level and, unless that level is the last one, at the next level. The
 * window is a lazily created singleton. showWindow stores the level before calling show, and
 * OnStart builds the widgets in initUI before setdata reads config and level, so the level has to
 * be set before OnStart runs. destroy cleans the arrow backgrounds and releases the shared atlas.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class SpoorIllusionProperty : Window
{
    /// <summary>
    /// The three lists are parallel by row index; cleanList holds the arrow backgrounds that must
    /// be cleaned in destroy.
    /// </summary>
    private List<UILabel> nowPropList = new List<UILabel>();
    private List<UILabel> nextPropList = new List<UILabel>();
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

    /// <summary>
    /// Index into each stat's per-level value list; set by showWindow.
    /// </summary>
    private int level = 0;

    private static SpoorIllusionProperty instance;

    private UILabel lblMaxLvl;
    private Dictionary<string, object> config;

    protected override void OnStart()
    {
        initUI();
        setdata();
        z = -600;
        updateReaderQ(3410);
    }

    private void initUI()
    {
        setSize(422, 378);

        setBGStyle("cellbg1");

        config = SpoorUtil.getConfig();

        UISprite bg = UICreate.createUISprite(content, "defaultBaseboard10", 210, -140);
        bg.SetDimensions(395, 350);
        UISprite baseboard = UICreate.createUISprite(content, "defaultBaseboard6", 210, -159);
        baseboard.SetDimensions(374, 298);
        baseboard.depth = 1;
        UISprite titleBg = UICreate.createUISprite(content, "titleBg7", 210, 13);
        titleBg.SetDimensions(392, 33);
        titleBg.depth = 1;

        // One row per entry of propNameList; row i sits at y = -63 - 37*i, so row 2 is at -137.
        // Its caption key is 110714 + i.
        for (int i = 0; i < 7; i++)
        {
            UIAtlasSimpleBg arrow = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("sworn", "arrow"), 222, -63 - 37 * i, 1, 1);
            arrow.depth = 2;
            cleanList.Add(arrow);
            // The caption starts as the localized stat name, and setdata appends the current value
            // to it.
            UILabel lblNowProp = UICreate.createLabel(content, LanUtil.getValue(110714 + i), 37, -63 - 37 * i);
            lblNowProp.name = "lblNowProp" + i;
            lblNowProp.effectStyle = UILabel.Effect.None;
            lblNowProp.depth = 2;
            nowPropList.Add(lblNowProp);
            // Stays empty when the level is already the last one.
            UILabel lblNextProp = UICreate.createLabel(content, "", 284, -63 - 37 * i);
            lblNextProp.name = "lblNextProp" + i;
            lblNextProp.effectStyle = UILabel.Effect.None;
            lblNextProp.depth = 2;
            lblNextProp.color = Color.green;
            nextPropList.Add(lblNextProp);
        }        
        UISprite rule = UICreate.createUISprite(content, "cutoffRule2", 209, -44);
        rule.depth = 2;
        rule.SetDimensions(350, 3);
        UILabel lblNow = UICreate.createLabel(content, LanUtil.getValue(110712), 117, -29);
        lblNow.name = "lblNow";
        lblNow.effectStyle = UILabel.Effect.None;
        lblNow.depth = 2;
        UILabel lblNext = UICreate.createLabel(content, LanUtil.getValue(110713), 282, -29);
        lblNext.name = "lblNext";
        lblNext.effectStyle = UILabel.Effect.None;
        lblNext.depth = 2;
        UILabel lblTitle = UICreate.createLabel(titleBg.gameObject, LanUtil.getValue(110762), -38, 0);
        lblTitle.name = "lblTitle";
        lblTitle.effectStyle = UILabel.Effect.None;
        lblTitle.depth = 2;

        // Hidden until setdata finds that no next level exists.
        lblMaxLvl = UICreate.createLabel(content, "[ff0000]幻化已满级[-]", 260, -150);
        lblMaxLvl.effectStyle = UILabel.Effect.None;
        lblMaxLvl.depth = 4;
        lblMaxLvl.gameObject.SetActive(false);
    }

    private void setdata()
    {
        // Maps each stat name to a list of values indexed by level.
        Dictionary<string, object> nextProperty = JsonUtil.getMiniObject(config, "illusion_property") as Dictionary<string, object>;
        // Takes the last level from the length of the "health" list and uses it for every stat;
        // six entries give maxLvl 5, so levels run 0..5.
        int maxLvl = (nextProperty[propNameList[0]] as List<object>).Count - 1;

        for (int i = 0; i < nowPropList.Count; i++)
        {
            // Appends the value rather than replacing the text, so the stat name stays in front of
            // it.
            nowPropList[i].text += (nextProperty[propNameList[i]] as List<object>)[level].ToString();
            // At the last level the next-level labels stay empty and the max-level notice is shown
            // instead.
            if (level < maxLvl)
                nextPropList[i].text += (nextProperty[propNameList[i]] as List<object>)[level + 1].ToString();
            else
                lblMaxLvl.gameObject.SetActive(true);
        }
    }

    public override void destroy()
    {
        // Each arrow background is cleaned before the list is cleared, and then the atlas is
        // released before unused assets are unloaded.
        for (int i = 0; i < cleanList.Count; i++)
        {
            cleanList[i].Clean();
        }
        cleanList.Clear();
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("spoorIllusion", "uiatlas"));
        LoadManager.UnloadUnusedAssets();
        base.destroy();
    }

    /// <summary>
    /// Creates a new GameObject with this component on first use, and later calls return the same
    /// component.
    /// </summary>
    public static SpoorIllusionProperty getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<SpoorIllusionProperty>();
            go.name = "SpoorIllusionProperty";
        }

        return instance;
    }

    internal void showWindow(int level)
    {
        this.level = level;
        show();
    }

    /// <summary>
    /// Stat keys in row order; this order must match the caption keys 110714 + i and the config
    /// keys used in setdata.
    /// </summary>
    List<string> propNameList;
    public SpoorIllusionProperty()
    {
        List<string> list = new List<string>();
        list.Add("health");
        list.Add("attack");
        list.Add("defence");
        list.Add("crit");
        list.Add("hit");
        list.Add("dodge");
        list.Add("toughness");
        propNameList = list;
    }
}
