/*
 * Shows a soul weapon 3D model with arrow buttons that step the shown shape through 1..7, plus a
 * wear button and a status label. loadModel picks showId from an explicit id, the worn shape or
 * the level, then loads the model asset; LoadSoulWeaponComplete replaces any previous instance,
 * positions it from config and updates the name art and arrow states. The wear button and each
 * tenth level send "sSoulWeaponShowInfo" with an id and a hide flag. SetWindowInstance has to be
 * called before Start, because Start reads the window's depth.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class SoulWeaponModel : MonoBehaviour {
    public GameObject souleweapon;
    public UILabel lvLabel;
    public UILabel lblStatus;
    public Animator annmator;
    /// <summary>
    /// showId is the shape on display; wearId is the worn shape.
    /// </summary>
    public int showId = 0;
    public int wearId = 0;
    private CustomInlayButton btnLeft;
    private CustomInlayButton btnRight;
    private Button btnWear;
    private UIAtlasSimpleBg nameBg;
    /// <summary>
    /// Backgrounds whose Clean is called in OnDestroy.
    /// </summary>
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    private UIPanel wearPanel;
    private SoulWeaponWindow soulWeaponWindow;
    /// <summary>
    /// Level at the last load; 0 forces the next loadModel call to load.
    /// </summary>
    private int lastLvl = 0;
    private GameObject souleweaponEffect;

    public void SetWindowInstance(SoulWeaponWindow instance) {
        soulWeaponWindow = instance;
    }

    private void Start() {
        btnLeft = UICreate.createCustomInlayButton(gameObject, "left_Arrow", "left_Arrow", "left_Arrow", "", 223, -244, OnArrowClick, "MyUISettings");
        btnLeft.setDepth(2);
        btnLeft.setSize(36, 64);
        btnRight = UICreate.createCustomInlayButton(gameObject, "right_Arrow", "right_Arrow", "right_Arrow", "", 557, -244, OnArrowClick, "MyUISettings");
        btnRight.setDepth(2);
        btnRight.setSize(36, 64);

        btnWear = UICreate.createButton(gameObject, showId == wearId ? LanUtil.getValue("108405") : LanUtil.getValue("108404"), 410, -385, 125, 60, 24);
        btnWear.setSize(125, 60);
        btnWear.setDepth(1);
        btnWear.name = "btnWear";
        btnWear.transform.localPosition = new Vector3(410, -372, -100);
        btnWear.onClick = wear;

        // The button gets its own panel with a fixed starting render queue and a depth above the
        // window.
        UIPanel panel = btnWear.gameObject.AddComponent<UIPanel>(); 
        panel.renderQueue = UIPanel.RenderQueue.StartAt;
        panel.startingRenderQueue = 3440;
        panel.depth = soulWeaponWindow.getParentDepth() + 1;

        // Its Url is later replaced by art named after the loaded model.
        nameBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("soulweapon", "fu", "uiatlas"), 84, -153, 1, 1);
        nameBg.depth = 1;
        nameBg.setSize(78, 208);
        cleanList.Add(nameBg);
        lblStatus = UICreate.createLabel(gameObject, "", 362, -81, 100, 30, 20);
        lblStatus.depth = 1;
        lblStatus.fontSize = 24;
        lblStatus.name = "lblStatus";
        lvLabel = UICreate.createLabel(gameObject, "一阶一星", 0, 0, 100, 30, 20);
        lvLabel.depth = 2;
        lvLabel.name = "levelLabel";
        lvLabel.transform.localPosition = new Vector3(127, -192, -100);
        lvLabel.color = new Color32(255, 255, 217, 255);
        lvLabel.fontSize = 24;
        lvLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
        lvLabel.alignment = NGUIText.Alignment.Center;
        lvLabel.SetDimensions(42, 95);
    }

    private void showPreview(GameObject go) {
        if (souleweapon != null)
            souleweapon.gameObject.SetActive(false);
    }

    public void loadModel(int _wearId = 0) {
        // The worn shape comes from shape_id whenever the player has a soulId.
        if (PlayerData.getInstance().data.soulId != 0)
            wearId = (int) SoulWeaponWindow.data.shape_id;

        if (_wearId != 0)
            wearId = showId = _wearId;
        else if (wearId != 0 && showId == 0)
            showId = wearId;
        else if (showId == 0) {
            // With no shape chosen, level 25 (not max) gives 25 / 10 + 1 = 3, and level 70 at max
            // gives 7.
            showId = SoulWeaponWindow.data.level / 10 + ((SoulWeaponWindow.data.is_max_level == 1) ? 0 : 1);
        }

        // After the first load, it reloads only when the level has risen to a multiple of 10; for
        // example, lastLvl 29 and level 30 (not max) give showId 4.
        if (lastLvl == 0 || souleweapon == null) {
            lastLvl = SoulWeaponWindow.data.level;
            string resLd = JsonUtil.getString(SoulWeaponSkillUtil.getConfig(), showId + ".srcId");
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(resLd, "roles"), LoadSoulWeaponComplete, resLd, null, null, 2);
        } else {
            if (lastLvl < SoulWeaponWindow.data.level && SoulWeaponWindow.data.level % 10 == 0) {
                lastLvl = SoulWeaponWindow.data.level;
                showId = SoulWeaponWindow.data.is_max_level == 0 ? SoulWeaponWindow.data.level / 10 + 1 : SoulWeaponWindow.data.level / 10;
                string resLd = JsonUtil.getString(SoulWeaponSkillUtil.getConfig(), showId + ".srcId");
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(resLd, "roles"), LoadSoulWeaponComplete, resLd, null, null, 2);

                Hashtable h = new Hashtable();
                h["id"] = showId;
                h["hide"] = 1;
                AppFacade.getInstance().SendNotification("sSoulWeaponShowInfo", h);
            }

        }
    }

    private void wear(GameObject go) {
        Hashtable h = new Hashtable();
        h["id"] = showId;
        // hide is 0 when the shown shape is the worn one and 1 otherwise.
        h["hide"] = showId == wearId ? 0 : 1;
        AppFacade.getInstance().SendNotification("sSoulWeaponShowInfo", h);
    }

    private void OnArrowClick(GameObject go) {
        // Arrow clicks are ignored while a MasterpieceTalent instance exists.
        if (MasterpieceTalent.instance != null)
            return;

        if (go != null) {
            switch (go.name) {
                case "right_Arrow":

                    // Clamped to 1..7: right on 7 stays 7 and left on 1 stays 1, though the model
                    // still reloads below.
                    showId = (showId < 7) ? ++showId : showId;
                    break;


                case "left_Arrow":
                    showId = (showId > 1) ? --showId : showId;
                    break;
            }
            string resLd = JsonUtil.getString(SoulWeaponSkillUtil.getConfig(), showId + ".srcId");
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(resLd, "roles"), LoadSoulWeaponComplete, resLd, null, null, 2);
            setText();
        }
    }

    void OnDestroy() {
        foreach (UIAtlasSimpleBg bg in cleanList) {
            bg.Clean();
        }
        cleanList.Clear();
    }

    /// <summary>
    /// Called when a load completes, so the arrow states follow the model that was loaded.
    /// </summary>
    private void setArrowEnable() {
        btnRight.setEnable(showId < 7);
        btnLeft.setEnable(showId > 1);
    }

    private void LoadSoulWeaponComplete(LoadParam param) {
        // Destroys the old instance first, so only one model child exists; the asset name is the
        // srcId passed as customParam.
        if (souleweapon != null) {
            GameObject.Destroy(souleweapon);
        }
        souleweapon = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof (GameObject))) as GameObject;
        souleweapon.transform.parent = transform;
        souleweapon.name = param.customParam.ToString();
        souleweapon.transform.localScale = 4f * Vector3.one;
        if (souleweapon.name == "dun") {
            souleweapon.transform.FindChild("Dummy002/dun001").localEulerAngles = new Vector3(-90, -90, 0);
        }
        annmator = souleweapon.GetComponent<Animator>();
        annmator.SetInteger("action", 1);
        // The config position is a two-number list read as long for x and y, with z fixed at -50.
        List<object> a = JsonUtil.getMiniObject(SoulWeaponSkillUtil.getConfig(), showId + ".position") as List<object>;
        souleweapon.transform.localPosition = new Vector3((long) a[0], (long) a[1], -50);

        souleweapon.transform.FindChild("Dummy002").transform.GetChild(3).gameObject.SetActive(true);
        EffectUitl.resetShader(souleweapon.transform);
        nameBg.Url = UrlManager.ModuleAtlasPath("soulweapon", param.customParam.ToString(), "uiatlas");
        setArrowEnable();
    }

    private void InitSouleWeaponComplete(LoadParam param) {
        // For example, showId 3 gives "Dummy003/beishi_30"; the effect is not added again if a
        // child with that name already exists.
        string name = "Dummy003/beishi_" + showId + "0";
        if (souleweapon.transform.FindChild(name + "/" + param.customParam.ToString()) != null) return;
        souleweaponEffect = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof (GameObject))) as GameObject;
        souleweaponEffect.transform.parent = souleweapon.transform.FindChild(name);
        souleweaponEffect.name = param.customParam.ToString();
        souleweaponEffect.transform.localScale = Vector3.one;
        souleweaponEffect.transform.localEulerAngles = Vector3.zero;
        souleweaponEffect.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(souleweaponEffect.transform);
    }


    internal void setText() {
        // A shape is open when showId <= level / 10 + 1; at level 25, shapes 1 to 3 are open, and
        // the wear button is enabled only for open shapes.
        bool open = showId <= SoulWeaponWindow.data.level / 10 + 1;
        // The shape's name key is 108430 + showId.
        lblStatus.text = string.Format(open ? LanUtil.getValue(110960) : LanUtil.getValue(110961), LanUtil.getValue(108430 + showId));
        btnWear.enable = open;
        btnWear.setText(showId == wearId ? LanUtil.getValue("108405") : LanUtil.getValue("108404"));
    }

    internal void showModel() {
        if (souleweapon != null)
            souleweapon.gameObject.SetActive(true);
    }
}
