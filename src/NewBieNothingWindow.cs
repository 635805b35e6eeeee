/*
 * Covers the screen with a nearly transparent dark sprite and a screen-sized collider, on its own
 * UIPanel that renders from queue 4000. getInstance lazily creates it under the anchor UI root.
 * show activates it and raises its depth 15 above the next popup depth. hide destroys the collider
 * and the object and clears the static field, so the next getInstance builds a fresh one. The
 * static isShow flag tracks whether it is up.
 */
using UnityEngine;

public class NewBieNothingWindow : MonoBehaviour {
	static NewBieNothingWindow instance;
	BoxCollider panelCollider;
	/// <summary>
	/// An alpha of 0.1 keeps the cover almost invisible while it still catches touches.
	/// </summary>
	public static Color bgColor=new Color(2f/255f, 2f/255f, 2f/255f, 0.1f);
    public static bool isShow=false;
	int uiPanelDepth =  0;
	UIPanel txtContain;
	GameObject go;
	UIEventListener listener;
	bool isInitFinish=false;
	UISprite transparentBg;
	private void Start()
	{
		txtContain = gameObject.AddComponent<UIPanel>();
		txtContain.transform.localPosition = new Vector3(0, 0, 0);
		txtContain.transform.localScale = Vector3.one;
		// show may run before Start, so the depth it stored in uiPanelDepth is applied here.
		txtContain.depth = uiPanelDepth;
		txtContain.renderQueue = UIPanel.RenderQueue.StartAt;
		txtContain.startingRenderQueue = 4000;
		txtContain.transform.localPosition = new Vector3(0, 0, 0);

		transparentBg=UICreate.createUISprite(gameObject,"black_bg",480,-320);
		transparentBg.name = "transparentBg";
		transparentBg.atlas = MyUISettings.atlas;
		transparentBg.type = UIBasicSprite.Type.Sliced;
		transparentBg.spriteName = "black_bg";
		transparentBg.pivot = UIWidget.Pivot.TopLeft;
		transparentBg.color = bgColor;
		transparentBg.depth = 0;
		transparentBg.SetDimensions(Screen.width, Screen.height);
		// With a TopLeft pivot at (-width/2, height/2), a 960x640 screen is covered from x -480 to
		// 480 and y 320 to -320.
		transparentBg.transform.localPosition = new Vector3(-Screen.width / 2,  Screen.height / 2, 0);
		transparentBg.gameObject.SetActive(true);

		panelCollider = NGUITools.AddWidgetCollider (gameObject);//物体增加响应事件
		panelCollider.center = new Vector3(0,0,0);
		panelCollider.size=new Vector3(Screen.width,Screen.height,0);
		panelCollider.enabled = true;
		isInitFinish=true;
		updateUI();
	}

	public static NewBieNothingWindow getInstance()
	{
		if(instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<NewBieNothingWindow>();
			go.name = "NewBieNothingWindow";
			go.transform.localPosition = new Vector3(0, 0, 0);
			go.transform.localScale = new Vector3(1, 1, 1);
			instance.go=go;
			instance.go.transform.localScale = Vector3.one;
			GameObject anchor = DataUtils.getAnchorUIGo;
			instance.go.layer = anchor.layer;
			instance.go.transform.parent = anchor.transform;
			
		}
		return instance;
	}

	public void show()
	{
		gameObject.SetActive (true);
		isShow = true;
		// updateUI runs only after Start, because before that panelCollider does not exist yet.
		uiPanelDepth = PopupUtil.getNewDepth () + 15;
		if(txtContain != null)
		{
			txtContain.depth = uiPanelDepth;
		}
		if(isInitFinish)
		{
			updateUI();
		}
	}

	void updateUI()
	{
		panelCollider.enabled = true;
	}
	

	public void hide()
	{
		if(panelCollider != null)
		{
			panelCollider.enabled = false;
			Destroy(panelCollider);

		}
		isShow = false;
		Destroy(gameObject);
		// Clearing the static field lets getInstance build a new object next time.
		instance = null;
	}
}
