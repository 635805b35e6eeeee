/*
 * Shows a popup for a newly obtained mount, with a background, a name image, a prompt carrying the
 * mount name, and the mount's 3D model. getInstance creates one shared instance on a new
 * GameObject, and showWindow stores the mount id before show, because Start reads that id while it
 * builds the content. Once the model is loaded, its callback attaches the effects listed under the
 * mount's config key to bones of the model. Closing cleans the atlas images, removes the module
 * atlas resource and unloads unused assets.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MountIllusionNewGet : Popup {

	public static MountIllusionNewGet instance;

	private UIAtlasSimpleBg bg;

	private UIAtlasSimpleBg name;

	private UIEffect mount;

	private UILabel lblGet;

	private int id;

	private Camera camera;

	private List<string> mountCleanList = new List<string>();
	
	void Start(){
		initUI();
		setdata();
		// z is set after the content is built, so the popup sits in front of other windows.
		z = -500;
	}

	void initUI(){
		transform.localScale = Vector3.one;

		bg = UICreate.createUIAtlasSimpleBg(gameObject,
		                                    UrlManager.ModuleAtlasPath("mountIllusion", "show_bg", "uiatlas"));

		lblGet = UICreate.createLabel(gameObject, LanUtil.getValue(110768),
		                              -76, -136);
		lblGet.effectStyle = UILabel.Effect.None;
		lblGet.name = "lblGet";
		lblGet.depth = 1;
		lblGet.fontSize = 24;
		
		Button btnClose = UICreate.createButton(gameObject,LanUtil.getValue(105702),0,0,125,60,24);
		btnClose.setSize(122,58);
		btnClose.setDepth(1);
		btnClose.setLocation(-5,-200,-10);
		// The collider is far larger than the drawn button, so a tap over a wide area closes the
		// popup.
		btnClose.setColliderSize(10000,1000);
		btnClose.onClick = (GameObject go)=>{
            destroy();
		};

		camera = UICreate.create<Camera>(gameObject,0,0,-1000);
		camera.clearFlags = CameraClearFlags.Depth;
		// A culling mask of 1 renders only layer 0, and Depth clearing draws the model over the UI
		// without wiping it.
		camera.cullingMask = 1;
		camera.orthographic = true;
		camera.depth = 1;
		camera.orthographicSize = 1;

		transform.localPosition = new Vector3(-1912,76);

	}

	void setdata(){
		// The coloured mount name is appended to the prompt text that initUI placed in the label.
		lblGet.text += "[00ff00]" + JsonUtil.getString(MountEvolutionConfig.getConfig(),id + ".name") + "[-]";

        name = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("mountIllusion", id + "_name", "uiatlas"), -36, 182);
		name.depth = 1;

		setMountModel ();
		
	}

	public void setMountModel(){
		GameObject node = UICreate.createGameObject(gameObject,-282,269,-200);
		string url = UrlManager.ModelPath(id.ToString(), "mounts");
		// setEffect runs as the load callback, because the bone lookup needs the loaded model
		// content.
		mount = UICreate.createEffect(node, url,
			 0, 0, 0, setEffect);
		mountCleanList.Add (url);

		if(id == 600000019) mount.transform.localScale = new Vector3(0.7f,0.7f,0.7f);

		Dictionary<string,object> config = MountEvolutionConfig.getConfig();
		// Position and rotation come from per-id config keys such as "<id>.posX" and
		// "<id>.angleY".
		mount.transform.localPosition = new Vector3(JsonUtil.getInt(config, id + ".posX"),
		                                            JsonUtil.getInt(config,id + ".posY"),
		                                            JsonUtil.getInt(config,id + ".posZ"));
		mount.transform.eulerAngles = new Vector3(JsonUtil.getInt(config,id + ".angleX"),
		                                          JsonUtil.getInt(config,id + ".angleY"),
		                                          JsonUtil.getInt(config,id + ".angleZ"));
	}

	void setEffect(){
		// Each mountPoint entry is a list of a bone name under "root_renwu" and an effect suffix
		// that is loaded as "GUI_" plus that suffix.
		List<object> point = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), id + ".mountPoint") as List<object>;
		for(int i = 0; i < point.Count; i++)
		{
			List<object> tmp = point[i] as List<object>;

			string name = tmp[0].ToString();
			string effectPath = UrlManager.ModelPath("GUI_" + tmp[1], "mounts/effects");
			Transform parent = mount.content.transform.Find("root_renwu/" + name);
			if (parent == null) {
				DebugManager.LogError(tmp[1] + " effect point is not found");
                // A missing bone logs an error and stops the loop, so the points after it get no
                // effect.
                return;
			}
			UIEffect effect = UICreate.createEffect(parent.gameObject, effectPath, 0, 0, 0, null);
			mountCleanList.Add (effectPath);
			
			
			effect.transform.localEulerAngles = Vector3.zero;
		}
	}

	override public void destroy(){
		if(name != null){
			name.Clean();
			name = null;
		}
		
		if(bg != null){
			bg.Clean();
			bg = null;
		}
		
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("mountIllusion", "uiatlas"));
		LoadManager.UnloadUnusedAssets();

		base.destroy ();
	}

	/// <summary>
	/// Later calls return the same instance until the field is cleared elsewhere.
	/// </summary>
	public static MountIllusionNewGet getInstance(){
		if(instance == null){
			GameObject allNew = new GameObject();
			instance = allNew.AddComponent<MountIllusionNewGet>();
			allNew.name = "MountIllusionNewGet";
		}
		return instance;
	}

	internal void showWindow(int id)
	{
		this.id = id;
		show ();
	}
}
