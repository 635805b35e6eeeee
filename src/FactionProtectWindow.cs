/*
 * Window for the faction protect activity. OnStart registers FactionProtectMediaor with the app
 * facade and runs initUI. initUI builds the background, a scrolling description, three difficulty
 * buttons and the open and enter buttons, with both of those disabled. It then selects normal
 * difficulty and sends "sFactionProtectWinInfo". rInfo takes a state/mode table, sets the state
 * text and which button is enabled, and moves the difficulty selection to match. Open sends the
 * chosen mode; enter sends the enter notification and two menuOpen requests. destroy disposes the
 * difficulty buttons and removes the faction atlas and the mediator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FactionProtectWindow : Window
{
	private AssemblyCSharp.AppFacade appFacade;
    private SimpleBg mapImage = null;
	private UILabel descLabel;
	private AssemblyCSharp.CustomInlayButton normalBtn;// 普通
	/// <summary>
	/// Holds 1, 2 or 3 for normal, hard or hell, as set by onChooseClick; onBtnClick turns it into
	/// the mode 0 to 2 sent with "sOpenFactionProtect".
	/// </summary>
	private int diffLevel = 1;
	private AssemblyCSharp.CustomInlayButton diffBtn;// 难
	private AssemblyCSharp.CustomInlayButton hellBtn;// 地狱
	
	private Button openBtn;
	private Button enterBtn;
	
	private UILabel stateLabel;
	
	private ScrollContainer scontainer;
	
	private UISprite itemImage1;
	private UISprite itemImage2;
	private UISprite itemImage3;
	private UISprite itemImage4;
	private UISprite bg1;
	private UISprite bg2;
	private Button tipsIcon;
	
	protected override void OnStart(){
		updateReaderQ(3400);
		gameObject.name = "factionProtect"; 
		this.setSize(978,510);
		
		appFacade = AssemblyCSharp.AppFacade.getInstance();
		AssemblyCSharp.AppFacade.getInstance().RegisterMediator(new AssemblyCSharp.FactionProtectMediaor(this));
		
		// StartCoroutine runs initUI up to its only yield at the end, so the whole UI exists by
		// the time OnStart returns.
		StartCoroutine(initUI());
	}
	
	private System.Collections.IEnumerator initUI(){
		mapImage = UICreate.createSimpleBg(content, UrlManager.GetImagesPath("faction/factionProtectBg.png"),268,-184,450,270);
		
		mapImage.depth = 1;
		
		scontainer = UICreate.createScrollContainer(content);
        scontainer.dragable = true;
        scontainer.setLocation(540,-70,0);
        scontainer.setSize(387, 250);
        // addDetail is handed to the container as its completion callback, so the description
        // label is parented under scontainer.content once that content exists.
        scontainer.onComplete = addDetail;
        scontainer.setDepth(getParentDepth()+1);
		
		itemImage1 = UICreate.createUISprite(content, "defaultBaseboard11", 734, -280);
		itemImage1.name = "itemImage1";
		itemImage1.SetDimensions(446, 460);
		itemImage1.depth = 1;
		
		itemImage2 = UICreate.createUISprite(content, "defaultBaseboard6", 734, -194); 
		itemImage2.name = "itemImage2";
		itemImage2.SetDimensions(428, 268);
		itemImage2.depth = 2;
		
		itemImage3 = UICreate.createUISprite(content, "defaultBaseboard10", 502, -280);
		itemImage3.name = "itemImage3";
		itemImage3.SetDimensions(930, 476);
		itemImage3.depth = 0;
		
		itemImage4 = UICreate.createUISprite(content, "defaultBaseboard3", 734, -418);
		itemImage4.name = "itemImage4";
		itemImage4.SetDimensions(428, 164);
		itemImage4.depth = 2;
		
		bg2 = UICreate.createUISprite(gameObject, "titleBg1", 263, -403);
		bg2.depth = 1;
		bg2.type = UISprite.Type.Sliced;
		bg2.SetDimensions(225, 35);
		
		tipsIcon = UICreate.createButton(content, "盟会守卫输出排行", 263, -420, 250, 50);
		tipsIcon.onClick = onClickIntroduceHandler;
		tipsIcon.setDepth(1);
		
		stateLabel = UICreate.createLabel(content, "", 0, 0,100, 30);
		stateLabel.depth = 1;
		stateLabel.name = "stateLabel";
		stateLabel.text = "";
		stateLabel.alignment = NGUIText.Alignment.Center;
		stateLabel.pivot = UIWidget.Pivot.Center;
		stateLabel.transform.localPosition = new Vector3(263, -355, 0);
		stateLabel.depth = 3;
		stateLabel.fontSize = 24;
		
		normalBtn = UICreate.createCustomInlayButton(content, "normalBtn", "btnnormal", "btnnormalselect", "", 602, -394, onChooseClick, "faction",true);
		
		normalBtn.initState = "click";
		
		normalBtn.setDepth(3);
		normalBtn.setSize(120,100);
		
		diffBtn = UICreate.createCustomInlayButton(content, "diffBtn", "btnhard", "btnhardselect", "", 734, -394, onChooseClick, "faction",true);
		
		diffBtn.setDepth(3);
		diffBtn.setSize(120,100);
		
		hellBtn = UICreate.createCustomInlayButton(content, "hellBtn", "btnveryhard", "btnveryhardselect", "", 866, -394, onChooseClick, "faction",true);
		
		hellBtn.setDepth(3);
		hellBtn.setSize(120,100);
        
		if (openBtn == null) {
			openBtn = UICreate.createButton(
				content,
				"button",
				0,
				0,
				125,
				60
			);
			openBtn.setText(LanUtil.getValue("104812"));
			openBtn.name = "openBtn";
			openBtn.setSize(110, 50);
			openBtn.setLocation(602, -468, -10);
			openBtn.onClick = onBtnClick;
			openBtn.setDepth(3);
			openBtn.effectStyle(UILabel.Effect.None, new Color(0.3764706f, 0.1411765f, 0, 1));
			// Both action buttons stay disabled until rInfo applies the activity state.
			openBtn.enable = false;
		}
		
		if (enterBtn == null) {
			enterBtn = UICreate.createButton(
				content,
				"button",
				0,
				0,
				125,
				60
			);
			enterBtn.setText(LanUtil.getValue("104813"));
			enterBtn.name = "enterBtn";
			enterBtn.setSize(110, 50);
			enterBtn.setLocation(866, -468, -10);
			enterBtn.onClick = onBtnClick;
			enterBtn.setDepth(3);
			enterBtn.effectStyle(UILabel.Effect.None, new Color(0.3764706f, 0.1411765f, 0, 1));
			enterBtn.enable = false;
		}
		
		// Sets diffLevel to 1 and highlights normal as the default, which rInfo may later replace
		// with the mode it is given.
		onChooseClick(normalBtn.gameObject);//设置默认普通
		// Asks for the current activity info; rInfo is the method here that applies a state and
		// mode table.
		AssemblyCSharp.AppFacade.getInstance().SendNotification ("sFactionProtectWinInfo");
		yield return 0;
	}
	
	private void addDetail(GameObject gameobject){
		descLabel = UICreate.createLabel(scontainer.content.gameObject, "", 0, 0,100, 30);
        descLabel.depth = 1;
        descLabel.name = "descLabel";
        // The description text comes from the faction config; with ResizeHeight the label grows
        // with the text so the 250-high container can scroll it.
        descLabel.text = AssemblyCSharp.FactionUtil.config["factionProtectTips"].ToString();
        descLabel.pivot = UIWidget.Pivot.TopLeft;
        descLabel.lineWidth = 387;
        descLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        descLabel.transform.localPosition = new Vector3(0, 0, 0);
        descLabel.SetDimensions(387, 306);
        descLabel.spacingY = 8;
	}
	
	// 点击按钮的时候
	private void onChooseClick(GameObject go){ 
		// Exactly one of the three buttons shows its clicked state. A GameObject that matches none
		// of them leaves both the highlight and diffLevel unchanged.
		if (go == normalBtn.gameObject) {
			normalBtn.showClickState();
			diffBtn.showNormalState();
			hellBtn.showNormalState();
			diffLevel = 1;
			
		}else if (go == diffBtn.gameObject) {
			normalBtn.showNormalState();
			diffBtn.showClickState();
			hellBtn.showNormalState();
			diffLevel = 2;
		}else if (go == hellBtn.gameObject) {
			normalBtn.showNormalState();
			diffBtn.showNormalState();
			hellBtn.showClickState();
			diffLevel = 3;
		}
				
	}
	
	// 点击按钮的时候
	private void onBtnClick(GameObject go){
		if (go == openBtn.gameObject) {
			// diffLevel 1 maps to mode 0 and 2 maps to 1; any other value, such as 3, maps to mode
			// 2.
			int mode = 0;
			if (diffLevel == 1) {			
				mode = 0;
			}else if (diffLevel == 2) {
				mode = 1;
			}else {
				mode = 2;
			}
			
			AssemblyCSharp.AppFacade.getInstance().SendNotification("sOpenFactionProtect",mode);
			
			// After the open request is sent, the three difficulty buttons' components are
			// disabled so the choice stays fixed in this window.
			normalBtn.enabled = false;
			diffBtn.enabled = false;
			hellBtn.enabled = false;
		}else {
			// Only openBtn and enterBtn use this handler, so this branch handles enter. It sends
			// the enter request followed by two menuOpen notifications, for "faction" and then
			// "factionProtect".
			AssemblyCSharp.AppFacade.getInstance().SendNotification("sEnterFactionProtect");
			AssemblyCSharp.AppFacade.getInstance().SendNotification ("menuOpen", new AssemblyCSharp.ModuleParam ("faction", -1, 2));
			AssemblyCSharp.AppFacade.getInstance().SendNotification ("menuOpen", new AssemblyCSharp.ModuleParam ("factionProtect", -1, 2));
			
		}
		
	}
	
	private void onClickIntroduceHandler(GameObject go){
		AssemblyCSharp.AppFacade.getInstance().SendNotification ("menuOpen", new AssemblyCSharp.ModuleParam ("factionProtectRank", 0, 1));
	}
	
	/// <summary>
	/// Both "state" and "mode" must be present as boxed ints, because the (int) casts throw on a
	/// null or any other type. State 0 enables open only for the faction leader, state 1 enables
	/// only enter, and any other state disables both. Mode 0 or 1 picks normal or hard, and any
	/// other mode picks hell.
	/// </summary>
	public void rInfo(Hashtable data){//state 0未开始 1防护中 2已结束 ，mode 模式 0普通 1困难 2地狱 
		if ((int)data["state"] == 0) {
			stateLabel.text = LanUtil.getValue("104814");
			if (AssemblyCSharp.FactionUtil.isLeader()) {
				openBtn.enable = true;	
			}else {
				openBtn.enable = false;	
			}
			
			enterBtn.enable = false;
		}else if ((int)data["state"] == 1) {
			stateLabel.text = LanUtil.getValue("104815");
			openBtn.enable = false;
			enterBtn.enable = true;
		}else {
			stateLabel.text = LanUtil.getValue("104816");
			openBtn.enable = false;
			enterBtn.enable = false;
		}
		
		if ((int)data["mode"] == 0) {
			onChooseClick(normalBtn.gameObject);
		}else if ((int)data["mode"] == 1) {
			onChooseClick(diffBtn.gameObject);
		}else {
			onChooseClick(hellBtn.gameObject);
		}
		
	}
    public override void destroy()
    {
		if (tipsIcon != null) {
			tipsIcon = null;
		}
    	if (normalBtn != null) {
			normalBtn.dispose();
			normalBtn = null;	
		}
		if (diffBtn != null) {
			diffBtn.dispose();
			diffBtn = null;	
		}
		if (hellBtn != null) {
			hellBtn.dispose();
			hellBtn = null;	
		}
		// Releases the faction UI atlas resource and then removes the mediator by the same name it
		// was registered under in OnStart.
		AssemblyCSharp.LoadManager.getInstance().removeResource(UrlManager.ModelPath("faction", "uiatlas"));
		AssemblyCSharp.AppFacade.getInstance().RemoveMediator("FactionProtectMediaor");
	    base.destroy ();
    }
}
