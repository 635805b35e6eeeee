/*
 * Shows a full-screen loading cover (background image, rotating tip text, optional effect and a
 * progress bar) plus a smaller dim modal loading panel. LoadingScreen is a lazily built singleton
 * under an "Anchor" object. show() sets state and timers, setPrgress feeds the bar, and Start
 * builds the widgets when show first activates the object. dispose only fades after the
 * MINDELAY_TIME wait; an earlier dispose is replayed by canHideFunc. When the fade reaches zero
 * the object destroys itself and clears the singleton, so the next getInstance builds a fresh one.
 */
using UnityEngine;
using AssemblyCSharp;

//这个是全屏黑场的LoadingScreen
public class LoadingScreen : MonoBehaviour
{
	public const int BEGIN_LOAD = 0;  //表示一开始进入的加载界面
	public const int ENTER_LOAD = 1;  //进入游戏地图的加载界面
	private string[] msgArr = Lang.msgArr;
	/// <summary>
	/// Seconds after show before hide is called automatically; show schedules this only for types
	/// other than 0 and 2.
	/// </summary>
	private const float MAXDELAY_TIME = 13;
	/// <summary>
	/// Seconds that must pass after show before dispose may fade the cover out.
	/// </summary>
	private const float MINDELAY_TIME = 1;
	public const int CODE_UPDATE = 2; //CODE_UPDATE是进度条49到100之间的分割点
	public const int LOGIN = 3; 	//登录界面
	int uiPanelDepth = 0;

	static LoadingScreen instance;
	UILabel tipsLabel;
	BoxCollider panelCollider;
	/// <summary>
	/// Static, so it outlives the instance; getInstance resets it to false whenever the object is
	/// inactive.
	/// </summary>
	public static bool isShow = false;
	UIPanel txtContain;
	UIPanel effectContain;
	UISprite transparentBg;
	LoadProgressBar loadBar;
	UISprite loadingIcon;
	GameObject go;

