/*
 * Displays the player's god rings: a scrolling list of rings, an info panel, an upgrade panel that
 * slides in, a level badge and a 3D model loaded per ring type. OnStart builds the UI, requests
 * ring data with "sGodRingInfo" and registers GodRingMediator, which feeds replies back through
 * setData, upgradeGodRing and showCritTips. The server message is kept in currData as parallel
 * lists indexed together (ring_id, ring_level, ring_process, selected, is_full), and every lookup
 * scans ring_id for a matching index. currId tracks the ring being shown, and most refreshes read
 * from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class GodRingWindow : Window {
    
    public static int presetId = 0;

    private UIAtlasSimpleBg name;
    private UIAtlasSimpleBg levelBg;
    private UIAtlasSimpleBg level;
    private SimpleBg bg;
    private GameObject godRing;

    public GodRingPanel godRingPanel;
    public GodRingUpgradePanel godRingUpgradePanel;

    private DragList dragList;

    /// <summary>
    /// Set in OnStart or created lazily by getInstance, so a single window is reused.
    /// </summary>
    private static GodRingWindow instance;
    private Proto51403301 currData;
    private int currId;

    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

    /// <summary>
    /// Ring to preselect when data arrives; destroy resets it to 0, so the next open falls back to
    /// the first ring.
    /// </summary>
    public static int selectId = 0;

    protected override void OnStart() {
        instance = this;
        initUI();
        AppFacade.getInstance().SendNotification("sGodRingInfo");
        AppFacade.getInstance().RegisterMediator(new GodRingMediator(this));
    }

    /// <summary>
    /// Builds a bare GameObject named "GodRing" on first access; OnStart then runs through the
    /// Window base.
    /// </summary>
    public static GodRingWindow getInstance() {
        if (instance == null) {
            GameObject win = new GameObject();
            instance = win.AddComponent<GodRingWindow>();
            win.name = "GodRing";
        }
        return instance;
    }

    private void initUI() {
        setSize(978, 510);

        godRingPanel = UICreate.create<GodRingPanel>(content, 830, -25);
        godRingPanel.name = "godRingPanel";

        // Starts at x=1275, the same position showUpgradePanel(false) tweens back to.
        godRingUpgradePanel = UICreate.create<GodRingUpgradePanel>(content, 1275, -25 ,-100);
        godRingUpgradePanel.name = "godRingPanel";
        // The 2000x1000 collider on the upgrade panel catches any click on it and slides the panel
        // away.
        BoxCollider mask = godRingUpgradePanel.gameObject.AddComponent<BoxCollider>();
        mask.size = new Vector3(2000,1000);
        UIEventListener.Get(mask.gameObject).onClick = (GameObject go) => {
            showUpgradePanel(false);
        };

        bg = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("others/godRingBg.jpg"), 499, -331, 0, 0);
       
        UIAtlasSimpleBg nameBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("godRing", "com_up"), 105, -500, 1, 1);
        nameBg.depth = 1;
        mask = nameBg.gameObject.AddComponent<BoxCollider>();
        mask.size = new Vector3(100, 40);
        UIEventListener.Get(mask.gameObject).onClick = (GameObject go) => {
            // Opens CompoundWindow on its type-3 page, but only when that function is unlocked.
            if (MainWinUtil.IsOpenedFunction("CompoundWindow")) {
                CompoundWindow.defaultType = 3;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("CompoundWindow", (int)MainWinUtil.FunctionType.compound, ModuleParam.ACTION_OPEN));
            }
        };

        levelBg = UICreate.createUIAtlasSimpleBg(bg.gameObject, UrlManager.ModuleAtlasPath("godRing", "level_bb"), -32, 188, 1, 1);
        levelBg.depth = 1;
        cleanList.Add(levelBg);

        level = UICreate.createUIAtlasSimpleBg(levelBg.gameObject, UrlManager.ModuleAtlasPath("godRing", "lv1"), -5, 0, 1, 1);
        level.depth = 1;
        cleanList.Add(level);

        UIAtlasSimpleBg tl = UICreate.createUIAtlasSimpleBg(bg.gameObject, UrlManager.ModuleAtlasPath("heart", "frame"), 0, 0, 943, 483);
        tl.depth = 1;
        cleanList.Add(tl);



        dragList = new DragList(content, new Vector4(18, -166, 268, 455), DragList.Horizontal, "dragList");
        dragList.setCell<GodRingMenuListCell>(110, 240, 1, 1, 20);
        dragList.setLocation(144, -99);
        dragList.isHorizontalPage = false;
        dragList.setBarVisible(false);
        dragList.depth = getParentDepth() + 1;
        
    }

    /// <summary>
    /// Cells may not exist yet, because setData calls selectGodRing before dragList.setListData;
    /// the method re-invokes itself every 0.5 s until the list has cells, then marks the cell whose
    /// ring id matches currId.
    /// </summary>
    private void setSelectFrame() {
        if (dragList.getTileList.cellList.Count == 0) {
            Invoke("setSelectFrame", 0.5f);
            return;
        }
        foreach ( ListCell cell in  dragList.getTileList.cellList) {
            GodRingMenuListCell curCell = cell as GodRingMenuListCell;
            if (curCell.data != null && curCell.data.id == currId) {
                curCell.setSelect();
                break;
            }
        }
    }

    /// <summary>
    /// Order: record currId, highlight the list cell, hide the upgrade panel, push data to both
    /// panels, then start loading the model whose asset name comes from the config entry
    /// "&lt;ringType&gt;.srcId".
    /// </summary>
    public void selectGodRing(int id) {
        currId = id;
        setSelectFrame();
        showUpgradePanel(false);
        GodRingData data = getGodRingData(id);
        godRingPanel.setData(data);
        godRingUpgradePanel.setData(data);
        // Badge comes from id % 10 clamped to 1..10: id 23 gives "lv3", id 20 gives 0, clamped to
        // "lv1".
        level.Url = UrlManager.ModuleAtlasPath("godRing", "lv" + Mathf.Clamp(data.id % 10, 1, 10));
        string url = JsonUtil.getString(GodRingUtil.getConfig(), GodRingUtil.getGodRingType(currId) + ".srcId");
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(url, "effects/godRing"), LoadMasterpieceComplete, url, null, null, 2);

    }

    
    /// <summary>
    /// Load callback: the previous model is destroyed before the new one is created, so only one
    /// model is shown. customParam holds the asset name passed as url in selectGodRing.
    /// </summary>
    private void LoadMasterpieceComplete(LoadParam param) {
        if (godRing != null) Destroy(godRing);
        Object[] test = param.assetbundle.LoadAll();
        godRing = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        godRing.transform.parent = content.transform;
        godRing.name = param.customParam.ToString();
        godRing.transform.localScale = Vector3.one;
        godRing.transform.localPosition = new Vector3(450, -270, -300);
        EffectUitl.resetShader(godRing.transform);
    }

    /// <summary>
    /// Returns a default GodRingData when id is not in currData; the parallel lists must be at
    /// least as long as ring_id.
    /// </summary>
    private GodRingData getGodRingData(int id) {
        GodRingData res = new GodRingData();
        for (int i = 0; i < currData.ring_id.Count; i++) {
            if (currData.ring_id[i] == id) {
                res.id = currData.ring_id[i];
                res.level = currData.ring_level[i];
                res.process = currData.ring_process[i];
                res.select = currData.selected[i];
                res.isFull = currData.is_full[i];
                break;
            }
        }
        return res;
    }

    /// <summary>
    /// Writes only the selected flag back into the cached message, so later getGodRingData calls
    /// reflect the change.
    /// </summary>
    public void setSelect(GodRingData data) {
        for (int i = 0; i < currData.ring_id.Count; i++) {
            if (currData.ring_id[i] == data.id) {
                currData.selected[i]  = data.select;
                return;
            }
        }
    }

    public override void destroy() {
        AppFacade.getInstance().RemoveMediator("GodRingMediator");
        base.destroy();
        foreach(UIAtlasSimpleBg item in cleanList) {
            item.Clean();
        }
        cleanList.Clear();

        selectId = 0;
    }

    internal void setData(Proto51403301 msg) {
        currData = msg;
        // With no rings, nothing is selected and the list stays unfilled.
        if (msg.ring_id.Count == 0) return;
        if (msg.ring_id.Contains(selectId)) {
            selectGodRing(selectId);
        } else {
            selectGodRing(msg.ring_id[0]);
        }

        List<object> dragListData = new List<object>();
        for (int i = 0; i < msg.ring_id.Count; i++) {
            dragListData.Add(getGodRingData(msg.ring_id[i]));
        }
        dragList.setListData( dragListData);
    }

    /// <summary>
    /// Updates the cached entry for msg.ring_id, then refreshes the panels from currId, so the view
    /// shows the ring currently selected.
    /// </summary>
    internal void upgradeGodRing(Proto51403303 msg) {
        for (int i = 0; i < currData.ring_id.Count; i++) {
            if (currData.ring_id[i] == msg.ring_id) {
                currData.ring_level[i] = msg.ring_level;
                currData.ring_process[i] = msg.ring_process;
                currData.is_full[i] = msg.is_full;
                break;
            }
        }
        GodRingData data = getGodRingData(currId);
        godRingPanel.setData(data);
        godRingUpgradePanel.setData(data);
        level.Url = UrlManager.ModuleAtlasPath("godRing", "lv" + Mathf.Clamp(data.id % 10, 1, 10));
    }

    /// <summary>
    /// Tweens the upgrade panel between x=810 (shown) and x=1275 (hidden) over
    /// MainWinUtil.flashShowTime, and toggles the info panel to the opposite state.
    /// </summary>
    internal void showUpgradePanel(bool showUpgrade = true) {
        if (showUpgrade) {
            iTween.MoveTo(godRingUpgradePanel.gameObject, iTween.Hash("position", new Vector3(810, -25, -100), "time", MainWinUtil.flashShowTime, "islocal", true));
        } else {
            iTween.MoveTo(godRingUpgradePanel.gameObject, iTween.Hash("position", new Vector3(1275, -25, -100), "time", MainWinUtil.flashShowTime, "islocal", true));
        }
        showGodRingPanel = !showUpgrade;
        godRingPanel.gameObject.SetActive(!showUpgrade);
    }

    private bool showGodRingPanel;

    private void reset() {
        godRingPanel.gameObject.SetActive(showGodRingPanel);
    }

    private static UIEventListener.VoidDelegate hh;


    /// <summary>
    /// StartCoroutine runs showCrit up to its first yield before critCount is incremented, so the
    /// first crit waits 0 s, the second 0.2 s, the third 0.4 s.
    /// </summary>
    internal void showCritTips(Proto81400110 msg) {
        StartCoroutine(showCrit(msg));
        critCount++;
    }

    IEnumerator showCrit(Proto81400110 msg) {
        yield return new WaitForSeconds(0.2f * critCount);
        GodRingCrit ch = UICreate.create<GodRingCrit>(content, 0, 0).GetComponent<GodRingCrit>();
        ch.init(msg);
    }

    public static int critCount = 0;
}
