/*
 * Shows a single modal message box with one or two buttons. Show destroys any previous dialog,
 * creates a new one and stores its text, labels and callbacks. Unity then runs Start, which loads
 * the autoUpdate atlas if it is not cached and builds the UI in initUI. Any click runs the
 * matching callback, resets style and destroys the dialog. The static style and type values are
 * read at build time, so they must be set before Show's dialog starts.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class TipDialog:MonoBehaviour
{
	public const int WIN_UPDATE_RESOURCE_BG = 1;//网络中断的tipdialog（通用）
	public const int WIN_UPDATE_RESOURCE = 2;//hurry页面的tipdialog
	private const int DIALOG_W = 420;
	private const int DIALOG_H = 280;
	private static TipDialog instance;
	private UISprite dialogBg;
	private UILabel tipLbl;
	private Button btn1;
	private Button btn2;
	private VoidCallback btnCallBack1;
	private VoidCallback btnCallBack2;
	private string dialogTip;
	private string btnLabel1;
	private string btnLabel2;
	//0为普通风格 1为自动补丁类型风格 
	public static int style = 0;
	private int btnNum = 0;
	public static int type;//默认普通的
	private UISprite btnClose;

	void Start()
	{
		// Start runs after Show has already filled in the text and callbacks, so initUI sees them.
		if (MyUISettings.atlasAutoUpdate == null)
			LoadManager.getInstance ().LoadModuleResource (UrlManager.ModelPath(PopType.autoUpdate.ToString(),"uiatlas"), initUI);
		else
			initUI (null);


	}

	/// <summary>
	/// param is null when the atlas was already cached; otherwise the loaded atlas is cached for
	/// later dialogs.
	/// </summary>
	private void initUI(AssemblyCSharp.LoadParam param){
		
		if (param != null)
			MyUISettings.atlasAutoUpdate = param.uiatlas;

		this.name = "TipDialog";
		
		UIPanel panel = this.gameObject.AddComponent<UIPanel>();
		panel.depth = 1500;
		panel.renderQueue = UIPanel.RenderQueue.StartAt;
		panel.startingRenderQueue = 3510;
		
		BoxCollider box = this.gameObject.AddComponent<BoxCollider>();
		// A screen-sized collider on the dialog catches clicks so that UI behind it is not hit.
		box.size = new Vector3(Screen.width,Screen.height,1);


		
		// If any required sprite is missing, the dialog skips display: it still runs the first
		// button's callback, logging any exception, and closes itself.
		if (MyUISettings.atlasAutoUpdate.GetSprite ("defaultBaseboard0") == null ||
		    MyUISettings.atlasAutoUpdate.GetSprite ("titleBg7") == null||
		    MyUISettings.atlasAutoUpdate.GetSprite ("defaultBaseboard10") == null ||
		    MyUISettings.atlasAutoUpdate.GetSprite ("defaultBaseboard6") == null) {
			OutLog.Log ("图集获取失败！");
			try{btnCallBack1 ();}catch(Exception e){OutLog.Log("调用确认回调="+e.ToString());}
			destory();
			return;
		}
		
		dialogBg = UICreate.createUISprite(this.gameObject,"defaultBaseboard0",0f,0f,null,MyUISettings.atlasAutoUpdate);
		dialogBg.SetDimensions (DIALOG_W, DIALOG_H);
		dialogBg.depth = 0;

		UISprite sprite3 = UICreate.createUISprite (this.gameObject, "titleBg7", 0f, 105f, null, MyUISettings.atlasAutoUpdate);
		sprite3.depth = 1;
		sprite3.SetDimensions(300,30);
		
		UISprite bg4 =UICreate.createUISprite (this.gameObject, "defaultBaseboard10", 0, 12,null,MyUISettings.atlasAutoUpdate);
		bg4.SetDimensions (368,148);
		
		UISprite bg3=UICreate.createUISprite (this.gameObject, "defaultBaseboard6", 0, 12,null,MyUISettings.atlasAutoUpdate);
		bg3.SetDimensions (356,136);
		
		UILabel titleLabel = UICreate.createNormalLabel (this.gameObject, Lang.getValue ("107479"), -45, 96, 100, 30);
		titleLabel.fontSize = 24;
		titleLabel.depth = 2;
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = (Vector3)(new Vector2(0, 105f));
		if (titleLabel.bitmapFont == null)
		{
			if(MyUISettings.HeitiFont != null)
			{
				titleLabel.ambigiousFont = MyUISettings.HeitiFont;
			}
			else
			{
				titleLabel.ambigiousFont = MyUISettings.assetFont;
			}
		}
		
		tipLbl = UICreate.createYellowLabel(this.gameObject, dialogTip, 0, 0, 100, 30, 20);
		tipLbl.pivot = UIWidget.Pivot.Center;
		tipLbl.SetDimensions (340, DIALOG_H);
		tipLbl.overflowMethod = UILabel.Overflow.ResizeHeight;
		tipLbl.fontSize = 22;
		tipLbl.spacingY = 5;
		tipLbl.transform.localPosition = new Vector3 (0, 30, 0);

		tipLbl.depth = 1;
		
		if (tipLbl.bitmapFont == null)
		{
			if(MyUISettings.HeitiFont != null)
			{
				tipLbl.ambigiousFont = MyUISettings.HeitiFont;
			}
			else
			{
				tipLbl.ambigiousFont = MyUISettings.assetFont;
			}
		}
		
		// With two buttons they sit at x = -70 and +70; a single button is centred at 0.
		int offset = btnNum == 2 ? -70 : 0;
		
		btn1 = UICreate.createButton(this.gameObject,btnLabel1, 0, 0, 125, 60, 24);
		btn1.name = "Button1";
		btn1.transform.localPosition = new Vector3(offset, -96, 0);

		btn1.setDepth (2);
		btn1.onClick = OnButtonClick;

		btn1.atlas = MyUISettings.atlasAutoUpdate;
		
		if(btnNum == 2)
		{
			btn2 = UICreate.createButton(this.gameObject,btnLabel2, 0, 0, 125, 60, 24);
			btn2.onClick = OnButtonClick;
			btn2.name = "Button2";
			btn2.setDepth (2);
			btn2.transform.localPosition = new Vector3(-offset, -96, 0);

			btn2.atlas = MyUISettings.atlasAutoUpdate;
		}

		// Style 1 moves the text up, adds a close sprite and repositions the buttons.
		if (style == 1) {
			
			tipLbl.transform.localPosition = new Vector3 (0, 80, 0);
			btnClose = UICreate.createUISprite (this.gameObject, "close_press", 210, 140, OnButtonClick, MyUISettings.atlasAutoUpdate);
			btnClose.name = "close";
			btnClose.depth = 2;

			btn1.setLocation(0,-10,-10);
			if (btn2 != null) {
				btn2.setLocation (0, -96,-10);
			}
		}

		// Button labels may not exist yet, so fonts are retried every 0.1 seconds. Cancelling
		// depends only on btn1's label being present.
		InvokeRepeating("setFont",0.1f,0.1f);
	}


	void setFont(){
		if(btn1 != null)
		{
			if(btn1.label != null)
			{
				if(btn1.label.bitmapFont == null)
				{
					if(MyUISettings.HeitiFont != null)
					{
						btn1.label.ambigiousFont = MyUISettings.HeitiFont;
					}
					else
					{
						btn1.label.ambigiousFont = MyUISettings.assetFont;
					}
				}

				CancelInvoke("setFont");
			}
		}

		if(btn2 != null)
		{
			if(btn2.label != null)
			{
				if(btn2.label.bitmapFont == null)
				{
					if(MyUISettings.HeitiFont != null)
					{
						btn2.label.ambigiousFont = MyUISettings.HeitiFont;
					}
					else
					{
						btn2.label.ambigiousFont = MyUISettings.assetFont;
					}
				}
			}
		}
	}
	/// <summary>
	/// Dispatches on the object's name. The "close" sprite matches no case, so it closes without
	/// any callback.
	/// </summary>
	private void OnButtonClick(GameObject go)
	{
		AudioUtil.playClickBtnSound();
		switch (go.name) {
		case "Button1":
			if(btnCallBack1 != null) btnCallBack1();
			break;
		case "Button2":
			if(btnCallBack2 != null) btnCallBack2();
			break;


		}
		// Resetting the static style here is what keeps style 1 from carrying over to the next
		// dialog; closing by other means leaves it set.
		style = 0;
		destory();
	}
	
	/// <summary>
	/// The default "Sure" and "Cancel" labels are replaced with localized text. Passing a second
	/// callback forces two buttons even when btnNum is 0.
	/// </summary>
	public static void Show(string tip,VoidCallback btnCallBack1, 
	                        VoidCallback btnCallBack2 = null, 
	                        string btnLbl1 = "Sure", string btnLbl2="Cancel" ,
	                        int btnNum = 0,
	                        int t = 0) 
	{
		if(btnLbl1 == "Sure") btnLbl1 = Lang.getValue("10008");
		if(btnLbl2 == "Cancel") btnLbl2 = Lang.getValue("10016");

		ActivityIndicatorPrefab.Hide();

		// Only one dialog exists at a time; opening a new one discards the old one without calling
		// its callbacks.
		destory ();

		instance = UICreate.create<TipDialog> (DataUtils.getAnchorUIGo, 0, 0, 0);
		instance.gameObject.transform.localPosition = new Vector3(0, 0, -500);
		instance.dialogTip  = tip;
		instance.btnLabel1  = btnLbl1;
		instance.btnLabel2  = btnLbl2;
		instance.btnCallBack1 = btnCallBack1;
		instance.btnCallBack2 = btnCallBack2;
		type = t;

		if(btnCallBack2 != null || btnNum == 2) instance.btnNum = 2;
	}
	
	public static bool IsOpen()
	{
		return instance != null;
	}
	
	/// <summary>
	/// Safe to call when no dialog is open, and it clears the instance so IsOpen returns false.
	/// </summary>
	public static void destory()
	{
		if (instance != null) {
			UnityEngine.Object.Destroy (instance.gameObject);
			instance = null;
		}
	}
	
}