	public static bool isChangeScene = false;
	string barStr = "";
	public int barValue = 0;
	bool isBarVisible = false;
	bool canHide = false; //控制不能立马消失
	/// <summary>
	/// Set by dispose; if dispose came before canHide, canHideFunc calls dispose again once the
	/// minimum delay ends.
	/// </summary>
	bool isForBidden = false;
	bool hasBg = false;
	int _type;
	SimpleBg bg;
	int bgWidth = 1136;
	int bgHeight = 640;
	/// <summary>
	/// Alpha of txtContain; downAlpla lowers it by 0.2 every 0.1 s, so the fade lasts roughly half
	/// a second.
	/// </summary>
	float currentAlpla = 1;
	public static LoadParam runParam;
	public static LoadParam winParam;
	public static Color bgColor = new Color(0, 0, 0, 1);
	UITexture bgLoading;
	GameObject runEffect;
	UIEffect loadEffect;
	int imageIndex;
	/// <summary>
	/// Static, so the tip rotation carries on across instances instead of restarting at the first
	/// message.
	/// </summary>
	private static int msgIndex = 0;
	private string EffectUrl
	{
		get{
			// Maps the chosen background index to an effect name; any index not listed falls back
			// to the first effect.
			switch(imageIndex){
			case 1: return "GUI_loadingPlane01";
			case 2: return "GUI_loadingPlane02";
			case 3: return "GUI_loadingPlane04";
			///打乱江湖专用　火焰动画
			case 5: return "GUI_DLJM_02";
			case 4: return "GUI_DLJM_03";
			default: return "GUI_loadingPlane01";
			}
		}
	}
	// Use this for initialization
	void Start()
	{
		// Start runs on first activation, which happens inside show, so values show and setPrgress
		// stored earlier (uiPanelDepth, _type, barStr, barValue, isBarVisible) are applied here.
		txtContain = NGUITools.AddChild<UIPanel>(gameObject);
		txtContain.name = "mcContain";
		txtContain.transform.localPosition = new Vector3(0, 0, 0);
		txtContain.transform.localScale = Vector3.one;
		txtContain.depth = uiPanelDepth;
		txtContain.renderQueue = UIPanel.RenderQueue.StartAt;
		txtContain.startingRenderQueue = 3490;
		txtContain.transform.localPosition = new Vector3(0, 0, 0);

		tipsLabel = UICreate.createLabel(txtContain.gameObject, "", 0, -Screen.height / 2, 100, 30, 20);
		tipsLabel.pivot = UIWidget.Pivot.Center;
		tipsLabel.alignment = NGUIText.Alignment.Center;
		tipsLabel.effectStyle = UILabel.Effect.None;
		tipsLabel.color = Color.green;
		tipsLabel.depth = 2;
		tipsLabel.fontSize = 25;
		if (tipsLabel.bitmapFont == null)
		{
			tipsLabel.fontSize = 25;
			tipsLabel.bitmapFont = MyUISettings.assetFont;
		}
		bg = UICreate.createSimpleBg(txtContain.gameObject, "", 0, 0, Screen.width, Screen.height);
		bg.loadOverFun = loadBgComplete;
		bg.depth = 0;
		bg.transform.localPosition = Vector3.zero;
		// Picked again from _type, so for type 1 the random pick may differ from the one show
		// already made.
		imageIndex = imgIndex(_type);
		bg.Url = UrlManager.GetImagesPath("loading/loading"+imageIndex+".jpg");
		float radio = 1f;
		// For aspect ratios up to 1.5 the scale follows height, otherwise width; e.g. 1280x720
		// gives radio = 1136/1280 = 0.8875, so the effect is scaled by about 1.127.
		if (Screen.width / (float)Screen.height <= 1.5) radio = 640f / Screen.height;
		else radio = 1136f / Screen.width;
		if(!SDKInterface.IsDontNeedEffect){
			loadEffect = UICreate.createEffect(txtContain.gameObject, UrlManager.ModelPath(EffectUrl, "effects/loading"));
			loadEffect.SetScale(1/radio,1/radio,1);
		}
		effectContain = NGUITools.AddChild<UIPanel>(gameObject);
		effectContain.name = "effectContain";
		effectContain.transform.localPosition = new Vector3(0, 0, 0);
		effectContain.transform.localScale = Vector3.one;
		effectContain.depth = uiPanelDepth + 1;
		
		
		if (MyUISettings.atlas != null)
		{
			transparentBg = UICreate.createUISprite(txtContain.gameObject, "black_bg", 480, -320);
			transparentBg.name = "transparentBg";
			transparentBg.atlas = MyUISettings.atlas;
			transparentBg.type = UISprite.Type.Sliced;
			transparentBg.spriteName = "black_bg";
			transparentBg.pivot = UIWidget.Pivot.TopLeft;
			transparentBg.color = bgColor;
			transparentBg.depth = 0;
			// The sprite is 10 units larger than the screen and shifted 5 up and left; with the
			// TopLeft pivot this covers every edge.
			transparentBg.SetDimensions(Screen.width + 10, Screen.height + 10);
			transparentBg.transform.localPosition = new Vector3(-(5 + Screen.width / 2), 5 + Screen.height / 2, 0);
		}
		
		
		float radius = MainWinUtil.calWinScale(1136, 640, true, Screen.width, Screen.height);
		// Places the bar 55 scaled units above the bottom edge of the screen.
		float _y = -Screen.height / 2 + 55 * radius;
		loadBar = UICreate.create<LoadProgressBar>(txtContain.gameObject, -690 * radius / 2, _y, -80);
		loadBar.name = "loadBar";
		loadBar.setDepth(uiPanelDepth + 3);
		loadBar.setText(barStr);
		loadBar.setValue(barValue);
		loadBar.gameObject.SetActive(isBarVisible);
		// Screen-sized collider that swallows input to widgets behind the cover.
		panelCollider = NGUITools.AddWidgetCollider(gameObject);
		panelCollider.center = new Vector3(0, 0, 0);
		panelCollider.size = new Vector3(Screen.width, Screen.height, 0);


			bgWidth = (int)(1136 * radius);
			bgHeight = (int)(640 * radius);
			bg.setSize(bgWidth, Screen.height);
			tipsLabel.transform.localPosition = new Vector3(0, _y + 30*radius, -80);
			// Only the label scale is kept at least 1; the background sizes above still use the
			// unclamped value.
			if (radius < 1)
			{
				radius = 1;
			}
			tipsLabel.transform.localScale = Vector3.one * radius;
		
		onFrame();

		// Render queue for the effect is set half a second later; if no effect was created the
		// call does nothing.
		Invoke("setRenderQueue", 0.5f);
	}
	private void setRenderQueue(){
		if(loadEffect != null) EffectUitl.setRenderQueue(loadEffect.transform,4500);
	}
	private void createLoadingIcon()
	{
		// Icon sits 100 units above the bar; it is only created from setPrgress when
		// atlasAutoUpdate is loaded.
		loadingIcon = UICreate.createUISprite(txtContain.gameObject, "loading", 0, loadBar.transform.localPosition.y + 100, null, MyUISettings.atlasAutoUpdate);
		loadingIcon.depth = 1;
	}
	private void LoadEffectComplete(LoadParam param)
	{
		// The instantiated effect starts hidden; show activates it and dispose hides it again.
		runEffect = GameObject.Instantiate(param.assetbundle.Load("GUI_loading_rabbitRun", typeof(GameObject))) as GameObject;
		runEffect.SetActive(false);
		loadBar.AddProgressEffect(runEffect.transform);
	}
	/// <summary>
	/// 根据接入不同类型sdk的不同的loading behavior来随机显示不同的加载动画
	/// </summary>
	private int imgIndex(int type)
	{
		if (type == 1) return NGUITools.RandomRange(1, 3);
		else return 1;
	}
	private void onFrame()
	{
		// Wraps the index before use, so the message array cycles endlessly.
		if (msgIndex == msgArr.Length)
		{
			msgIndex = 0;
		}
		if ( tipsLabel != null)
		{
			tipsLabel.text = msgArr[msgIndex].ToString();
			// Scale above 2 comes from show setting 1/a with a below 0.5, e.g. a wide screen under
			// 320 pixels high; then no tip is shown.
			if(transform.localScale.x > 2) tipsLabel.text = "";
		}
		msgIndex++;
	}

