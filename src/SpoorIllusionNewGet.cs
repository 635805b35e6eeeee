/*
 * Popup shown when a new illusion is obtained. getInstance creates one GameObject holding the
 * component, and showWindow stores the id and shows it. Start then builds the background, labels,
 * close button and a camera, fills in the name from the config and starts loading the effect
 * bundle. When the bundle loads, the effect is instantiated under the popup and replayed every 1.5
 * seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class SpoorIllusionNewGet:Popup
{
    private int id;
    public static SpoorIllusionNewGet instance;
    private UIAtlasSimpleBg bg;
    private UIAtlasSimpleBg name;
    private UILabel lblName;
    private GameObject spoor;
    private UILabel lblGet;
    private List<string> spoorCleanList=new List<string>();
    Camera camera;

    /// <summary>
    /// Start reads id, so showWindow must be called before Unity runs Start; calling it right after
    /// getInstance in the same frame meets this, since Start runs only before the component's first
    /// update.
    /// </summary>
    void Start(){
        initUI();
        setdata();
        z=-500;
    }

    private void initUI ()
    {
        transform.localScale=Vector3.one;
        bg=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("mountIllusion","show_bg","uiatlas"),0,0);
        lblGet=UICreate.createLabel(gameObject,LanUtil.getValue(110768),-76,-136);
        lblGet.effectStyle=UILabel.Effect.None;
        lblGet.name="lblGet";
        lblGet.depth=1;
        lblGet.fontSize=24;
        Button btn=UICreate.createButton(gameObject,LanUtil.getValue(105702));
        btn.setSize(122,58);
        btn.setDepth(1);
        btn.setLocation(0,-200,-10);
        // The collider is far larger than the 122 by 58 button, so a click almost anywhere over
        // the popup closes it.
        btn.setColliderSize(10000,1000);
        btn.onClick=(GameObject go)=>{
            destroy();
        };
        camera=UICreate.create<Camera>(gameObject,0,0,-1000);
        camera.clearFlags=CameraClearFlags.Depth;
        // A culling mask of 1 renders only layer 0, and clearing only depth draws it over what
        // other cameras already drew.
        camera.cullingMask=1;
        camera.orthographic=true;
        camera.depth=1;
        camera.orthographicSize=1;
        transform.localPosition=new Vector3(-1912,76);
        lblName=UICreate.createLabel(gameObject,"",0,0);
        lblName.effectStyle=UILabel.Effect.None;
        lblName.depth=2;
        lblName.name="lblSpoorName";
        lblName.pivot=UIWidget.Pivot.Center;
        lblName.transform.localPosition=new Vector3(2,181);
        lblName.fontSize=24;
    }

    private void setdata ()
    {
        // Appends the green illusion name to the text the label was created with.
        lblGet.text+="[00ff00]"+JsonUtil.getString(SpoorUtil.getConfig(), "spoorIllusion."+id+".cname")+"[-]";
        lblName.text=JsonUtil.getString(SpoorUtil.getConfig(), "spoorIllusion."+id+".cname");
        setSpoorModel();
    }

    public void setSpoorModel ()
    {
        GameObject go=UICreate.createGameObject(gameObject,-282,269);
        string assetName="GUI_"+JsonUtil.getString(SpoorUtil.getConfig(), "spoorIllusion."+id+".effectName");
        LoadManager.getInstance().LoadSceneUnity3d (UrlManager.ModelPath (assetName, "effects/spoor"), LoadSpoorComplete,assetName, null, null, 2);
        spoorCleanList.Add(UrlManager.ModelPath (assetName, "effects/spoor"));
    }

    private void LoadSpoorComplete (LoadParam param)
    {
        if (spoor != null)
        {
            // Any earlier instance is destroyed first, so a repeated load leaves one effect.
            Destroy(spoor);
        }
        
        spoor = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        
        spoor.SetActive(true);
        spoor.transform.parent = this.transform;
        spoor.name = param.customParam.ToString();
        spoor.transform.localScale = Vector3.one;
        // The effect sits at y -35, or at -63 for id 2002.
        spoor.transform.localPosition =new Vector3(0,id!=2002?-35:-63,-200);
        EffectUitl.resetShader(spoor.transform);
        // Cancelling first keeps a second load from stacking another repeat.
        this.CancelInvoke("repeatShowSpoor");
        this.InvokeRepeating("repeatShowSpoor", 1.5f, 1.5f);
    }

    void repeatShowSpoor()
    {
        if (spoor != null)
        {
            // Switching the instance off and on again every 1.5 seconds, after a first 1.5-second
            // delay, re-enables it repeatedly.
            spoor.gameObject.SetActive(false);
            spoor.gameObject.SetActive(true);
        }
    }


    public override void destroy ()
    {
        if(name!=null){
            name.Clean();
            name=null;
        }
        if(bg!=null){
            bg.Clean();
            bg=null;
        }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("spoorIllusion","uiatlas"));
        LoadManager.UnloadUnusedAssets();
        base.destroy ();
    }

    public static SpoorIllusionNewGet getInstance()
    {
        if (instance== null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<SpoorIllusionNewGet>();
            go.name = "SpoorIllusionNewGet";
        }
        return instance;
    }

    internal void showWindow (int id)
    {
        this.id=id;
        show();
    }
}
