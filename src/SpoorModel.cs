/*
 * Shows one spoor effect model in the UI, lets the player step between stages with two arrow
 * buttons and sends a wear request for the shown one. loadModel or an arrow click picks showId,
 * reads its effect name from the spoor config and starts an asset load; LoadSpoorComplete then
 * replaces the old instance and updates the name sprite, arrows and status text. It also schedules
 * a disable/enable of the model every 1.5 seconds, which honours the showSpoor flag set by
 * hideSpoor and showSpoorEffect.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class SpoorModel : MonoBehaviour
{
    public GameObject spoor;
    /// <summary>
    /// Id of the displayed spoor; its last decimal digit (showId % 10) is the stage the arrows step
    /// through and setText checks against the player's level.
    /// </summary>
    public int showId = 1;
    /// <summary>
    /// Id of the worn spoor; when it equals showId, the wear button shows the 108405 text and sends
    /// 0.
    /// </summary>
    public int wearId = 0;

    CustomInlayButton btnLeft;
    CustomInlayButton btnRight;
    Button btnWear;
    UIAtlasSimpleBg name;
    UILabel lblStatus;
    List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();


    // Use this for initialization
    void Start()
    {
        // OnArrowClick tells the arrows apart by the clicked object's name, matched against
        // "left_Arrow" and "right_Arrow".
        btnLeft = UICreate.createCustomInlayButton(gameObject, "left_Arrow", "left_Arrow", "left_Arrow", "", 230, -249, OnArrowClick, "MyUISettings");
        btnLeft.setDepth(2);
        btnLeft.setSize(33, 56);
        btnRight = UICreate.createCustomInlayButton(gameObject, "right_Arrow", "right_Arrow", "right_Arrow", "", 612, -249, OnArrowClick, "MyUISettings");
        btnRight.setDepth(2);
        btnRight.setSize(33, 56);
        btnWear = UICreate.createButton(gameObject,showId == wearId ? LanUtil.getValue ("108405") : LanUtil.getValue ("108404"), 422, -478, 125, 60, 24);
        btnWear.setSize(125, 60);
        btnWear.setDepth(1);
        btnWear.onClick = wear;

        name = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("spoor", "qcpp", "uiatlas"), 93, -189);
        name.depth = 1;
        cleanList.Add(name);

        lblStatus = UICreate.createLabel(gameObject, "", 374, -81, 100, 30, 20);
        lblStatus.depth = 1;
        lblStatus.fontSize = 24;
        // This collider makes the name sprite area clickable; a click hides the model and opens
        // SpoorPreview for showId.
        BoxCollider bc= name.gameObject.AddComponent<BoxCollider>();
        bc.size = new Vector3 (320f, 250f);
        bc.center = new Vector3 (320f, -113f);
        UIEventListener.Get (bc.gameObject).onClick = showPreview;
    }

    /// <summary>
    /// Runs every 1.5 seconds: the model is disabled and enabled again each time, but stays off
    /// while showSpoor is false.
    /// </summary>
    void repeatShowSpoor()
    {
        if (spoor != null)
        {
            spoor.gameObject.SetActive(false);
            spoor.gameObject.SetActive(showSpoor);
        }
    }

    void showPreview(GameObject go)
    {
        hideSpoor();
        SpoorPreview.getInstance().showWindow(showId);
    }
    bool showSpoor = true;
    public void hideSpoor()
    {
        spoor.SetActive(false);
        showSpoor = false;
    }
    public void loadModel(int _showId = 0)
    {
        // A nonzero id sets both shown and worn to it; with no id, the highest stage unlocked by
        // the player's level is shown.
        if (_showId != 0) wearId = showId = _showId;
        else
        {
            // Example: spoor_lv 23 below MAX_LVL gives 2 + 1 = 3, so spoor_ids.2 is read; at
            // MAX_LVL the extra 1 is dropped.
            int maxLvl = SpoorWindow.data.spoor_lv / 10 + (SpoorWindow.data.spoor_lv == SpoorPanel.MAX_LVL ? 0 : 1);
            showId = JsonUtil.getInt(SpoorUtil.getConfig(), "spoor_ids." + (maxLvl - 1));
        }

        string model = "GUI_" + JsonUtil.getString(SpoorUtil.getConfig(), "spoor." + showId + ".effectName");

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(model, "effects/spoor"), LoadSpoorComplete, model);
    }

    void wear(GameObject go)
    {
        // Sends 0 when the displayed spoor is the worn one, otherwise the displayed id; setText
        // picks the button text by the same comparison.
        AppFacade.getInstance().SendNotification("sWearSpoor", showId == wearId ? 0 : showId);
    }

    void OnArrowClick(GameObject go)
    {
        int maxSpoor = (JsonUtil.getMiniObject(SpoorUtil.getConfig(), "spoor") as Dictionary<string, object>).Keys.Count;

        if (go != null)
        {
            switch (go.name)
            {
                case "right_Arrow":
                    // Example: showId 13 with 5 config entries has stage 3 < 5, so it becomes 14;
                    // the left arrow stops at stage 1. The model reloads even when the id is
                    // unchanged.
                    if (showId % 10 < maxSpoor) showId++;
                    break;
                case "left_Arrow":
                    if (showId % 10 > 1) showId--;
                    break;
            }

            string model = "GUI_" + JsonUtil.getString(SpoorUtil.getConfig(), "spoor." + showId + ".effectName");
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(model, "effects/spoor"), LoadSpoorComplete, model);
        }
    }

    void OnDestroy()
    {
        foreach (UIAtlasSimpleBg sp in cleanList)
        {
            sp.Clean();
        }
        cleanList.Clear();
    }

    void setArrowEnable()
    {
        btnRight.setEnable(showId %10 < 7);
        btnLeft.setEnable(showId %10 > 1);
    }
    void LoadSpoorComplete(LoadParam param)
    {
        if (spoor != null)
        {
            GameObject.Destroy(spoor);
            
        }
        spoor = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        spoor.SetActive(true);
        this.spoor.transform.parent = this.transform;
        this.spoor.name = param.customParam.ToString();
        this.spoor.transform.localScale = Vector3.one;
        this.spoor.transform.localPosition = new Vector3(429,-370,-200);

        if (this.spoor.name == "GUI_zj_baolong")
        {
            this.spoor.transform.localPosition = new Vector3(429, -330, -200);
        }

        EffectUitl.resetShader(spoor.transform);
        name.spriteName = JsonUtil.getString(SpoorUtil.getConfig(),"spoor."+ showId+".name");
        setArrowEnable();

        // Cancelling first keeps a single repeating schedule however many loads complete.
        CancelInvoke("repeatShowSpoor");
        InvokeRepeating("repeatShowSpoor", 1.5f, 1.5f);
        setText();
    }
    const int maesterEffect = 0;
    GameObject masterpieceEffect;
    void InitSpoorComplete(LoadParam param)
    {
        // The int and the const 0 join as text, so showId 12 looks for child
        // "Dummy003/beishi_120"; an effect already attached there under the same name is not added
        // again.
        string master = "Dummy003/beishi_" + showId + maesterEffect;
        if (this.spoor.transform.FindChild(master + "/" + param.customParam.ToString() ) != null) return;
        masterpieceEffect = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        masterpieceEffect.transform.parent = this.spoor.transform.FindChild(master);
        masterpieceEffect.name = param.customParam.ToString();
        masterpieceEffect.transform.localScale = Vector3.one;
        masterpieceEffect.transform.localEulerAngles = Vector3.zero;
        masterpieceEffect.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(masterpieceEffect.transform);

    }

    internal void setText()
    {
        // A stage is usable up to one past the tens digit of the level: spoor_lv 23 allows stages
        // 1 to 3.
        bool canUse = showId %10 <= (SpoorWindow.data.spoor_lv / 10 +1);
        lblStatus.text = string.Format (canUse ? LanUtil.getValue(110960) : LanUtil.getValue(110961), LanUtil.getValue (108430 + showId %10));
        btnWear.enable = canUse;
        btnWear.setText (showId == wearId ? LanUtil.getValue("108405") : LanUtil.getValue("108404"));
    }

    internal void showSpoorEffect()
    {
        showSpoor = true;
        if (spoor != null) spoor.SetActive (true);
    }
}