	private void loadBgComplete(string path)
	{
		// Only the first background image is released from LoadManager after it finishes loading.
		if (path.IndexOf("loading1.jpg") >= 0)
		{
			LoadManager.getInstance().removeResource(path);
		}
	}
	public static LoadingScreen getInstance()
	{
		if (instance == null)
		{

			// Built inactive under the first object named "Anchor", so Start waits until show
			// activates it.
			GameObject go = new GameObject();
			instance = go.AddComponent<LoadingScreen>();
			go.name = "LoadingScreen";
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			instance.go = go;
			instance.go.transform.localScale = Vector3.one;
			GameObject anchor = GameObject.Find("Anchor");
			instance.go.layer = anchor.layer;
			instance.go.transform.parent = anchor.transform;
			go.transform.localPosition = new Vector3(0, 0, -500);
			go.SetActive(false);
		}
		if(!instance.gameObject.activeSelf) isShow = false;
		return instance;
	}
	public void setPrgress(string str, int value)
	{
		isBarVisible = true;
		barStr = str;
		// Values above 100 are clamped; lower values pass through unchanged.
		if (value > 100) value = 100;
		barValue = value;
		// Before Start has run loadBar is null, so only the stored fields change and Start applies
		// them.
		if (loadBar)
		{
			loadBar.gameObject.SetActive(true);
			loadBar.setText(str);
			loadBar.setValue(value);
			if (loadingIcon == null && MyUISettings.atlasAutoUpdate != null) createLoadingIcon();
		}
	}
	public void show(int type = 1, int pro = 100)
	{
		// While the cover is shown, only type 0 re-runs the setup; every other call is ignored.
		if(isShow && type != 0) return;
		// Cycles the tip text on a repeating frame timer until dispose removes it.
		FrameTimerManager.getInstance("default").add(150, -1, onFrame);
		onFrame();
		imageIndex = imgIndex(type);
		if (bg != null)
		{
			if (bg.Url != UrlManager.GetImagesPath("loading/loading" + imageIndex + ".jpg"))
			{
				// The old background is hidden before its URL changes to the newly chosen image.
				bg.gameObject.SetActive(false);
				bg.Url = UrlManager.GetImagesPath("loading/loading" + imageIndex + ".jpg");
			}
		}
		if(loadEffect != null) loadEffect.url = UrlManager.ModelPath(EffectUrl,"effects/loading");
		SetIsHideMainUI(true);
		gameObject.SetActive(true);
		if(runEffect != null) runEffect.SetActive(true);
		isShow = true;
		currentAlpla = 1;
		_type = type;
		float a;
		// Scale divisor: for aspect 1.5 or wider it is height/640, otherwise width/960; e.g.
		// 1920x1080 gives a = 1.6875, so the root is scaled by about 0.593.
		if (Screen.width / (float)Screen.height >= 1.5)
		{
			a = (float)Screen.height / 640;
		}
		else
		{
			a = (float)Screen.width / 960;
		}
		// Type 0 draws at depth 0; other types sit 150 above the newest popup depth so they cover
		// open windows.
		if (type == 0)
		{
			uiPanelDepth = 0;
			setPrgress(LanUtil.getValue(107534), pro);
		}
		else
		{
			uiPanelDepth = PopupUtil.getNewDepth() + 150;
			setPrgress(LanUtil.getValue(107535), pro);
		}
		instance.go.transform.localScale = new Vector3(1 / a, 1 / a, 1 / a);
		if (txtContain != null)
		{
			txtContain.alpha = currentAlpla;
			txtContain.depth = uiPanelDepth;
			effectContain.depth = uiPanelDepth + 1;
			if (loadBar != null)
			{
				loadBar.setDepth(uiPanelDepth + 3);
			}
		}
		// Clears pending hides and fades from an earlier showing so they cannot close this one
		// early.
		canHide = false;
		isForBidden = false;
		CancelInvoke("canHideFunc");
		CancelInvoke("hide");
		CancelInvoke("downAlpla");
		// Types 0 and 2 have no automatic timeout and stay until dispose or hide is called.
		if (type != 0 && type != 2)
		{
			Invoke("hide", MAXDELAY_TIME);
		}
		Invoke("canHideFunc", MINDELAY_TIME);
		specialCheck();
	}
	/// <summary>
	/// 切进副本之前必须要清空的，不然会导致之后的很多战斗逻辑出问题
	/// </summary>
	private void specialCheck()
	{
		// Only acts in scenes 30102 and 50001, and only when the player object exists.
		if (PlayerData.getInstance().data != null
		    && ( PlayerData.getInstance().data.sceneId == 30102
		    || PlayerData.getInstance().data.sceneId == 50001))
		{
			if (GlobalVar.player != null)
			{ 
				GlobalVar.player.cancelAutoPath();
			}
		}
	}
	public void changeScene(int oldType, int newType)
	{   
		GameObject anchor;
		// Each branch moves the cover under the anchor of the next stage, at z -500, before
		// removing objects of the stage being left.
		if (oldType == 2)
		{
			anchor = GameObject.Find("AutoUpdate/Camera/Anchor");
			if (anchor != null && instance != null)
			{
				instance.go.layer = anchor.layer;
				instance.go.transform.parent = anchor.transform;
				instance.go.transform.localScale = Vector3.one;
				instance.go.transform.localPosition = new Vector3(0, 0, -500);
			}
			getInstance().show(0);
			GameObject s1 = GameObject.Find("codeUpdate");
			GameObject s2 = GameObject.Find("CodeUpdate");
			if (s1 != null) GameObject.Destroy(s1);
			if (s2 != null) GameObject.Destroy(s2);
		}
		if (oldType == 0)
		{          
			anchor = GameObject.Find("UI Root (2D)/Camera/Anchor");
			if (anchor != null && instance != null)
			{
				instance.go.layer = anchor.layer;
				instance.go.transform.parent = anchor.transform;
				instance.go.transform.localScale = Vector3.one;
				instance.go.transform.localPosition = new Vector3(0, 0, -500);
			}
			// Leaving type 0 starts the fade instead of showing the cover again.
			getInstance().dispose();
			GameObject s1 = GameObject.Find("autoUpdate");
			GameObject s2 = GameObject.Find("AutoUpdate");
			if (s1 != null) GameObject.Destroy(s1);
			if (s2 != null) GameObject.Destroy(s2);
		}
		if (oldType == 3)
		{
			anchor = GameObject.Find("UI Root (2D)/Camera/Anchor");
			if (anchor != null && instance != null)
			{
				instance.go.layer = anchor.layer;
				instance.go.transform.parent = anchor.transform;
				instance.go.transform.localScale = Vector3.one;
				instance.go.transform.localPosition = new Vector3(0, 0, -500);
			}
			getInstance().show(1, 0);
			if (login_bgPanel != null) GameObject.Destroy(login_bgPanel);
			if (login_cam != null) GameObject.Destroy(login_cam);
			if (login_model != null) GameObject.Destroy(login_model);
			if (login_Root != null) GameObject.Destroy(login_Root);
		}
	}

