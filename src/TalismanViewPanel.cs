/*
 * Shows a preview of three models for one configuration id, each with an attached effect, over a
 * full-screen popup. GetInstance creates the panel. ShowPanel then stores the id, the three model
 * asset names and a scale. OnStart builds the layout and three empty holders, and then starts the
 * loads. Each LoadModel callback places its model in a holder and requests that model's effect,
 * and the matching InitModelEffectComplete callback attaches the effect to a named child of the
 * model. dispose destroys the models and nulls their fields so that effect callbacks arriving
 * later only release their resource.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
public class TalismanViewPanel : BasePanel
{
    /// <summary>
    /// Created lazily by GetInstance and returned on later calls.
    /// </summary>
    private static TalismanViewPanel instance;

    //遮照
    private UISprite panelBg;

    private UISprite titleBg;
    private UILabel titlelabel;//仙剑预览

    private Button btnClose;

    private UISprite modelBg;
    private UISprite rankTitleBg;
    private UILabel rankTitle;

    private List<string> modelUrl;

    /// <summary>
    /// ShowPanel fills these. The three asset names come from config keys srcId.3, srcId.5 and
    /// srcId.7 under the id; for id 1 the first key is "1.srcId.3".
    /// </summary>
    int modelId;
    string srcId1;
    string srcId2;
    string srcId3;
    /// <summary>
    /// Null until the matching LoadModel callback runs, and null again after dispose. The effect
    /// callbacks test these to tell whether the panel is still alive.
    /// </summary>
    GameObject model1;
    GameObject model2;
    GameObject model3;


    /// <summary>
    /// Multiplier applied to each model's localScale; only ids 1 and 2 assign it.
    /// </summary>
    int scale;
    /// <summary>
    /// Object passed to ShowPanel. dispose reactivates it and sets its animation parameter.
    /// </summary>
    GameObject behindModel;
    /// <summary>
    /// Holds the three model holders in order. Index 0, 1 and 2 receive model1, model2 and model3
    /// respectively.
    /// </summary>
    List<GameObject> parentList;

    /// <summary>
    /// InitUI reads modelId and the srcId fields, so ShowPanel must have run before this start hook
    /// fires.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        this.name = "TalismanViewPanel";
        setLocation(0, 0, -250);
        this.parentList = new List<GameObject>();
        this.InitUI();

    }

    private void InitUI()
    {
        panelBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard0", 36, -11);
        panelBg.SetDimensions(732, 440);
        panelBg.name = "panelBg";
        panelBg.depth = 0;

        titleBg = UICreate.createUISprite(this.gameObject, "titleBg1", 40, 175);
        titleBg.SetDimensions(320, 30);
        titleBg.name = "titleBg";
        titleBg.depth = 1;

        titlelabel = UICreate.createLabel(this.gameObject, LanUtil.getValue("108417"), -25, 175, 100, 30, 20);
        titlelabel.name = "titlelabel";
        titlelabel.fontSize = 28;
        titlelabel.depth = 2;

        this.btnClose = UICreate.createButton(gameObject, "", 395, 205, 75, 75, 24);
        this.btnClose.name = "closeButton";
        this.btnClose.styleName = "closeButton";
        this.btnClose.setDepth(5);
        UIEventListener.Get(btnClose.gameObject).onClick = this.onClose;

        modelBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard10", 35, -29);
        modelBg.SetDimensions(694, 370);
        modelBg.name = "modelBg";
        modelBg.depth = 1;

        rankTitleBg = UICreate.createUISprite(this.gameObject, "titleBg1", 35, 135);
        rankTitleBg.SetDimensions(680, 30);
        rankTitleBg.name = "rankTitleBg";
        rankTitleBg.depth = 2;

        // rankTitle is reassigned for each of the three column labels, so the field ends up
        // referring to the third label. The first two labels stay in the hierarchy.
        rankTitle = UICreate.createLabel(this.gameObject, LanUtil.getValue("108418"), -250, 135, 100, 30, 20);
        rankTitle.name = "rankTitle";
        rankTitle.fontSize = 24;
        rankTitle.depth = 3;

        rankTitle = UICreate.createLabel(this.gameObject, LanUtil.getValue("108419"), 0, 135, 100, 30, 20);
        rankTitle.name = "rankTitle2";
        rankTitle.fontSize = 24;
        rankTitle.depth = 3;

        rankTitle = UICreate.createLabel(this.gameObject, LanUtil.getValue("108420"), 230, 135, 100, 30, 20);
        rankTitle.name = "rankTitle3";
        rankTitle.fontSize = 24;
        rankTitle.depth = 3;

        // modelBg is likewise reassigned; the first background remains as a child of the panel.
        modelBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard6", 35, -45);
        modelBg.SetDimensions(680, 320);
        modelBg.name = "modelBg2";
        modelBg.depth = 2;
        // Holder x positions step by 260. For id 1 they are -555, -295 and -35 at y -675; for id 2
        // they are -500, -240 and 20 at y -525. Other ids leave the holders where createGameObject
        // put them.
        for (int i = 0; i < 3; i++)
        {
            GameObject parent = UICreate.createGameObject(this.gameObject, 0, 0, 0);
            if (this.modelId == 1)
                parent.transform.localPosition = new Vector3(-555 + i * 260, -675, -150);
            else if (this.modelId == 2)
                parent.transform.localPosition = new Vector3(-500 + i * 260, -525, -150);
            parent.name = "model_" + i;
            this.parentList.Add(parent);
        }

        // Runs as a coroutine so that the three load requests are spread over successive frames.
        StartCoroutine(setData());
    }

    /// <summary>
    /// Issues one model load per frame, in holder order. Each callback is tied to a fixed holder
    /// index, so completion order does not matter.
    /// </summary>
    IEnumerator setData()
    {
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(this.srcId1, "roles"), this.LoadModel1, null);
        yield return 1;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(this.srcId2, "roles"), this.LoadModel2, null);
        yield return 1;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(this.srcId3, "roles"), this.LoadModel3, null);
    }
    /// <summary>
    /// Stores the data that InitUI and the load callbacks read later. It performs no loading
    /// itself.
    /// </summary>
    public void ShowPanel(int id, GameObject obj)
    {
        this.modelId = id;
        this.behindModel = obj;
        this.srcId1 = JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".srcId.3");
        this.srcId2 = JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".srcId.5");
        this.srcId3 = JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".srcId.7");
        // Id 1 draws at 4 times size and id 2 at 3 times.
        if (this.modelId == 1)
            this.scale = 4;
        else if (this.modelId == 2)
            this.scale = 3;
    }
    /// <summary>
    /// Instantiates the model from the loaded bundle using srcId3 as the asset name, puts it in
    /// holder 2 at the holder's origin, and sets its Animator's integer "action" to 1.
    /// </summary>
    void LoadModel3(LoadParam param)
    {
        this.model3 = GameObject.Instantiate(param.assetbundle.Load(srcId3, typeof(GameObject))) as GameObject;
        this.model3.transform.parent = parentList[2].transform;
        this.model3.transform.localScale = Vector3.one * this.scale;
        this.model3.transform.localPosition = Vector3.zero;
        this.model3.GetComponent<Animator>().SetInteger("action", 1);
        EffectUitl.resetShader(this.model3.transform);
        // The instance has already been created, so the bundle entry is released immediately.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(this.srcId3, "roles"));
        // The effect asset name is "GUI_" plus the config value at "<id>.effect.7.1". For id 2
        // that is "GUI_" followed by the value at "2.effect.7.1".
        string modelEffect = "GUI_" + JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".effect.7.1");
        // The effect name travels as customParam so that the callback can load it from the bundle
        // and release the same path.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(modelEffect, "effects/talismanEffect"), InitModelEffectComplete3, modelEffect);
    }
    /// <summary>
    /// If dispose ran before this load finished, model3 is null, so the bundle is only released and
    /// nothing is instantiated.
    /// </summary>
    private void InitModelEffectComplete3(LoadParam param)
    {
        if (this.model3 == null)
        {
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(param.customParam.ToString(), "effects/talismanEffect"));
            return;
        }
        // The config value at "<id>.effect.7.0" names the child transform that receives the
        // effect.
        string effect = JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".effect.7.0");
        GameObject _obj = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        // The effect is parented to the named child bone of the model, so it follows that bone's
        // animation; a model3 that dispose has already cleared is handled above.
        _obj.transform.parent = this.model3.transform.FindChild(effect);
        _obj.transform.localScale = Vector3.one;
        _obj.transform.localEulerAngles = Vector3.zero;
        _obj.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(_obj.transform);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(param.customParam.ToString(), "effects/talismanEffect"));
    }
        /// <summary>
        /// Same steps as LoadModel3, using srcId2, holder 1 and effect keys under effect.5.
        /// </summary>
        void LoadModel2(LoadParam param)
    {
        this.model2 = GameObject.Instantiate(param.assetbundle.Load(srcId2, typeof(GameObject))) as GameObject;
        this.model2.transform.parent = parentList[1].transform;
        this.model2.transform.localScale = Vector3.one * this.scale;
        this.model2.transform.localPosition = Vector3.zero;
        this.model2.GetComponent<Animator>().SetInteger("action", 1);
        EffectUitl.resetShader(this.model2.transform);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(this.srcId2, "roles"));
        string modelEffect = "GUI_" + JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".effect.5.1");
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(modelEffect, "effects/talismanEffect"), InitModelEffectComplete2, modelEffect);
    }
    /// <summary>
    /// Same as InitModelEffectComplete3 for model2, with the bone name read from
    /// "&lt;id&gt;.effect.5.0".
    /// </summary>
    private void InitModelEffectComplete2(LoadParam param)
    {
        if (this.model2 == null)
        {
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(param.customParam.ToString(), "effects/talismanEffect"));
            return;
        }
        string effect = JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".effect.5.0");
        GameObject _obj = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        _obj.transform.parent = this.model2.transform.FindChild(effect);
        _obj.transform.localScale = Vector3.one;
        _obj.transform.localEulerAngles = Vector3.zero;
        _obj.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(_obj.transform);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(param.customParam.ToString(), "effects/talismanEffect"));
    }
    /// <summary>
    /// Same steps as LoadModel3, using srcId1, holder 0 and effect keys under effect.3.
    /// </summary>
    void LoadModel1(LoadParam param)
    {
        this.model1 = GameObject.Instantiate(param.assetbundle.Load(srcId1, typeof(GameObject))) as GameObject;
        this.model1.transform.parent = parentList[0].transform;
        this.model1.transform.localScale = Vector3.one * this.scale;
        this.model1.transform.localPosition = Vector3.zero;
        this.model1.GetComponent<Animator>().SetInteger("action", 1);
        EffectUitl.resetShader(this.model1.transform);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(this.srcId1, "roles"));
        string modelEffect = "GUI_" + JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".effect.3.1");
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(modelEffect, "effects/talismanEffect"), InitModelEffectComplete1, modelEffect);
    }
    /// <summary>
    /// Same as InitModelEffectComplete3 for model1, with the bone name read from
    /// "&lt;id&gt;.effect.3.0".
    /// </summary>
    private void InitModelEffectComplete1(LoadParam param)
    {
        if (this.model1 == null)
        {
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(param.customParam.ToString(), "effects/talismanEffect"));
            return;
        }
        string effect = JsonUtil.getString(TalismanData.getConfig(), this.modelId + ".effect.3.0");
        GameObject _obj = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        _obj.transform.parent = this.model1.transform.FindChild(effect);
        _obj.transform.localScale = Vector3.one;
        _obj.transform.localEulerAngles = Vector3.zero;
        _obj.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(_obj.transform);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(param.customParam.ToString(), "effects/talismanEffect"));
    }
    /// <summary>
    /// On first call, adds the panel as a child of the window UI root, gives it its own UIPanel at
    /// the next popup depth, and adds a collider. Later calls return the same object.
    /// </summary>
    public static TalismanViewPanel GetInstance()
    {
        if (instance == null)
        {
            instance = NGUITools.AddChild<TalismanViewPanel>(DataUtils.getWindowUIGo);
            instance.name = "TalismanViewPanel";
            instance.transform.localScale = Vector3.one;
            instance.transform.localPosition = Vector3.zero;
            UIPanel panel = instance.gameObject.AddComponent<UIPanel>();
            panel.depth = PopupUtil.getNewDepth();

            BoxCollider box = instance.gameObject.AddComponent<BoxCollider>();
            box.center = Vector3.zero;
            // The collider covers the full screen size, so touches anywhere on screen land on the
            // popup.
            box.size = new Vector3(MainWinUtil.fullScreenWidth, MainWinUtil.fullScreenHeight);
        }
        return instance;
    }

    //关闭按键回调
    private void onClose(UnityEngine.GameObject go)
    {
        // Closing goes entirely through dispose.
        this.dispose();
    }

    /**
     * 销毁弹窗
     **/
    public override void dispose()
    {
        // Base cleanup runs first. After it, this method restores the object behind the panel,
        // releases the model resources and destroys the models and the panel.
        base.dispose();
        // The object passed to ShowPanel is shown again with its animation parameter set back to
        // 1.
        if (this.behindModel)
        {
            this.behindModel.gameObject.SetActive(true);
            this.behindModel.GetComponent<Animator>().SetInteger("action", 1);
        }
        this.StopCoroutine("setData");
        // These are released again even if the callbacks already released them. srcId values that
        // were never set still produce a path here.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(this.srcId1, "roles"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(this.srcId2, "roles"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(this.srcId3, "roles"));
        // Nulling each field after Destroy makes any effect load that is still in flight take the
        // early-release branch in its callback.
        if (this.model1 != null)
        {
            Destroy(this.model1.gameObject);
            this.model1 = null;
        }
        if (this.model2 != null)
        {
            Destroy(this.model2.gameObject);
            this.model2 = null;
        }
        if (this.model3 != null)
        {
            Destroy(this.model3.gameObject);
            this.model3 = null;
        }

        if (this != null)
            Destroy(this.gameObject);
    }
}
