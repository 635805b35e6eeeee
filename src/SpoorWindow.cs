/*
 * Footprint upgrade window. It builds its panel, model view and background art, asks for footprint
 * info and registers SpoorMediator. After that, spoorInfo updates the window from each info reply.
 * The latest reply lives in the static data field and rWearSpoor changes it in place, so spoorInfo
 * must have run before a wear result comes in. destroy cleans the atlas backgrounds and removes
 * the mediator by name.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class SpoorWindow : Window
{
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

    private SimpleBg bg;

    /// <summary>
    /// Static, so the last reply outlives the window. spoorInfo compares a new reply against it to
    /// detect a level rise.
    /// </summary>
    public static Proto.Proto51403204 data = null;

    public SpoorPanel spoorPanel;

    public SpoorModel spoorModel;

    /// <summary>
    /// True until the first info reply arrives. That reply loads the worn model and skips the
    /// step-up check.
    /// </summary>
    private bool first = true;

    private int lastLvl = 0;

    private UILabel lblQuality;

    protected override void OnStart()
    {
        // Runs first so that spoorPanel, spoorModel and lblQuality exist before spoorInfo can use
        // them.
        initUI();

        AppFacade.getInstance().SendNotification("sSpoorInfo");

        AppFacade.getInstance().RegisterMediator(new SpoorMediator(this));

        setSize(978, 510);
    }

    private void initUI()
    {
        spoorPanel = UICreate.create<SpoorPanel>(content, 830, -25, 0);
        spoorPanel.name = "spoorPanel";

        spoorModel = UICreate.create<SpoorModel>(content, 0, 0, 0);
        spoorModel.name = "spoorModel";

        bg = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("others/spootBg.jpg"), 500, -331, 0, 0);

        UIAtlasSimpleBg proBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("spoor", "promoteBg", "uiatlas"), 828, -256 - 20, 278, 466);
        proBg.depth = 1;
        cleanList.Add(proBg);
        UIAtlasSimpleBg illusionBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("spoor", "illusion", "uiatlas"), 635, -479, 1, 1);
        illusionBg.depth = 1;
        cleanList.Add(illusionBg);

        // A collider sized to the art makes the illusion image clickable.
        BoxCollider bc = illusionBg.gameObject.AddComponent<BoxCollider>();
        bc.size = new Vector3(illusionBg.width, illusionBg.height);
        UIEventListener.Get(bc.gameObject).onClick = gotoSpoorIllusion;

        UIAtlasSimpleBg ruleBtn = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("spoor", "rule", "uiatlas"), 88, -503, 1, 1);
        ruleBtn.depth = 1;
        // The rule button starts hidden. Its click shows fixed help text in TipsPanel.
        ruleBtn.gameObject.SetActive(false);

        bc = ruleBtn.gameObject.AddComponent<BoxCollider>();
        bc.size = new Vector3(ruleBtn.width, ruleBtn.height);
        UIEventListener.Get(bc.gameObject).onClick = showRule;

        UIAtlasSimpleBg qualityTF = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("masterpiece", "bb", "uiatlas"), 154, -244, 1, 1);
        qualityTF.depth = 1;
        cleanList.Add(qualityTF);

        lblQuality = UICreate.createLabel(gameObject, "", 128, -260 - 34, 100, 30, 20);
        lblQuality.name = "lblQuality";
        lblQuality.color = new Color32(255, 255, 217, 255);
        lblQuality.fontSize = 24;
        lblQuality.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblQuality.alignment = NGUIText.Alignment.Center;
        lblQuality.SetDimensions(42, 95);
        lblQuality.depth = 3;
    }

    void gotoSpoorIllusion(GameObject go)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SpoorIllusion", 0, ModuleParam.ACTION_AUTO));
        spoorModel.hideSpoor();
    }

    void showRule(GameObject go)
    {
        string info = "1.提升足迹等级，可解锁更多足迹外形\n2.足迹提升每阶零星和满级时将增加人物移动速度(非骑乘坐骑状态)";
        TipsPanel.getInstance().ShowWindow(info, "足迹说明", 350, 230, 20, 0, 0,true);
    }

    public override void destroy()
    {
        foreach (UIAtlasSimpleBg bg in cleanList)
            bg.Clean();

        AppFacade.getInstance().RemoveMediator("SpoorMediator");
        base.destroy();
    }

    internal void spoorInfo(Proto.Proto51403204 msg)
    {
        if (data != null)
            lastLvl = data.spoor_lv;
        data = msg;
        // The flag passed to the panel is false only for the first reply.
        spoorPanel.setData(msg, !first);
        if (first)
            spoorModel.loadModel(data.spoor_id);
        else if (lastLvl < data.spoor_lv && data.spoor_lv % 10 == 0)
        {
            // On later replies, reaching a new multiple of ten switches to the next step's
            // footprint. Level 20 gives id 1000 + 2 + 1 = 1003, which is loaded and then sent as
            // the worn id.
            int id = 1000 + data.spoor_lv / 10 + 1;
            spoorModel.loadModel(id);
            AppFacade.getInstance().SendNotification("sWearSpoor", id);
        }
        first = false;

        lblQuality.text = SpoorUtil.getLvlString(data.spoor_lv);
    }

    internal void spoorIllusionInfo(Proto.Proto51403205 msg)
    {
    }

    internal void rWearSpoor(int id)
    {
        // Needs data from an earlier spoorInfo. The model text is refreshed after its worn id
        // changes.
        data.spoor_id = id;
        spoorModel.wearId = id;
        spoorModel.setText();

    }

    internal void showSpoorEffect()
    {
        spoorModel.showSpoorEffect();
    }
}
