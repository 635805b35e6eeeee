/*
 * Tutorial overlay: it dims the screen, cuts a highlighted hole with a masked sphere or cube, and
 * points at it with a finger effect or a text arrow. getInstance builds one window under the UI
 * anchor. show applies a NewBieVo at once or after a delay, and Start builds the widgets on first
 * activation. A full-screen collider swallows taps. A tap on the highlight disables the colliders,
 * replays the tap on the target, hides the overlay and calls the step's overCall.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class NewBieWindow : MonoBehaviour
{
	private const float SHAPE_CIRLE = 0f;
	private const float SHAPE_RECT = 1f;
	private static NewBieWindow instance;
	private UISprite transparentBg;
	private BoxCollider panelCollider;
	private BoxCollider recColider;
	/// <summary>
	/// Set by show even while a delayed show is still pending; cleared by hide and destory.
	/// </summary>
	public static bool isShow;
	private UIPanel txtContain;
	private GameObject go;
	private UIEventListener listener;
	private GameObject fingerEffects;
	private GameObject cubParent;
	private ArrowGuide arrowGuide;
	private UISprite cubBg;
	private GameObject cub;
	private NewBieVo data;
	private bool isInitFinish;
	private GameObject targetGo;
	private NewBieVo nextVO;
	private int uiPanelDepth = 0;
	/// <summary>
	/// Stays true until a step is actually displayed; destory does nothing while it is true.
	/// </summary>
	public static bool isDestory = true;
	/// <summary>
	/// Shared z for the highlight and its target position; hide resets it to -1.
	/// </summary>
	public static int z = -1;
	
	void Start()
	{
		txtContain = this.gameObject.AddComponent<UIPanel>();
		txtContain.transform.localPosition = new Vector3(0, 0, 0);
		txtContain.transform.localScale = Vector3.one;
		txtContain.depth = uiPanelDepth;
		txtContain.renderQueue = UIPanel.RenderQueue.StartAt;
		// The finger effect's materials are later set to queue 3500, above where this panel
		// starts.
		txtContain.startingRenderQueue = 3490;
		txtContain.transform.localPosition = new Vector3(0, 0, 0);
		
		transparentBg = UICreate.createUISprite(this.gameObject, "black_bg", 480, -320, null);
		transparentBg.name = "transparentBg";
		transparentBg.atlas = MyUISettings.atlas;
		transparentBg.type = UISprite.Type.Sliced;
		transparentBg.spriteName = "black_bg";
		transparentBg.pivot = UIWidget.Pivot.TopLeft;
		transparentBg.alpha = 0.6f;
		transparentBg.depth = 0;
		// Sized 200 units larger than the screen and placed at its top-left corner; with a
		// full-screen width of 1136 it is 1336 wide and starts at x -568.
		transparentBg.SetDimensions((int)MainWinUtil.fullScreenWidth + 200, (int)MainWinUtil.fullScreenHeight + 200);
		transparentBg.transform.localPosition = new Vector3(-(MainWinUtil.fullScreenWidth / 2f), MainWinUtil.fullScreenHeight / 2f, 0);
		transparentBg.gameObject.SetActive(true);
		
		cubParent = UICreate.createGameObject(this.gameObject, 0, 0, z);
		cubParent.name = "cubParent";
		
		cubBg = UICreate.createUISprite(cubParent, "black_bg", 0, 0, null);
		cubBg.name = "cubBg";
		cubBg.atlas = MyUISettings.atlas;
		cubBg.type = UISprite.Type.Sliced;
		cubBg.spriteName = "black_bg";
		cubBg.pivot = UIWidget.Pivot.TopLeft;
		cubBg.color = new Color(0.1f, 0.1f, 0.1f, 0.03f);
		cubBg.depth = uiPanelDepth + 1;
		
		listener = UIEventListener.Get(cubParent);
		listener.onClick = OnAllClick;
		
		// This full-screen collider has no click handler, so taps outside the highlight stop here;
		// cubParent's collider, sized to the highlight, carries OnAllClick.
		panelCollider = NGUITools.AddWidgetCollider(this.gameObject);
		panelCollider.center = new Vector3(0, 0, 0);
		panelCollider.size = new Vector3(MainWinUtil.fullScreenWidth, MainWinUtil.fullScreenHeight, 0);
		panelCollider.enabled = true;
		
		recColider = cubParent.AddComponent<BoxCollider>();
		
		MainWinUtil.calWinScale(1136, 640, true, MainWinUtil.fullScreenWidth, MainWinUtil.fullScreenHeight);
		
		arrowGuide = UICreate.create<ArrowGuide>(this.gameObject);
		arrowGuide.gameObject.SetActive(false);
		
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xinshou_zhiyin", "effects"), loadEffectsCompleted, null);
		
		// Start reads data through updateUI, so show must have set it first; a delayed show keeps
		// the object inactive, which defers Start until showDelay supplies the step.
		isInitFinish = true;
		updateUI();
	}
	
	private void loadEffectsCompleted(LoadParam param)
	{
		// The load is asynchronous, and a destroyed window compares equal to null, so a late
		// callback is ignored.
		if(this == null) return;
		if(fingerEffects == null)
		{
			fingerEffects = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_xinshou_zhiyin", typeof(GameObject))) as GameObject;
		}
		fingerEffects.transform.parent = this.gameObject.transform;
		fingerEffects.name = "fingerEffects";
		fingerEffects.transform.localScale = new Vector3(1, 1, 1);
		int count = fingerEffects.transform.childCount;
		for(int i = 0; i < count; i++)
		{
			fingerEffects.transform.GetChild(i).renderer.material.renderQueue = 3500;
		}
		updateFingerPo();
		LoadManager.getInstance().removeResource(param.url);
	}
	
	private void updateFingerPo()
	{
		if(fingerEffects != null && data != null)
		{
			arrowGuide.gameObject.SetActive(false);
			fingerEffects.SetActive(true);
			// A zero finger coordinate means the highlight centre: with cubParent at (120, -40),
			// fingerX 0 and fingerY 50 put the effect at (120, 50, -100).
			fingerEffects.transform.localPosition = new Vector3(data.fingerX == 0 ? (int)cubParent.transform.localPosition.x : data.fingerX, data.fingerY == 0 ? (int)cubParent.transform.localPosition.y : data.fingerY, -100f);
		}
		if(fingerEffects != null && data != null && data.desc != null)
		{
			fingerEffects.SetActive(false);
			arrowGuide.gameObject.SetActive(true);
			arrowGuide.transform.localPosition = fingerEffects.transform.localPosition;
			// With a description, the arrow replaces the finger at the same spot: if topLeft is at
			// x -568 the threshold is -138, so a highlight at x -200 uses showLeft.
			if(cubParent.transform.localPosition.x < MainPanel.topLeft.transform.localPosition.x + 430f)
			{
				arrowGuide.showLeft(data.desc);
			}else
			{
				arrowGuide.showRight(data.desc);
			}
		}
	}
	
	private void OnAllClick(GameObject clickGo)
	{
		// The overlay's colliders are disabled first so the forwarded tap is not caught again by
		// the overlay; overCall runs last, after hide, so it can show the next step.
		panelCollider.enabled = false;
		recColider.enabled = false;
		if(cub != null) cub.collider.enabled = false;
		clickHandler();
		hide();
		if(data.overCall != null) data.overCall();
	}
	
	public static NewBieWindow getInstance()
	{
		if(instance == null)
		{
			GameObject windowGo = new GameObject();
			instance = windowGo.AddComponent<NewBieWindow>();
			windowGo.name = "NewBieWindow";
			windowGo.transform.localPosition = new Vector3(0, 0, 0);
			windowGo.transform.localScale = new Vector3(1, 1, 1);
			instance.go = windowGo;
			instance.go.transform.localScale = Vector3.one;
			GameObject anchor = DataUtils.getAnchorUIGo;
			instance.go.layer = anchor.layer;
			instance.go.transform.parent = anchor.transform;
		}
		return instance;
	}
	
	private void showDelay()
	{
		if(NewBieNothingWindow.isShow) NewBieNothingWindow.getInstance().hide();
		// Reapplies the stored step with no delay, after hiding any NewBieNothingWindow.
		show(nextVO, 0, targetGo);
	}
	
	public void show(NewBieVo vo, float delayTime = 0f, GameObject targetG = null)
	{
		nextVO = vo;
		isShow = true;
		targetGo = targetG;
		if(delayTime > 0)
		{
			this.gameObject.SetActive(false);
			// Cancelling first means only the latest delayed show fires.
			CancelInvoke("showDelay");
			Invoke("showDelay", delayTime);
		}else
		{
			data = vo;
			nextVO = null;
			isDestory = false;
			AppFacade.getInstance().SendNotification("hideTaskTishi", false);
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", -1, ModuleParam.ACTION_CLOSE));
			this.gameObject.SetActive(true);
			// Depth is 30 above the next popup depth, with cubBg one higher; the panel exists only
			// after Start, which applies uiPanelDepth itself.
			uiPanelDepth = PopupUtil.getNewDepth() + 30;
			if(txtContain != null)
			{
				txtContain.depth = uiPanelDepth;
				cubBg.depth = uiPanelDepth + 1;
			}
			if(isInitFinish)
			{
				updateUI();
			}
			NewBieUtil.closeOtherWin();
		}
	}
	
	private void updateTargetPos()
	{
		Vector3 pos = new Vector3(data.x, data.y, z);
		if(targetGo != null)
		{
			// The target's world position is converted into this window's space and added to
			// data.x/y, which stay the offset, so the same vo can be shown again.
			pos += this.transform.InverseTransformPoint(targetGo.transform.position);
			// Example: data.x 10, data.y 5 and a target at local (200, 100) give (210, 105, z).
			pos.z = z;
		}
		cubParent.transform.localPosition = pos;
	}
	
	private void updateUI()
	{
		updateTargetPos();
		cubBg.SetDimensions(data.w, data.h);
		// cubBg has a top-left pivot, so shifting by half its size centres it: w 100 and h 60 give
		// (-50, 30).
		cubBg.transform.localPosition = new Vector3(-data.w / 2f, data.h / 2f, 0);
		if(cub != null)
		{
			UnityEngine.Object.Destroy(cub);
		}
		if(data.shapeType == SHAPE_CIRLE)
		{
			cub = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		}else if(data.shapeType == SHAPE_RECT)
		{
			cub = GameObject.CreatePrimitive(PrimitiveType.Cube);
		}
		cub.gameObject.transform.parent = cubParent.transform;
		cub.gameObject.transform.localPosition = Vector3.zero;
		// The unit primitive is scaled to w by h, so a circle step with unequal sides becomes an
		// ellipse.
		cub.gameObject.transform.localScale = new Vector3(data.w, data.h, 1);
		cub.renderer.material = Resources.Load("shader/NewBieMaterial") as Material;
		cub.renderer.material.shader = Shader.Find("ty/NewBieMask");
		
		recColider.center = new Vector3(0, 0, 0);
		recColider.size = new Vector3(data.w, data.h, 0);
		// Both colliders are re-enabled here because OnAllClick and hide turn them off.
		recColider.enabled = true;
		panelCollider.enabled = true;
		updateFingerPo();
	}
	
	public void hide()
	{
		z = -1;
		panelCollider.enabled = false;
		recColider.enabled = false;
		this.gameObject.SetActive(false);
		isShow = false;
		if(cub != null)
		{
			UnityEngine.Object.Destroy(cub);
			cub = null;
		}
	}
	
	public static void destory()
	{
		if(isDestory) return;
		isDestory = true;
		isShow = false;
		if(instance != null)
		{
			if(instance.go != null)
			{
				// instance.go is the window's own game object, set in getInstance; clearing
				// instance lets the next getInstance build a fresh window.
				UnityEngine.Object.Destroy(instance.go);
			}
			if(instance.gameObject != null)
			{
				UnityEngine.Object.Destroy(instance.gameObject);
			}
			instance = null;
		}
	}
	
	public void clickHandler()
	{
		// The map click collider is switched off while the tap is forwarded, and resetMapClick
		// switches it back on from the default frame timer.
		if(GlobalVar.mapClickCollider != null) GlobalVar.mapClickCollider.enabled = false;
		FrameTimerManager.getInstance("default").add(5, 1, resetMapClick, null, -1);
		if(targetGo != null)
		{
			SendMessageTo(targetGo);
		}else
		{
			// Without a target, a ray from the UI camera at the pointer finds the object under the
			// tap; OnAllClick has already disabled the overlay's colliders, so the ray passes
			// through them.
			RaycastHit hit;
			Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 500f) && hit.collider != null)
			{
				SendMessageTo(hit.collider.gameObject);
			}
		}
	}
	
	private void SendMessageTo(GameObject target)
	{
		if(target.collider != null)
		{
			UIEventListener eventListener = target.GetComponent<UIEventListener>();
			// Listener delegates come first: a press down and up, then a click. Objects without
			// them receive OnClick and OnPress(true) messages instead, which need no receiver.
			if(eventListener != null && (eventListener.onPress != null || eventListener.onClick != null))
			{
				if(eventListener.onPress != null)
				{
					eventListener.onPress(target, true);
					eventListener.onPress(target, false);
				}
				if(eventListener.onClick != null) eventListener.onClick(target);
			}else
			{
				target.SendMessage("OnClick", target, SendMessageOptions.DontRequireReceiver);
				target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	private void resetMapClick()
	{
		if(GlobalVar.mapClickCollider != null) GlobalVar.mapClickCollider.enabled = true;
	}
}
