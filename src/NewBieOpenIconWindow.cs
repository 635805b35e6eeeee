/*
 * Shows a dimmed full-screen overlay with a newly unlocked guide icon. On any click it flies the
 * icon into its slot on the top-right panel or the experience panel, then tears itself down.
 * getInstance lazily creates the one window, and show() raises its depth, closes the NPC talk
 * popup and the skill window, and refreshes the icon if Start has already run. Start builds the
 * widgets, starts an asynchronous effects load and calls updateUI itself, so calling show() before
 * Start still ends with the right icon. Flags parsed from the icon name choose the flight target
 * and what hide() later tells that panel.
 */
using UnityEngine;
using AssemblyCSharp;

public class NewBieOpenIconWindow : MonoBehaviour {
	public float moveTime = 0.5f;
    private static NewBieOpenIconWindow instance;
	private UISprite transparentBg;
	private int uiPanelDepth = 0;
    private float expIconY = -246;
	private BoxCollider panelCollider;
	private bool isUp = false;
	private bool isOnlyTip = false;
	private bool isHasName = false;
	public static bool isShow = false;
	private UIPanel txtContain;
	private UIEventListener listener;
	private SimpleBg bg;
	private SimpleBg icon;
	private bool isInitFinish = false;
	private GameObject effects;
	private UILabel nameText;
	private UICamera uiCamera;
	private string iconName;
	// Use this for initialization
	void Start () {
        expIconY = MainPanel.bottomMiddle.transform.localPosition.y+64;
		txtContain = this.gameObject.AddComponent<UIPanel>();
		txtContain.depth = uiPanelDepth;
		txtContain.renderQueue = UIPanel.RenderQueue.StartAt;
		// Evaluates to 3490, so with RenderQueue.StartAt this panel's draw calls are queued from
		// 3490 upward.
		txtContain.startingRenderQueue = 5000 - 1500 - 10;
		transparentBg = UICreate.createUISprite(this.gameObject, "black_bg", 480, -320);
		transparentBg.name = "transparentBg";
		transparentBg.atlas = MyUISettings.atlas;
		transparentBg.type = UISprite.Type.Sliced;
		transparentBg.spriteName = "black_bg";
		transparentBg.pivot = UIWidget.Pivot.TopLeft;
		transparentBg.alpha = 0.5f;
		transparentBg.depth = 0;
		transparentBg.SetDimensions((int)MainWinUtil.fullScreenWidth, (int)MainWinUtil.fullScreenHeight);
		// With a top-left pivot, placing the corner at minus half width and plus half height
		// centres the backdrop on the window origin; a 1136x640 screen puts the corner at (-568,
		// 320).
		transparentBg.transform.localPosition = new Vector3(-MainWinUtil.fullScreenWidth/2, MainWinUtil.fullScreenHeight/2 );
		transparentBg.gameObject.SetActive(true);
		listener = UIEventListener.Get(this.gameObject);
		listener.onClick = OnAllClick;
		// The full-screen collider is what lets a click anywhere reach OnAllClick.
		panelCollider = NGUITools.AddWidgetCollider(this.gameObject);
		panelCollider.center =  new Vector3(0,0,0);
		panelCollider.size = new Vector3(MainWinUtil.fullScreenWidth, MainWinUtil.fullScreenHeight,0);
		panelCollider.enabled = true;
		bg = UICreate.createSimpleBg(this.gameObject, UrlManager.GetImagesPath("newbie/newBieBgIcon.png"), 3, -13);
		bg.depth = 1;
		icon = UICreate.createSimpleBg(this.gameObject, "", -2, -2);
		icon.name = "icon";
		icon.depth = 2;
		nameText = UICreate.createLabel(icon.gameObject, "", 0, 0, 100, 30, 20);
		nameText.name = "nameText";
		nameText.applyGradient = true;
		nameText.gradientTop = new Color(1f, 0.9f, 0.7f);
		nameText.gradientBottom = new Color(1f, 0.7f, 0f);
		nameText.effectStyle = UILabel.Effect.Outline;
		nameText.effectDistance = new Vector2(1f, 1f);
		nameText.pivot = UIWidget.Pivot.Center;
		nameText.alignment = NGUIText.Alignment.Center;
		nameText.fontSize = 25;
		nameText.depth = 3;
		nameText.transform.localPosition = new Vector3(0,-30,0);
		// The effects arrive later in loadEffectsCompleted, which may run after the window has
		// already closed.
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("systemguiding", "effects"), loadEffectsCompleted, null, null, null, 2);

		float scaleAble = MainWinUtil.calWinScale(1136,640,true,MainWinUtil.fullScreenWidth,MainWinUtil.fullScreenHeight);
		// Set before updateUI so that later show() calls know the widgets exist and may refresh
		// them.
		isInitFinish = true;