	static GameObject login_bgPanel;   //登录背景
	static GameObject login_cam;	   //登录摄像机
	static GameObject login_model;
	static GameObject login_Root;
	void canHideFunc()
	{
		CancelInvoke("canHideFunc");
		canHide = true;
		// Replays a dispose that arrived during the minimum delay.
		if (isForBidden) dispose();
	}

	public void dispose()
	{
		FrameTimerManager.getInstance("default").remove(onFrame);
		SetIsHideMainUI(false);
		if(runEffect != null) runEffect.SetActive(false);
		isForBidden = true; //以后就算要不要什么卵面板都 安心的消失了
		isBarVisible = false;
		// Timer removal, main UI restore and isForBidden always happen; the fade starts only after
		// the minimum delay and while shown.
		if (!canHide || !isShow) return;
		PlayerData pm = PlayerData.getInstance();
		if (pm.data != null && (pm.data.sceneId == 50001 || pm.data.sceneId == 30102))
		{
			AreaUtil.moveCam();
		}
		isShow = false;
		CancelInvoke("hide");
		CancelInvoke("downAlpla");
		// Repeats every 0.1 s until downAlpla destroys the object.
		InvokeRepeating("downAlpla", 0.1f, 0.1f);
	}
	void downAlpla()
	{
		currentAlpla -= 0.2f;
		if (currentAlpla <= 0)
		{
			// Clears the singleton before destroying, so the next getInstance builds a new cover.
			currentAlpla = 0;
            instance = null;
            GameObject.Destroy(gameObject);
            if (MyUISettings.atlasAutoUpdate != null)
            {
                // Frees the autoUpdate atlas texture and its bundle, since the cover is the last
                // user shown here.
                Resources.UnloadAsset(MyUISettings.atlasAutoUpdate.texture);
                MyUISettings.atlasAutoUpdate = null;
            }

            LoadManager.getInstance().RemoveResourceNow(UrlManager.ModelPath("autoUpdate", "uiatlas"));	   	        
			//检测新手
			checkNewBie();
		}
		txtContain.alpha = currentAlpla;
	}
	void checkNewBie()
	{
		NewBieUtil.CheckNewbieAfterFuben();
	}
	
