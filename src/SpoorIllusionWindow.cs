/*
 * Drives the illusion screen: a level and experience bar, a paged list of illusions with six per
 * page, and a live preview effect of the selected illusion. OnStart builds the widgets, registers
 * SpoorIllusionMediator and sends "sSpoorIllusionInfo". The reply reaches spoorIllusionInfo, which
 * stores the message in the static data field, fills the bar, rebuilds the pages, picks an id and
 * loads its effect. Later calls to refreshSpoorIllusionData, setButton and setSpoorIllusion read
 * that stored data. The static currShowId and currEquipId hold the previewed and equipped ids.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using System.Linq;
using Proto;
using System;

public class SpoorIllusionWindow : Window
{
    /// <summary>
    /// Bundle paths of every loaded preview effect; cleanSpoorEffect releases them.
    /// </summary>
    private List<string> spoorCleanList = new List<string>();
    /// <summary>
    /// Every instantiated preview object; cleanSpoor destroys all but the newest.
    /// </summary>
    private List<GameObject> spoorList = new List<GameObject>();

    /// <summary>
    /// Horizontal distance between pages; on page 2 pageTurn springs the panel to x = -902.
    /// </summary>
    private int pageWidth = 451;
    /// <summary>
    /// Starts at 10 but is replaced with the real page count in setSpoorIllusionData.
    /// </summary>
    private int maxPage = 10;

    private UILabel lblSpoorName, lblSpoorInfo, lblSpoorLvl, lblMaxLvl;

    private Button btnIllusion, btnPageUp, btnPageDown;
    private GameObject spoor;
    private DragList dragList;
    private int page = 0;

    /// <summary>
    /// Holds the latest info message. setLabel, onBtnClick and refreshSpoorIllusionData read it, so
    /// spoorIllusionInfo must run before any of them.
    /// </summary>
    public static Proto51403205 data;

    private Dictionary<string, object> config;
    private ProgressBar bar;

    List<object> spoorIllusionId;
    public static int currShowId = 0, currEquipId = 0;
    private GameObject showPop;
    protected override void OnStart()
    {
        InitUI();
        AppFacade.getInstance().RegisterMediator(new SpoorIllusionMediator(this));
        AppFacade.getInstance().SendNotification("sSpoorIllusionInfo");
    }

    private void InitUI()
    {
        setSize(978, 510);

        config = SpoorUtil.getConfig();

        UISprite spectrum = UICreate.createUISprite(content, "defaultBaseboard1", 263, -222);
        spectrum.SetDimensions(462, 346);

        UISprite baseboard = UICreate.createUISprite(content, "defaultBaseboard10", 735, -256);
        baseboard.SetDimensions(466, 414);

        UISprite panel = UICreate.createUISprite(content, "petBg", 263, -266);
        panel.depth = 1;

        UISprite titleBg3 = UICreate.createUISprite(content, "titleBg3", 263, -75);
        titleBg3.SetDimensions(370, 33);
        titleBg3.depth = 1;

        lblSpoorName = UICreate.createLabel(content, "", 0, 0);
        lblSpoorName.pivot = UIWidget.Pivot.Center;
        lblSpoorName.transform.localPosition = new Vector3(261, -76);
        lblSpoorName.effectStyle = UILabel.Effect.None;
        lblSpoorName.depth = 2;
        lblSpoorName.name = "lblSpoorName";

        lblSpoorInfo = UICreate.createLabel(content, "", 51, -439);
        lblSpoorInfo.effectStyle = UILabel.Effect.None;
        lblSpoorInfo.name = "lblSpoorInfo";

        lblSpoorInfo.spacingY = 10;
        // The collider lets the info label receive input for the HreflLabel component added next.
        BoxCollider bx = lblSpoorInfo.gameObject.AddComponent<BoxCollider>();
        bx.size = new Vector3(105, 35);
        bx.center = new Vector3(123, -10);
        bx.gameObject.AddComponent<HreflLabel>();

        lblSpoorLvl = UICreate.createLabel(content, "", 35, -480);
        lblSpoorLvl.fontSize = 24;
        lblSpoorLvl.color = Color.black;
        lblSpoorLvl.name = "lblSpoorLvl";
        lblSpoorLvl.effectStyle = UILabel.Effect.None;
        lblSpoorLvl.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblSpoorLvl.SetDimensions(56, 24);

        UILabel lblPropertyPlus = UICreate.createLabel(content, LanUtil.getValue(110757), 52, -512);
        lblPropertyPlus.color = new Color32(247, 236, 119, 255);
        lblPropertyPlus.name = "lblPropertyPlus";
        lblPropertyPlus.effectStyle = UILabel.Effect.Outline;

        // Gives the caption a collider, so its clicks go through onBtnClick under the name
        // "lblPropertyPlus".
        bx = lblPropertyPlus.gameObject.AddComponent<BoxCollider>();
        bx.size = new Vector3(100, 30);
        bx.center = new Vector3(30, 0);
        UIEventListener.Get(bx.gameObject).onClick = onBtnClick;

        UILabel lblExpPlusTips = UICreate.createLabel(content, "获得足迹幻化可增加经验", 270, -512);
        lblExpPlusTips.effectStyle = UILabel.Effect.None;
        lblExpPlusTips.color = Color.black;
        lblExpPlusTips.name = "lblExpPlusTips";

        lblMaxLvl = UICreate.createLabel(content, "[ff0000]已升至满级[-]", 120, -486);
        lblMaxLvl.effectStyle = UILabel.Effect.None;
        lblMaxLvl.depth = 1;
        lblMaxLvl.gameObject.SetActive(false);

        btnIllusion = UICreate.createButton(content, LanUtil.getValue(110751), 439, -432, 125);
        btnIllusion.setSize(105, 58);
        btnIllusion.name = "btnIllusion";
        btnIllusion.onClick = onBtnClick;

        btnPageUp = UICreate.createButton(content, LanUtil.getValue(110759), 626, -498, 125);
        btnPageUp.setSize(105, 58);
        btnPageUp.name = "btnPageUp";
        btnPageUp.onClick = onBtnClick;

        btnPageDown = UICreate.createButton(content, LanUtil.getValue(110760), 851, -498, 125);
        btnPageDown.setSize(105, 58);
        btnPageDown.name = "btnPageDown";
        btnPageDown.onClick = onBtnClick;

        bar = UICreate.createProgressBar(content);
        bar.name = "bar";
        bar.setLocation(100, -480);
        bar.setSize(390, 25);
        bar.setDepth(2);
        bar.styleName = ("ProgressBarGreen");
        bar.setText("");

        // Each page cell is a SpoorIllusionListPage. Scroll events call pageAdjust, which snaps
        // the list to a whole page.
        dragList = new DragList(content, new Vector4(-3, 1, 451, 406), DragList.Vertical, "dragList");
        dragList.setCell<SpoorIllusionListPage>(398, 450);
        dragList.setLocation(737, -260, -1);
        dragList.setBarVisible(false);
        dragList.depth = getParentDepth() + 1;
        dragList.isNeedToLoadNextData = true;
        dragList.pageScrollCallBack = pageAdjust;

        // The config ids come back as boxed numbers, which is why spoorIllusionInfo tests them
        // with a long.
        spoorIllusionId = JsonUtil.getMiniObject(config, "illusion_ids") as List<object>;
    }

    /// <summary>
    /// Ignores pageNow and springs the list back to the stored page, so only the page buttons
    /// change the page.
    /// </summary>
    private void pageAdjust(int pageNow, bool isDiff = true)
    {
        DebugManager.Log("pageNow:" + pageNow);
        pageTurn(page);
    }

    private void pageTurn(int page)
    {
        // Warns when the request falls outside the range and then clamps it; with maxPage 3, page
        // 3 shows the alert and lands on page 2.
        if (page < 0)
            OperateAlert.getInstance().show(LanUtil.getValue(110763));
        else if (page > maxPage - 1)
            OperateAlert.getInstance().show(LanUtil.getValue(110764));

        this.page = Mathf.Clamp(page, 0, maxPage - 1);
        SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(-this.page * pageWidth, 0, -1), 15);        
    }

    private void onBtnClick(GameObject go)
    {
        switch (go.name)
        {
            // Sends 0 when the previewed illusion is already equipped, and otherwise the previewed
            // id.
            case "btnIllusion":
                if (currEquipId == currShowId)
                    AppFacade.getInstance().SendNotification("sSetSpoorIllusion", 0);
                else
                    AppFacade.getInstance().SendNotification("sSetSpoorIllusion", currShowId);
                break;
            case "btnPageUp":
                // The prefix operators change the field before pageTurn clamps it, so page stays
                // within 0..maxPage-1.
                pageTurn(--page);
                break;
            case "btnPageDown":
                pageTurn(++page);
                break;
            case "lblPropertyPlus":
                SpoorIllusionProperty.getInstance().showWindow(data.illusion_level);
                break;
        }

        // Runs after every click so the paging buttons match the current page.
        setBtnGray();
    }

    private void setBtnGray()
    {
        btnPageUp.enable = (page > 0) ? true : false;
        btnPageDown.enable = (page < (maxPage - 1)) ? true : false;
    }

    /// <summary>
    /// Hides the effect and removes the mediator before the loaded effects, the new-get popup and
    /// the atlas are released.
    /// </summary>
    public override void destroy()
    {
        AppFacade.getInstance().SendNotification("hideSpoorEffect");
        AppFacade.getInstance().RemoveMediator("SpoorIllusionMediator");
        cleanSpoorEffect();
        if(SpoorIllusionNewGet.instance != null)
            SpoorIllusionNewGet.getInstance().destroy();
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("spoorIllusion", "uiatlas"));
        LoadManager.UnloadUnusedAssets();
        base.destroy();
    }    

    private void cleanSpoorEffect()
    {
        for (int i = 0; i < spoorCleanList.Count; i++)
        {
            LoadManager.getInstance().removeResource(spoorCleanList[i]);
        }
        spoorCleanList.Clear();
    }

    internal void spoorIllusionInfo(Proto51403205 data)
    {   
        SpoorIllusionWindow.data = data;
        lblSpoorLvl.text = "LV:" + data.illusion_level;

        currEquipId = data.illusion_id;
        // Experience needed per level, indexed by level; with 5 entries, level 4 uses list[4] and
        // level 5 counts as maxed, which hides the bar.
        List<object> list = JsonUtil.getMiniObject(config, "illusionLevel") as List<object>;
        int upLvl = list.Count;
        if (data.illusion_level < upLvl)
        {
            long max = Convert.ToInt64(list[data.illusion_level]);
            bar.setMax(max);
            bar.setValue(data.illusion_exp);
            bar.setText(data.illusion_exp + "/" + max);
        }
        else
        {
            bar.gameObject.SetActive(false);
            lblMaxLvl.gameObject.SetActive(true);
        }

        setSpoorIllusionData();
        
        int currIllusionId = 0;
        // Prefers the equipped id when the config knows it; otherwise takes the first listed
        // illusion that SpoorUtil.unlock accepts.
        if (spoorIllusionId.Contains((long)data.illusion_id))
            currIllusionId = currEquipId = data.illusion_id;
        else if (currIllusionId == 0)
        {
            for (int i = 0; i < data.illusion_list.Count; i++)
            {
                if (SpoorUtil.unlock(data.illusion_list[i].illusion_id))
                {
                    currIllusionId = data.illusion_list[i].illusion_id;
                    break;
                }
            }
        }

        // A newly obtained id overrides that choice and opens the new-get popup. newGetId is then
        // reset so the popup appears only once.
        if (SpoorUtil.newGetId != 0)
        {
            currIllusionId = SpoorUtil.newGetId;
            SpoorIllusionNewGet.getInstance().showWindow(SpoorUtil.newGetId);
            SpoorUtil.newGetId = 0;
        }
        else if (currIllusionId == 0)
        {
            // If nothing else was chosen, falls back to the first config id.
            currIllusionId = Convert.ToInt32(spoorIllusionId[0]);
        }
        setSpoorModel(currIllusionId);
    }

    /// <summary>
    /// Builds one page per six config ids, in the dictionary's key order, and copies left_sec and
    /// forever from the server entry with the same id. Fourteen ids give pages of 6, 6 and 2, so
    /// maxPage becomes 3.
    /// </summary>
    private void setSpoorIllusionData()
    {
        List<object> totalInfoList = new List<object>();
        List<SpoorIllusionInfo> infoList = new List<SpoorIllusionInfo>();

        Dictionary<string, object> list = JsonUtil.getMiniObject(SpoorUtil.getConfig(), "spoorIllusion") as Dictionary<string, object>;
        int count = list.Keys.Count;
        for (int i = 0; i < count; i++)
        {
            SpoorIllusionInfo info = new SpoorIllusionInfo();
            info.illusion_id = int.Parse(list.Keys.ToArray()[i]);
            foreach (var item in data.illusion_list)
            {
                if (item.illusion_id == info.illusion_id)
                {
                    info.left_sec = item.left_sec;
                    info.forever = item.forever;
                    break;
                }
            }
            infoList.Add(info);
            // Every sixth entry closes the current page.
            if ((i + 1) % 6 == 0)
            {
                totalInfoList.Add(infoList);
                infoList = new List<SpoorIllusionInfo>();
            }
        }
        // The remainder forms a last, shorter page.
        if (infoList.Count > 0)
            totalInfoList.Add(infoList);

        dragList.setListData(totalInfoList);
        maxPage = totalInfoList.Count;
        setBtnGray();
    }  

    public void setSpoorModel(int id)
    {
        if (spoor != null && spoor.name == id.ToString())
            return;

        setLabel(id);
        currShowId = id;

        // Reads the effect name from config and adds the "GUI_" prefix. It is passed as the load's
        // custom parameter so that LoadSpoorComplete can load the asset by that name.
        string effectName = "GUI_" + JsonUtil.getString(SpoorUtil.getConfig(), "spoorIllusion." + id + ".effectName");
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effectName, "effects/spoor"), LoadSpoorComplete, effectName, null, null, 2);
        spoorCleanList.Add(UrlManager.ModelPath(effectName, "effects/spoor"));
    }

    /// <summary>
    /// Replaces the previous preview with the new instance, parents it to the window over the
    /// preview panel, and restarts a 1.5-second repeating replay.
    /// </summary>
    void LoadSpoorComplete(AssemblyCSharp.LoadParam param)
    {
        if (spoor != null)
        {
            UnityEngine.Object.Destroy(spoor);
        }
        spoor = UnityEngine.Object.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        spoor.SetActive(true);
        spoor.transform.parent = transform;
        spoor.name = param.customParam.ToString();
        spoor.transform.localScale = new Vector3(1, 1, 1);
        spoor.transform.localPosition = new Vector3(263, -330, -200);
        spoorList.Add(spoor.gameObject);

        EffectUitl.resetShader(spoor.transform);

        CancelInvoke("repeatShowSpoor");
        InvokeRepeating("repeatShowSpoor", 1.5f, 1.5f);
    }

    /// <summary>
    /// Deactivating and reactivating the object makes Unity run its disable and enable callbacks
    /// again, which replays the effect.
    /// </summary>
    void repeatShowSpoor()
    {
        if (spoor != null)
        {
            spoor.gameObject.SetActive(false);
            spoor.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the name, sets the button caption by whether the id is the equipped one, and builds
    /// the time and description text.
    /// </summary>
    void setLabel(int id)
    {
        lblSpoorName.text = JsonUtil.getString(config, "spoorIllusion." + id + ".cname");
        if (currEquipId == id)
            btnIllusion.setText(LanUtil.getValue(110765));
        else
            btnIllusion.setText(LanUtil.getValue(110751));

        SpoorIllusionInfo info = new SpoorIllusionInfo();
        info.illusion_id = id;
        // Uses the server entry for the id when one exists; otherwise only the id is set.
        foreach (var item in data.illusion_list)
        {
            if (item.illusion_id == info.illusion_id)
            {
                info = item;
                break;
            }
        }

        string time = "";
        // Locked, unlocked with no time left and not permanent, and timed each get their own text;
        // a permanent illusion gets an empty time line.
        if (!SpoorUtil.unlock(info.illusion_id))
            time = LanUtil.getValue(110766);
        else if (info.left_sec == 0 && !info.forever && SpoorUtil.unlock(info.illusion_id))
            time = LanUtil.getValue(110767);
        else if (info.left_sec != 0 && !info.forever && SpoorUtil.unlock(info.illusion_id))
        {
            // For example, left_sec 90061 gives 1 day, 25 % 24 = 1 hour and 1501 % 60 = 1 minute.
            long dayTime = info.left_sec / (60 * 60 * 24);
            long hourTime = (info.left_sec / (60 * 60)) % 24;
            long miniteTime = (info.left_sec / 60) % 60;
            time = string.Format(LanUtil.getValue(110752), dayTime, hourTime, miniteTime);
        }

        // The lookup key ends in the id's last digit, so id 23 gives "201400003".
        string des = MoreUtil.getVoById("20140000" + (info.illusion_id % 10)).outputDes;
        lblSpoorInfo.text = "[000000]" + time + "\n" +
            LanUtil.getValue(110755) + des;
    }

    private void setEffect()
    {
        cleanSpoorEffect();
        cleanSpoor();
    }

    private void cleanSpoor()
    {
        // Destroys the oldest objects first until only the newest remains.
        while (spoorList.Count > 1)
        {
            UnityEngine.Object.Destroy(spoorList[0]);
            spoorList.RemoveAt(0);
        }
    }

    /// <summary>
    /// Records the equipped id, and only changes the button caption when it matches the previewed
    /// id.
    /// </summary>
    internal void setButton(int p)
    {
        currEquipId = p;
        if (currEquipId == currShowId)
            btnIllusion.setText(LanUtil.getValue(110765));
    }

    /// <summary>
    /// Sets forever on the matching entry (type 0 means true), updates the level and bar in the
    /// same way as spoorIllusionInfo, and then redraws the label and the pages.
    /// </summary>
    internal void refreshSpoorIllusionData(Proto80400604 msg)
    {
        int i = 0;
        for (; i < data.illusion_list.Count; i++)
        {
            if (data.illusion_list[i].illusion_id == msg.id)
            {
                SpoorIllusionInfo info = data.illusion_list[i];
                info.forever = msg.type == 0 ? true : false;
                break;
            }
        }

        lblSpoorLvl.text = "LV:" + msg.curr_lvl;
        List<object> list = JsonUtil.getMiniObject(config, "illusionLevel") as List<object>;
        if (msg.curr_lvl < list.Count)
        {
            long max = Convert.ToInt64(list[msg.curr_lvl]);
            bar.setMax(max);
            bar.setValue(msg.curr_exp);
            bar.setText(msg.curr_exp + "/" + max);
        }
        else
        {
            bar.gameObject.SetActive(false);
            lblMaxLvl.gameObject.SetActive(true);
        }

        setLabel(currShowId);
        setSpoorIllusionData();
    }

    /// <summary>
    /// Records the new equipped id and redraws the label for the previewed illusion.
    /// </summary>
    internal void setSpoorIllusion(int id)
    {
        currEquipId = id;
        setLabel(currShowId);
    }
}
