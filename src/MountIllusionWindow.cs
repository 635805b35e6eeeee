/*
 * A paged window for choosing a mount illusion. OnStart builds the UI, registers
 * MountIllusionMediator and sends sGetMounIllusion. setData fills the level bar, splits
 * illusion_list into pages of six for the DragList and shows one model. setMountModel loads that
 * model as a UIEffect, and its load callback setEffect attaches the configured effects to named
 * bones across several frames. The page buttons use pageTurn, which clamps the page and springs
 * the panel. The static currShowId and currEquipId decide whether the illusion button equips or
 * removes. destroy unregisters the mediator and frees every URL recorded in mountCleanList.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using AssemblyCSharp;

public class MountIllusionWindow : Window
{
    private UILabel lblMountName;
    private UILabel lblMountInfo;
    private UILabel lblMountLvl;
    private Button btnIllusion;
    private Button btnPageUp;
    private Button btnPageDown;
    UIEffect mount;
    AssemblyCSharp.DragList dragList;
    Proto.Proto51400406 data;
    Dictionary<string, object> config;
    ProgressBar bar;
    /// <summary>
    /// URLs of the models and effects this window loads. cleanMountEffect releases all of them and
    /// empties the list.
    /// </summary>
    List<string> mountCleanList = new List<string>();
    /// <summary>
    /// Mount model objects in creation order; cleanMount destroys all but the newest.
    /// </summary>
    List<GameObject> mountList = new List<GameObject>();   

    /// <summary>
    /// Illusion ids from the config's illusionMount list. setData tests them with
    /// Contains((long)data.id), which only matches if the elements are boxed longs.
    /// </summary>
    List<object> mountIllusionId;

    protected override void OnStart()
    {
        initUI();
        // Registered before the request is sent, so the mediator is already in place when
        // sGetMounIllusion goes out.
        AppFacade.getInstance().RegisterMediator(new MountIllusionMediator(this));
        AppFacade.getInstance().SendNotification("sGetMounIllusion");
    }

    private void initUI()
    {
        setSize(978, 510);
        GameObject buttonListGameObject = new GameObject();
        ButtonList ButtonListForPetMount = buttonListGameObject.AddComponent<ButtonList>();
        ButtonListForPetMount.name = "ButtonListForPetMount";
        buttonListGameObject.layer = content.layer;
        buttonListGameObject.transform.parent = content.transform;
        ButtonListForPetMount.gameObject.transform.localPosition = new Vector3(-140, 30, 0);
        ButtonListForPetMount.setType(16, "MountIllusion");

        config = MountEvolutionConfig.getConfig();
        UISprite p = UICreate.createUISprite(content, "defaultBaseboard1", 266, -220, null, null);
        p.SetDimensions(460, 343);
        UISprite panel = UICreate.createUISprite(content, "defaultBaseboard11", 735, -256, null, null);
        panel.SetDimensions(460 , 414);
        // 宠物模型背景
        UISprite petBg = UICreate.createUISprite(content, "petBg", 263, -308, null, null);
        petBg.depth = 1;
        // 标题背景图片
        UISprite titleBg = UICreate.createUISprite(content, "titleBg3", 263, -75, null, null);
        titleBg.SetDimensions(370, 33);
        titleBg.depth = 1;
        // 坐骑名称
        lblMountName = UICreate.createYellowLabel(content, "", 0, 0, 100, 30, 20);
        lblMountName.pivot = UIWidget.Pivot.Center;
        lblMountName.transform.localPosition = new Vector3(261, -76);
        lblMountName.effectStyle = UILabel.Effect.None;
        lblMountName.depth = 2;
        lblMountName.name = "lblMountName";
        // 坐骑信息
        lblMountInfo = UICreate.createLabel(content, "", 51, -439, 100, 30, 20);
        lblMountInfo.effectStyle = UILabel.Effect.None;
        lblMountInfo.name = "lblMountInfo";
        lblMountInfo.spacingY = 10;

        // The collider sits over the info label, whose text can carry the [url] activity link that
        // setLabel builds.
        BoxCollider boxName = lblMountInfo.gameObject.AddComponent<BoxCollider>();
        boxName.size = new Vector3(105 , 35);
        boxName.center = new Vector3(123,-10);

        boxName.gameObject.AddComponent<HreflLabel>();

        // 坐骑等级
        lblMountLvl = UICreate.createYellowLabel(content, "", 45, -482, 100, 30, 20);
        lblMountLvl.fontSize = 24;
        lblMountLvl.name = "lblMountLvl";
        lblMountLvl.effectStyle = UILabel.Effect.None;
        lblMountLvl.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblMountLvl.SetDimensions(56, 24);
        UILabel lblComicPosition = UICreate.createYellowLabel(content, LanUtil.getValue(110757), 52, -515, 100, 30, 20);
        lblComicPosition.name = "lblPropertyPlus";
        // boxName is reused for this label. Its object is named lblPropertyPlus, which is the name
        // onBtnClick switches on.
        boxName = lblComicPosition.gameObject.AddComponent<BoxCollider>();
        boxName.size = new Vector3(100, 30);
        boxName.center = new Vector3(30, 0);
        UIEventListener.Get(boxName.gameObject).onClick = onBtnClick;

        UILabel lblComicTips = UICreate.createYellowLabel(content, LanUtil.getValue(110758), 270, -515, 100, 30, 20);
        lblComicTips.effectStyle = UILabel.Effect.None;
        lblComicTips.name = "lblExpPlusTips";
        // 幻化按钮
        btnIllusion = UICreate.createButton(content, LanUtil.getValue(110751), 439, -432, 125, 60, 24);
        btnIllusion.setSize(105, 58);
        btnIllusion.name = "btnIllusion";
        btnIllusion.onClick = onBtnClick;
        // 上一页

        btnPageUp = UICreate.createButton(content, LanUtil.getValue(110759), 626, -496, 125, 60, 24);
        btnPageUp.setSize(105, 60);
        btnPageUp.name = "btnPageUp";
        btnPageUp.onClick = onBtnClick;

        btnPageDown = UICreate.createButton(content, LanUtil.getValue(110760), 851, -496, 125, 60, 24);
        btnPageDown.setSize(105, 60);
        btnPageDown.name = "btnPageDown";
        btnPageDown.onClick = onBtnClick;

        bar = UICreate.createProgressBar(content);
        bar.name = "bar";
        bar.setLocation(106, -482);
        bar.setSize(390, 25);
        bar.setDepth(2);
        bar.styleName = "ProgressBarGreen";
        bar.setText("");

        dragList = new AssemblyCSharp.DragList(content, new Vector4(-3, 1, 451, 406), AssemblyCSharp.DragList.Vertical, "dragList");
        // Each page of the vertical list is one MountIllusionListPage cell, and
        // setMountIllusionData gives each cell one group of six illusions.
        dragList.setCell<MountIllusionListPage>(398, 450, 1, 1, 0);
        dragList.setLocation(449 + 288, 143 - 403, -1);
        dragList.setBarVisible(false);
        dragList.depth = getParentDepth() + 1;
        dragList.isNeedToLoadNextData = true;
        dragList.pageScrollCallBack = pageAdjust;
        mountIllusionId = JsonUtil.getMiniObject(config, "illusionMount") as List<object>;
        // Because page is 0 and maxPage is 10 at this point, the up button starts disabled and the
        // down button enabled.
        setBtnGray();
    }

    private void pageAdjust(int pageNow, bool isDiff = true)
    {
        DebugManager.Log("pageNow:" + pageNow);
        pageTurn(page);
    }

    /// <summary>
    /// Width of one page in panel units, equal to the third component of the region passed to the
    /// DragList.
    /// </summary>
    int pageWidth = 451;

    void pageTurn(int page)
    {
        // An out-of-range request shows a first-page or last-page alert and is then clamped, so
        // the panel never scrolls past either end. For example, with maxPage 3 a request for page
        // 5 becomes 2, and the panel springs to x = -902.
        if (page < 0)
            OperateAlert.getInstance().show(LanUtil.getValue(110763));
        else if (page > maxPage - 1)
            OperateAlert.getInstance().show(LanUtil.getValue(110764));

        this.page = Mathf.Clamp(page, 0, maxPage-1);
        SpringPanel.Begin(dragList.uiPanel.gameObject,
            new Vector3( -this.page * pageWidth, 0,  -1f), 15f);
    }

    int maxPage = 10;
    int page = 0;
    private void onBtnClick(GameObject go)
    {
        switch (go.name)
        {
            case "btnIllusion":
                // If the shown illusion is the equipped one, the button removes it and resets
                // currEquipId to 0; otherwise it asks to equip currShowId.
                if (currEquipId == currShowId)
                {
                    AppFacade.getInstance().SendNotification("sRelieveMountIllusion");
                    currEquipId = 0;
                    btnIllusion.setText(LanUtil.getValue(110751));
                }
                else
                {
                    AppFacade.getInstance().SendNotification("sSelectMountIllusion", currShowId);
                }
                break;
            case "btnPageUp":
                // page is changed before pageTurn clamps it. Pressing up on page 0 tries -1, shows
                // the alert and stays on 0.
                this.page = page -= 1;
                pageTurn(page);
                break;
            case "btnPageDown":
                this.page = page += 1;
                pageTurn(page);
                break;
            case "lblPropertyPlus":
                // Reads the level from the last setData, so data must have arrived before this
                // label is clicked.
                MountIllusionProperty.getInstance().showWindow(data.curr_lvl);
                break;
        }
        // Runs after every click so the page buttons follow the clamped page.
        setBtnGray();
    }

    private void setBtnGray()
    {
        // With maxPage 1, both page buttons are disabled.
        btnPageUp.enable = page > 0;
        btnPageDown.enable = page < maxPage - 1;
    }

    /// <summary>
    /// Static, so the values outlive this window instance. setMountModel sets currShowId; setData,
    /// setButton and the illusion button set currEquipId.
    /// </summary>
    public static int currShowId;
    public static int currEquipId;
    public override void destroy()
    {
        // Tears down the mediator, the loaded models and effects and the new-get popup, then
        // releases the window's atlas before the base cleanup.
        AppFacade.getInstance().RemoveMediator("MountIllusionMediator");
        cleanMountEffect();
        if (MountIllusionNewGet.instance != null)
            MountIllusionNewGet.getInstance().destroy();
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("mountIllusion", "uiatlas"));
        LoadManager.UnloadUnusedAssets();
        base.destroy();
    }

    private void cleanMountEffect()
    {
        for (int i = 0; i < mountCleanList.Count; i++)
        {
            LoadManager.getInstance().removeResource(mountCleanList[i]);
        }
        mountCleanList.Clear();
    }

    GameObject showPop;

    internal void setData(Proto.Proto51400406 data)
    {
        this.data = data;
        // The bar's maximum comes from illusionLevel indexed by curr_lvl, so level 2 uses the
        // third entry. curr_lvl must be a valid index into that list.
        lblMountLvl.text = "LV:" + data.curr_lvl;
        currEquipId = data.id;
        List<object> levelList = JsonUtil.getMiniObject(config, "illusionLevel") as List<object>;
        long expMax = Convert.ToInt64(levelList[data.curr_lvl]);
        bar.setMax(expMax);
        bar.setValue(data.curr_exp);
        bar.setText(data.curr_exp + "/" + expMax);
        setMountIllusionData();
        // Model choice order: first_id if it is set. Otherwise data.id if it is listed in
        // illusionMount, which also marks it equipped. Otherwise the first unlocked entry, and
        // failing that the first entry. illusion_list must therefore be non-empty when nothing
        // earlier matches.
        int wearModelId = data.first_id;
        if (wearModelId == 0 && mountIllusionId.Contains((long)data.id))
        {
            wearModelId = currEquipId = data.id;
        }
        else if (wearModelId == 0)
        {
            for (int i = 0; i < data.illusion_list.Count; i++)
            {
                if (data.illusion_list[i].unlock == true)
                {
                    wearModelId = data.illusion_list[i].id;
                    break;
                }
            }
        }
        if (wearModelId == 0) wearModelId = data.illusion_list[0].id;
        setMountModel(wearModelId);
        // A non-zero first_id also opens MountIllusionNewGet for that id.
        if (data.first_id != 0) MountIllusionNewGet.getInstance().showWindow(data.first_id);
    }

    private void setMountIllusionData()
    {
        // Splits illusion_list into pages of six. For example, 14 entries give pages of 6, 6 and
        // 2, so maxPage becomes 3.
        List<object> allComicList = new List<object>();
        List<Proto.ProtoAIllusion> comicList = new List<Proto.ProtoAIllusion>();
        for (int i = 0; i < data.illusion_list.Count; i++)
        {
            comicList.Add(data.illusion_list[i]);

            if ((i + 1) % 6 == 0)
            {
                allComicList.Add(comicList);
                comicList = new List<Proto.ProtoAIllusion>();
            }
        }
        // Adds the partial last page. When the count is a multiple of six, the loop has already
        // added every page.
        if (comicList.Count > 0)
            allComicList.Add(comicList);
        dragList.setListData(allComicList);
        maxPage = allComicList.Count;
    }

    public void setMountModel(int id)
    {
        // Skips reloading when the current effect's name already equals the id.
        if (mount != null && mount.name == id.ToString()) return;
        if (mount != null) GameObject.Destroy(mount.gameObject);
        setLabel(id);
        string modelUrl = UrlManager.ModelPath(id.ToString(), "mounts");
        currShowId = id;
        // Once the model loads, the callback runs setEffect to attach that mount's effects.
        mount = UICreate.createEffect(content, modelUrl, 0, 0, 0, delegate()
        {
            setEffect();
        });
        mountList.Add(mount.gameObject);
        mountCleanList.Add(modelUrl);
        mount.transform.localPosition = new Vector3(241 + 25, -343, -200);
        if (id == 600000019)
        {
            mount.transform.localScale = new Vector3(.7f, .7f, .7f);
        }
        // Config overrides. A non-zero posX replaces the default position, with posY read
        // alongside it. A non-zero angleX replaces the default (0, 90, 0) rotation with all three
        // configured angles. A zero posX or angleX keeps the defaults.
        if(JsonUtil.getInt(config, id + ".posX") != 0)
            mount.transform.localPosition = new Vector3(JsonUtil.getInt(config, id + ".posX"), JsonUtil.getInt(config, id + ".posY"), -200);
        if (JsonUtil.getInt(config, id + ".angleX") != 0)
            mount.transform.eulerAngles = new Vector3(JsonUtil.getInt(config, id + ".angleX"), JsonUtil.getInt(config, id + ".angleY"),
                JsonUtil.getInt(config, id + ".angleZ"));
        else mount.transform.eulerAngles = new Vector3(0, 90, 0);
    }

    void setLabel(int id)
    {
        lblMountName.text = JsonUtil.getString(config, id + ".name");
        // Uses the same text pair as onBtnClick and setButton: 110765 when id is the equipped one,
        // 110751 otherwise.
        if (currEquipId == id)
            btnIllusion.setText(LanUtil.getValue(110765));
        else
            btnIllusion.setText(LanUtil.getValue(110751));

        Proto.ProtoAIllusion illusionInfo = null;
        for (int i = 0; i < data.illusion_list.Count; i++)
        {
            if (data.illusion_list[i].id == id)
            {
                illusionInfo = data.illusion_list[i];
                break;
            }
        }
        // An id missing from illusion_list keeps the name and button text just set, but leaves the
        // previous info text in place.
        if (illusionInfo == null)
        {
            DebugManager.Log("id is not matched");
            return;
        }
        string time = "";
        // Locked gives 110766. Unlocked type 1 with no seconds left gives 110767, and unlocked
        // type 1 with seconds left gives a countdown. Any other case leaves the time text empty.
        if (illusionInfo.unlock == false)
            time = LanUtil.getValue(110766);
        else if (illusionInfo.last_sec == 0 && illusionInfo.type == 1 && illusionInfo.unlock == true)
            time = LanUtil.getValue(110767);
        else if (illusionInfo.last_sec != 0 && illusionInfo.type == 1 && illusionInfo.unlock == true)
        {
            // last_sec is split into days, hours and minutes: 90061 seconds gives 1 day, 1 hour
            // and 1 minute.
            int day = illusionInfo.last_sec / 24 / 3600;
            int hour = illusionInfo.last_sec / 3600 % 24;
            int minute = illusionInfo.last_sec / 60 % 60;
            time = string.Format(LanUtil.getValue(110752), day, hour, minute);
        }
        string unlock = LanUtil.getValue(110755) + "[-]";
        // An unlock_type other than 0, 1 or 2 leaves only the prefix.
        switch (illusionInfo.unlock_type)
        {
            case 0:
                unlock += LanUtil.getValue(110756);//合服商城 1
                break;
            case 1:
                unlock += LanUtil.getValue(110769);//VIP
                break;
            case 2://活动
                unlock += "[u][url=activity_100000044]" + LanUtil.getValue(110770) + "[/url][/u]";
                break;
        }
        // The unlock hint is replaced by 110761 when the illusion is unlocked with type 0, or when
        // it has any seconds left.
        string unlock1 = (illusionInfo.unlock == true && illusionInfo.type == 0) || illusionInfo.last_sec != 0 ?
             LanUtil.getValue(110755) + "[-]" + LanUtil.getValue(110761) : unlock;
        lblMountInfo.text = "[684025]" + time + "\n" + unlock1;
    }

    void setEffect()
    {
        // Runs cleanMountEffect and cleanMount first, then starts a coroutine for the shown
        // mount's mountPoint effects.
        cleanMountEffect();
        cleanMount();
        List<object> effectList = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currShowId + ".mountPoint") as List<object>;
        StartCoroutine(loadEffect(effectList));
    }

    void cleanMount()
    {
        // Keeps only the newest model, so a model replaced before its load finished is destroyed
        // here.
        while (mountList.Count > 1)
        {
            GameObject.Destroy(mountList[0]);
            mountList.RemoveAt(0);
        }
    }

    IEnumerator loadEffect(List<object> effectList)
    {
        yield return new WaitForEndOfFrame();
        // Run again after the wait, in case another model was added during that frame.
        cleanMount();
        for (int i = 0; i < effectList.Count; i++)
        {
            yield return new WaitForEndOfFrame();
            // Each mountPoint entry is [bone name, effect name]. The effect loads from GUI_<name>
            // under mounts/effects and attaches to root_renwu/<bone>.
            List<object> oneEffect = effectList[i] as List<object>;
            string effectPointName = oneEffect[0].ToString();
            string effectUrl = UrlManager.ModelPath("GUI_" + oneEffect[1], "mounts/effects");
            if (mount != null && mount.content != null)
            {
                Transform point = mount.content.transform.Find("root_renwu/" + effectPointName);
                if (point == null)
                {
                    DebugManager.LogError(oneEffect[0] + " effect point is not found");
                    // A missing bone, like a missing mount or content, ends the loop, so later
                    // entries are not attached.
                    break;
                }
                AnimatorControl mountAnimatorControl = new AnimatorControl(mount.content);
                mountAnimatorControl.SetAction(0, 1, true);
                UIEffect eff = UICreate.createEffect(point.gameObject, effectUrl, 0f, 0f, 0f, null);
                // Effect URLs join mountCleanList so destroy or the next setEffect releases them.
                mountCleanList.Add(effectUrl);
                eff.transform.localEulerAngles = Vector3.zero;
            }
            else
                break;
        }
    }

    internal void setButton(int p)
    {
        // Switches the button to the equipped text only when p is the shown id; otherwise the
        // button text is left as it is.
        currEquipId = p;
        if (currEquipId == currShowId)
            btnIllusion.setText(LanUtil.getValue(110765));
    }

    internal void refreshMountIllusionData(Proto.Proto80400604 msg)
    {
        // Updates the matching illusion entry in place from msg. If msg.id matches no entry,
        // nothing is changed, but level, bar, info text and pages are still refreshed.
        Proto.ProtoAIllusion illusionInfo = null;
        for (int i = 0; i < data.illusion_list.Count; i++)
        {
            if (data.illusion_list[i].id == msg.id)
            {
                illusionInfo = data.illusion_list[i];
                illusionInfo.last_sec = msg.last_sec;
                illusionInfo.type = msg.type;
                illusionInfo.unlock = msg.unlock;
                break;
            }
        }
        lblMountLvl.text = "LV:" + msg.curr_lvl;
        List<object> levelList = JsonUtil.getMiniObject(config, "illusionLevel") as List<object>;
        // Same lookup as in setData, so msg.curr_lvl must be a valid index into illusionLevel.
        long expMax = Convert.ToInt64(levelList[msg.curr_lvl]);
        bar.setMax(expMax);
        bar.setValue(msg.curr_exp);
        bar.setText(msg.curr_exp + "/" + expMax);
        // Redraws the info text for the shown id, then rebuilds the pages so the list cells
        // reflect the updated entry.
        setLabel(currShowId);
        setMountIllusionData();
    }
}