	public static void hide()
	{
		if (instance != null) instance.dispose();
	}

	GameObject mainUI = null;
	Vector3 pos;
	void SetIsHideMainUI(bool isHide)
	{
		// Looks up the main UI once and caches its starting position for restoring later.
		if (mainUI == null)
		{
			mainUI = DataUtils.getMainUIGo;
			if (mainUI != null) pos = mainUI.transform.localPosition;
		}
		if (mainUI != null)
		{
			// Hides by moving the main UI to x = 1500 instead of deactivating it; passing false
			// restores the cached position.
			if (isHide) mainUI.transform.localPosition = new Vector3(1500, 0, 0);
			else mainUI.transform.localPosition = pos;
		}
	}
}

/// <summary>
/// A small modal panel: a centered label over a 50x50 dim square, with a 1500x1000 collider that
/// blocks input behind it.
/// </summary>
public class LoadingWindow : MonoBehaviour
{
    static LoadingWindow instance;
    UILabel tipsLabel;
    UISprite loadBg;
    BoxCollider panelCollider;
	public static bool isShow = false;
	public static Color bgColor = new Color(0,0,0,0.4f);
    // Use this for initialization
    void Start()
    {
		UIPanel txtContain = NGUITools.AddChild<UIPanel>(gameObject);
		txtContain.name = "txtContain";
		txtContain.transform.localPosition = new Vector3(0, 0, PopupUtil.lastGayZ());
		txtContain.transform.localScale = Vector3.one;
        tipsLabel = UICreate.createLabel(txtContain.gameObject, LanUtil.getValue(107536), 0, 0, 100, 30, 20);
        tipsLabel.pivot = UIWidget.Pivot.Center;
        tipsLabel.effectStyle = UILabel.Effect.Outline;
        tipsLabel.effectDistance = FontConfig.stroke_1;
        tipsLabel.effectColor = new Color(21f / 255, 21f / 255, 21f / 255);

        loadBg = UICreate.createUISprite(gameObject, "black_bg", 480, -320);
        loadBg.name = "loadBg";
        loadBg.depth = -1;
        loadBg.color = bgColor;
        loadBg.SetDimensions(50, 50);
        loadBg.transform.localPosition = new Vector3(0, 40, PopupUtil.lastGayZ());
        panelCollider = NGUITools.AddWidgetCollider(gameObject);
        panelCollider.center = new Vector3(0, 0, PopupUtil.lastGayZ());
        panelCollider.size = new Vector3(1500, 1000, 0);
    }
    public static LoadingWindow getInstance()
    {
        if (instance == null)
        {

            // Unlike LoadingScreen, this object is left active when created, so Start runs without
            // a call to showWindow.
            GameObject go = new GameObject();
			GameObject anchor = GameObject.Find("Anchor");
            instance = go.AddComponent<LoadingWindow>();
            go.layer = anchor.layer;
            go.name = "LoadingPanel";
            go.transform.parent = anchor.transform;
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localScale = new Vector3(1, 1, 1);
        }
        return instance;
    }

    public void showWindow()
    {
        gameObject.SetActive(true);
        isShow = true;
    }
    public void hide()
    {
    }

}