		updateUI();
	}

	/// <summary>
	/// Instantiates the prefab first, then destroys it again if the window is no longer shown or
	/// active. The loaded resource is released on both paths.
	/// </summary>
	private void loadEffectsCompleted(LoadParam param){
		effects = Instantiate(param.assetbundle.Load("systemguiding", typeof(GameObject))) as GameObject;
		if (!isShow || this.gameObject == null || !this.gameObject.activeSelf){
			GameObject.Destroy(effects);
			LoadManager.getInstance().removeResource(param.url);
			return;
		}
		effects.transform.parent = this.gameObject.transform;
		effects.name = "effects";
		effects.transform.localScale = Vector3.one;
		effects.transform.localPosition = new Vector3(0, 0, -200);
		LoadManager.getInstance().removeResource(param.url);
	}

	public void show()
	{
		GameObject mainCamera = DataUtils.getUIRootCamera;
		if (mainCamera!=null){
			uiCamera=mainCamera.GetComponent<UICamera>();
		}
        if (NpcTalkPopup.instance!=null) AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", -1, ModuleParam.ACTION_CLOSE));
		AppFacade.getInstance().SendNotification ("hideTaskTishi", false);
		gameObject.SetActive (true);
		isShow = true;
		float uiSize;
		if (Screen.width/(float)Screen.height >= 1.5f) 
		{
			uiSize = Screen.height/640f;
		}
		else 
		{
			uiSize = Screen.width/960f;
		}
		// Placed 10 above the next popup depth. If Start has not run yet, txtContain is null and
		// Start applies this stored value instead.
		uiPanelDepth = PopupUtil.getNewDepth() + 10;
		if (txtContain != null) 
		{
			txtContain.depth = uiPanelDepth;
		}
		if (isInitFinish) {
			updateUI();
		}
        if (NewBieSkill.isShowWin)
        {
            NewBieSkill.getInstance().destroy();
        }
	}

	private void updateUI()
	{
		iconName = NewBieUtil.GetIconName(NewBieUtil.curGuideFun);
		// The part after the first underscore holds three flag digits: "bag_101" gives pos 3, isUp
		// true, isOnlyTip false, isHasName true and iconName "bag". A missing digit leaves that
		// flag at its previous value.
		int pos = iconName.IndexOf("_");
		if (pos > 0) {
			if (pos+1 < iconName.Length) isUp = iconName[pos+1] == '1';
			if (pos+2 < iconName.Length) isOnlyTip = iconName[pos+2] == '1';
			if (pos+3 < iconName.Length) isHasName = iconName[pos+3] == '1';
			iconName = iconName.Substring(0, pos);
		}
		// Guide ids starting with '2' use an image named after the whole id rather than the
		// trimmed icon name.
		if (NewBieUtil.curGuideFun[0] == '2'){
			icon.Url = UrlManager.GetImagesPath("newbie/"+NewBieUtil.curGuideFun+".png");
		}else{
			icon.Url = UrlManager.GetImagesPath("newbie/"+iconName+".png");
		}
		this.transparentBg.gameObject.SetActive (true);
		bg.gameObject.SetActive (true);
		this.icon.gameObject.SetActive (true);
	}

	private void OnAllClick(GameObject go)
	{
		transparentBg.gameObject.SetActive(false);
		bg.gameObject.SetActive(false);
		nameText.gameObject.SetActive(false);
		MainWinUtil.flashShowTime = 0.1f;
		// Disabling the UI camera blocks further input while the icon is in flight; hide() turns
		// it back on.
		if (uiCamera!=null) uiCamera.enabled=false;
		if (isUp) {
			// Reparenting under the target icon lets the tween to local zero land exactly on that
			// icon.
			base.transform.parent = GlobalVar.mainPanel.topRightP.GetNewBieIcon (iconName).transform;
		} else {
			base.transform.parent = ExpPanel.getInstance().GetIcon(iconName).transform;
			AppFacade.getInstance().SendNotification("showExpPanel", 10);
			AppFacade.getInstance().SendNotification ("hideOrShowBottom", false);
		}
		// iTween calls "hide" by name on this object when the move ends, so renaming hide would
		// leave the window on screen.
		iTween.MoveTo(base.gameObject, iTween.Hash("position", Vector3.zero, "time", moveTime, "islocal", true, "oncomplete", "hide"));

	}

	/// <summary>
	/// Unloads and destroys the icon and frame, then clears instance so the next getInstance builds
	/// a fresh window. Destroy is deferred to the end of the frame, so isUp and isOnlyTip can still
	/// be read afterwards to notify the target panel.
	/// </summary>
	public void hide()
	{
		if (uiCamera!=null) uiCamera.enabled=true;
		MainWinUtil.flashShowTime = 0.5f;
		isShow = false;
		if (this.icon != null){
			iTween.Stop(icon.gameObject);
			icon.Unload ();
			Destroy(icon.gameObject);
			icon = null;
		}
		isShow = false;
		if (bg != null) {
			bg.Unload ();
			Destroy (bg.gameObject);
			bg = null;
		}
		this.gameObject.SetActive(false);
		instance = null;
		Destroy (gameObject);
		if (isUp) TopRightPanel.instance.ShowNewbie (isOnlyTip);
		else ExpPanel.getInstance().ShowNewbie(isOnlyTip);
	}

	public static NewBieOpenIconWindow getInstance()
	{
		if (instance == null) {
			 instance = UICreate.create<NewBieOpenIconWindow>(DataUtils.getAnchorUIGo, 0, 60, 0);
			instance.gameObject.name="NewBieOpenIconWindow";
		}
		return instance;
	}

	
}
