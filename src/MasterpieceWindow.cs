/*
 * Drives the main masterpiece screen. OnStart builds the layout, registers MasterpieceMediator and
 * sends sMasterPieceInfo. setData then stores the reply in the static data and currAct fields,
 * which MasterpieceTalent and MasterpieceUtil also read, and fills the panel, quality label, model
 * and tip icons. rUpgrade, rWear and refreshTalentDrug update the screen after later changes. The
 * talent and soul buttons check level gates, hide the 3D model and open their own windows through
 * menuOpen. destroy releases atlases and removes the mediator.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class MasterpieceWindow:Window {
	public static MasterpieceWindow instance;
	/// <summary>
	/// These are static so the talent window and MasterpieceUtil can read them. Both are set in
	/// setData, and currAct is replaced by rUpgrade.
	/// </summary>
	public static ProtoFairyAct currAct;
	public static Proto51401707 data;
	private SimpleBg bg;
	private SimpleBg frame;
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private UISprite blackFrame;

	public MasterpiecePanel masterpiecePanel;
	public MasterpieceModel masterpieceModel;

	private UIAtlasSimpleBg btnTalent;
	private UIAtlasSimpleBg btnSoul;

	private UILabel lblQuality;

	protected override void OnStart ()
	{
		instance = this;
		initUI();
		AppFacade.getInstance().RegisterMediator(new MasterpieceMediator( this));
		setSize(978,510);
		AppFacade.getInstance().SendNotification("sMasterPieceInfo");
	}
	
	private void initUI(){
		masterpiecePanel = UICreate.create<MasterpiecePanel>(content,830f,-25f,0.0f);
		masterpiecePanel.name = "masterpiecePanel";
		masterpieceModel = UICreate.create<MasterpieceModel>(content,0,0);
		masterpieceModel.name = "masterpieceModel";
		bg = UICreate.createSimpleBg(imageContain,UrlManager.GetImagesPath("others/masterpieceBg.jpg"),499,-325,0,0,0.0f);
		blackFrame = UICreate.createUISprite(content,"promoteBg",828,-276);
		blackFrame.SetDimensions(278,466);
		blackFrame.depth = 1;
		UIAtlasSimpleBg frame1 = UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("masterpiece","label","uiatlas"),406,-491,1,1);
		frame1.depth = 1;
		cleanList.Add(frame1);

		UIAtlasSimpleBg frame2 = UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("masterpiece","bb","uiatlas"),155,-271,1,1);
		frame2.depth = 1;
		cleanList.Add(frame2);

		lblQuality = UICreate.createLabel(base.gameObject,"",130 , -322, 100 , 30, 20);
		lblQuality.name = "lblQuality";
		lblQuality.color = new Color32(255,255,217,255);
		lblQuality.fontSize = 24;
		lblQuality.overflowMethod = UILabel.Overflow.ShrinkContent;
		lblQuality.alignment = NGUIText.Alignment.Center;
		lblQuality.SetDimensions(42,95);
		lblQuality.depth = 3;

		btnTalent = UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("masterpiece","talent","uiatlas"),618,-462,1,1);
		btnTalent.depth = 1;
		BoxCollider bcTalent = btnTalent.gameObject.AddComponent<BoxCollider>();
		bcTalent.size = new Vector3(btnTalent.width,btnTalent.height);
		UIEventListener.Get(bcTalent.gameObject).onClick = delegate {
			// Blocked until the act's tier reaches drug_begin: with drug_begin 3, lvl 15 is tier 2
			// and shows the alert. The model is hidden before the talent window opens, and
			// MasterpieceTalent.destroy shows it again.
			int beginLv = JsonUtil.getInt(MasterpieceUtil.getConfig(), "drug_begin");
			if(MasterpieceWindow.currAct.lvl /10 + 1 < beginLv){
				OperateAlert.getInstance().show(string.Format("仙器达到{0}阶时开启",beginLv));
				return;
			}
			if(null != masterpieceModel.masterpiece){
				masterpieceModel.masterpiece.SetActive(false);
			}
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MasterpieceTalent",0,ModuleParam.ACTION_OPEN));
		};

		btnSoul = UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("masterpiece","MasterpieceSoul","uiatlas"),84,-461,1,1);
		btnSoul.depth = 1;
		BoxCollider bcSoul = btnSoul.gameObject.AddComponent<BoxCollider>();
		bcSoul.size = new Vector3(btnSoul.width,btnSoul.height);
		UIEventListener.Get(bcSoul.gameObject).onClick = delegate {
			// The soul window needs lvl 20 or more. Like the talent window, the model is hidden
			// before it opens.
			if(MasterpieceWindow.currAct.lvl < 20) {
				OperateAlert.getInstance().show("二阶十星开启");
				return ;
			};
			
			if(null != masterpieceModel.masterpiece){
				masterpieceModel.masterpiece.SetActive(false);
			}
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MasterpieceSoul",0,ModuleParam.ACTION_OPEN));
		};
		
	}

	public static bool showTalentTips = false;
	public static bool showSoulTips = false;
	UISprite tipsSprite;
	UISprite tipsSprite2;
	/// <summary>
	/// Adds or removes the talent button's tip icon according to status 1065. The soul button's
	/// icon is created if any of statuses 1071 to 1074 is 1. This method only ever creates that
	/// icon and never removes it.
	/// </summary>
	public void ShowTalentTips(){
		if(TipsIconVo.tipsStatue[1065] == 1) {
			if(tipsSprite == null) {
				tipsSprite = UICreate.createUISprite(btnTalent.gameObject, "tipsIcon", 28, 27);
				tipsSprite.name = "tipsSprite";
				tipsSprite.depth = 2;
				tipsSprite.SetDimensions(24,24);
			}
		}else{
			if(tipsSprite != null) {
				UnityEngine.Object.Destroy(tipsSprite.gameObject);
				tipsSprite = null;
			}
		}

		for(int i = 1071 ;i < 1075; i++){
			if(TipsIconVo.tipsStatue[i] == 1) {
				if(tipsSprite2 == null) {
					tipsSprite2 = UICreate.createUISprite(btnSoul.gameObject, "tipsIcon", 28, 27);
					tipsSprite2.name = "tipsSprite";
					tipsSprite2.depth = 2;
					tipsSprite2.SetDimensions(24,24);
				}
			}
		}
	}
	UISprite tipsSprite1;

	internal void ShowSoulTips()
	{
		// Driven by the static showSoulTips flag. The icon is smaller and placed differently from
		// tipsSprite2, and both icons can sit on the soul button at once.
		if(showSoulTips){
			if(tipsSprite1 == null) {
				tipsSprite1 = UICreate.createUISprite(btnSoul.gameObject, "tipsIcon", 22, 22);
				tipsSprite1.name = "tipsSprite1";
				tipsSprite1.depth = 2;
				tipsSprite1.SetDimensions(15,15);
			}
		}else{
			if(tipsSprite1 != null) {
				UnityEngine.Object.Destroy(tipsSprite1.gameObject);
				tipsSprite1 = null;
			}
		}
	}

	public override void destroy(){
		// Releases the atlas backgrounds, removes the mediator and unloads the masterpiece and
		// artifact atlases before calling base.destroy.
		foreach(UIAtlasSimpleBg bs in cleanList)
			bs.Clean();
		cleanList.Clear();
		if(blackFrame) blackFrame = null;
		AppFacade.getInstance().RemoveMediator(MasterpieceMediator.NAME);
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("masterpiece","uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("artifact","uiatlas"));
		base.destroy();
	}

	internal void setData(object body)
	{
		// Expects a Proto51401707 with at least one fairy_info entry, and the last entry becomes
		// the current act. A body of another type or an empty list makes the next line throw.
		data = body as Proto51401707;
		currAct = data.fairy_info[data.fairy_info.Count - 1];
		masterpiecePanel.setData(currAct,false);
		lblQuality.text = MasterpieceUtil.getLvlString(currAct.lvl);
		masterpieceModel.loadModel(0);
		masterpieceModel.setText();

		ShowTalentTips();
		ShowSoulTips();
	}

	internal void rUpgrade(ProtoFairyAct act)
	{
		int target = currAct.lvl; 
		currAct = act;
		// The model reloads only when the level rose onto a multiple of 10, which is a new tier.
		// lvl 30 below MAX_LVL loads model 30/10 + 1 = 4; at MAX_LVL or above, the level used is
		// lvl/10.
		if(target < act.lvl && act.lvl % 10 == 0){
			currAct = act;
			int level = act.lvl < MasterpiecePanel.MAX_LVL ? act.lvl / 10 + 1 : act.lvl / 10 ;
			masterpieceModel.loadModel(level);
		}
		masterpiecePanel.setData(act,true);
		masterpieceModel.setText();
		lblQuality.text = MasterpieceUtil.getLvlString(act.lvl);
	}

	internal void rWear(int id)
	{
		masterpieceModel.wearId = id;
		masterpieceModel.setText();
	}

	internal void showModel(){
		masterpieceModel.showModel();
	}

	internal void refreshTalentDrug (int drugUsed)
	{
		// Stores the new used count, then refreshes the talent popup if it is open, followed by
		// the panel's properties.
		data.drug_used = drugUsed;
		if(MasterpieceTalent.instance != null) MasterpieceTalent.instance.refreshLabel();
		masterpiecePanel.refreshProp();
	}
}
