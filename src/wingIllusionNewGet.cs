/*
 * A popup that announces a newly obtained wing illusion. getInstance lazily creates a shared
 * hosting GameObject, and showWindow stores the illusion id and shows the popup. Start then builds
 * the UI and fills it from the wing_illusion config using that id. The model is loaded as an
 * effect whose callback attaches further effects at named points, and the OK button destroys the
 * popup.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using PureMVC.Interfaces;
using AssemblyCSharp;

public class wingIllusionNewGet : Popup
{
    private int id;
    /// <summary>
    /// The shared instance handed out by getInstance, created on the first request.
    /// </summary>
    public static wingIllusionNewGet instance;
    private UISprite bgs;
    private UISprite titleBg;
    private UIAtlasSimpleBg bg;
    private UIAtlasSimpleBg name;

    private UIEffect mount;
    private UILabel lblName;
    private UILabel lblGet;
    private Camera camera;

    void Start()
    {
        initUI();
        // setdata reads id, so showWindow must set it before Start runs.
        setdata();

        z = -500;
    }

    private void initUI()
    {
        this.transform.localScale = Vector3.one;
        bgs = UICreate.createUISprite(this.gameObject, "defaultBaseboard0");
        bgs.SetDimensions(600, 450);
        bgs.name = "bgs";

        titleBg = UICreate.createUISprite(this.gameObject, "titleBg7", 0f, 190f);
        titleBg.SetDimensions(260, 30);
        titleBg.name = "titleBg";

        bg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("wingIllusion", "Bgpattern", "uiatlas"), 0f, 27f, 1, 1);
        bg.depth = 1;

        lblGet = UICreate.createYellowLabel(this.gameObject,
            LanUtil.getValue(110768), -80, -135, 100, 30, 20);
        lblGet.effectStyle = UILabel.Effect.None;
        lblGet.name = "lblGet";
        lblGet.depth = 1;
        lblGet.fontSize = 24;

        Button btn_ok = UICreate.createButton(this.gameObject, LanUtil.getValue(105702), 0, 0, 125, 60, 24);
        btn_ok.changeLabelColor(Color.white);
        btn_ok.styleName = "Button4";
        btn_ok.effectStyle(UILabel.Effect.Outline, new Color(96 / 255f, 36 / 255f, 0 / 255f, 1f));
        btn_ok.setSize(122, 58);
        btn_ok.setDepth(1);
        btn_ok.setLocation(-10, -180, -10);
        btn_ok.setColliderSize(10000, 1000);
        // OK closes the popup through destroy, which also releases its atlas backgrounds.
        btn_ok.onClick = (go) =>
        {
            this.destroy();
        };

        // An extra camera at local z -1000 that clears only depth. Its culling mask of 1 limits it
        // to layer 0, with an orthographic size of 1.
        camera = UICreate.create<Camera>(this.gameObject, 0.0f, 0.0f, -1000.0f);
        camera.clearFlags = CameraClearFlags.Depth;
        camera.cullingMask = 1;
        camera.orthographic = true;
        camera.depth = 1;
        camera.orthographicSize = 1.0f;

        this.transform.localPosition = new Vector3(-1912, 76);




        lblName = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lblName.effectStyle = UILabel.Effect.None;
        lblName.depth = 2;
        lblName.name = "lblWingName";
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(0, 188f);
        lblName.fontSize = 24;
    }

    private void setdata()
    {
        // Appends the illusion's name in green after the localized text already in lblGet. The
        // title label gets the same name without color.
        lblGet.text += "[00ff00]" + JsonUtil.getString(ConfigManager.getInstance().getMiniJson("wing_illusion"), id + ".name") + "[-]";
        lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("wing_illusion"), id + ".name");

        setMountModel();
    }

    public void setMountModel()
    {
        GameObject go = UICreate.createGameObject(this.gameObject, -333.0f, 269.0f, 0.0f);
        string path;
        // The model source comes from the key "<id>.srcId". For example, id 5 reads "5.srcId".
        string modelId = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("wing_illusion"), id.ToString() + ".srcId");
        path = UrlManager.ModelPath(modelId, "roles");
        // setEffect is passed as the load callback, and it searches mount.content for attach
        // points.
        mount = UICreate.createEffect(go, path, 0.0f, 0.0f, 0.0f, setEffect);
        // Each model path loaded by the popup is recorded in mountCleanList.
        mountCleanList.Add(path);
        Dictionary<string, object> data = ConfigManager.getInstance().getMiniJson("wing_illusion");
        // Position and rotation come from the integer config keys posX to posZ and angleX to
        // angleZ for this id.
        mount.transform.localPosition = new Vector3(JsonUtil.getInt(data, id + ".posX"), JsonUtil.getInt(data, id + ".posY"), JsonUtil.getInt(data, id + ".posZ"));
        mount.transform.eulerAngles = new Vector3(JsonUtil.getInt(data, id + ".angleX"), JsonUtil.getInt(data, id + ".angleY"), JsonUtil.getInt(data, id + ".angleZ"));
    }
    private void setEffect()
    {
        // effectAndPoint is a list of pairs in the form [effect name, attach point name]. Each
        // effect file is "GUI_" plus the name, under effects/wingEffect.
        List<object> effectList = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("wing_illusion"),
            id + ".effectAndPoint") as List<object>;
        for (int i = 0; i < effectList.Count; i++)
        {
            List<object> effectData = effectList[i] as List<object>;                  
            string pointName = effectData[1].ToString();
            string url = UrlManager.ModelPath("GUI_" + effectData[0], "effects/wingEffect");
            Transform point = mount.content.transform.Find(pointName);
            // A missing attach point logs an error and returns, so no later effect in the list is
            // attached.
            if (point == null)
            {
                DebugManager.LogError(effectData[0] + " effect point is not found");
                return;
            }
            UIEffect effect = UICreate.createEffect(point.gameObject, url);
            // Effect paths join the model path in mountCleanList.
            mountCleanList.Add(url);
            effect.transform.localEulerAngles = Vector3.zero;
        }
    }
    /// <summary>
    /// Cleans the atlas backgrounds, drops the mountIllusion atlas resource and unloads unused
    /// assets, then runs the base Popup teardown.
    /// </summary>
    public override void destroy()
    {
        if (this.name != null)
        {
            name.Clean();
            name = null;
        }
        if (bg != null)
        {
            bg.Clean();
            bg = null;
        }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("mountIllusion", "uiatlas"));
        LoadManager.UnloadUnusedAssets();
        base.destroy();
    }
    List<string> mountCleanList = new List<string>();
    /// <summary>
    /// Creates a new GameObject carrying this component on the first call, and returns the same
    /// instance after that.
    /// </summary>
    public static wingIllusionNewGet getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<wingIllusionNewGet>();
            go.name = "wingIllusionNewGet";
        }
        return instance;
    }

    internal void showWindow(int id)
    {
        // id must be stored before show(), because Start builds the UI from it.
        this.id = id;
        show();
    }
}
