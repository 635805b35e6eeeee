/*
 * The recharge window. On start it registers PayMediator, loads the pay-rate config once (an App
 * Store variant when SDKInterface says so), builds the UI and requests VIP info. The config fills
 * a DragList of IngotListItem cells. A click on a cell stores its ingot and waresid in the statics
 * here and asks for a server flag; the reply reaches Pay through the mediator and starts the SDK
 * payment. "rVipInfo" and "updateGold" replies refresh the VIP level sprites, the progress bar and
 * the gold label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class PayWindow:Window
{
	/// <summary>
	/// A static cache: loaded on the first OnStart that finds it null, then reused by every later
	/// PayWindow.
	/// </summary>
	public static Dictionary<string, System.Object> configData;
	private string titletext = "";
	private UISprite titleView;
	private CustomInlayButton closeButton;
	private UILabel LeftIngotLabel;
	private UISprite smallIngotIcon;
	private DragList dragList;

	private GameObject WuLuSai;
	private GameObject WuRuSai;
	// vip等级进度背景
	private UIAtlasSimpleBg vipBg;
	private UIAtlasSimpleBg currentbe;
	private UIAtlasSimpleBg vipicon;
	private UIAtlasSimpleBg vipicon2;
	private UISprite redtitlebg;
	private UILabel redtitle;
	private ProgressBar1 progress;
	private UISprite viplvl;
	private UISprite viplvl2;
	private CustomInlayButton btnToVip;
	private UISprite dragBg;

	/// <summary>
	/// Set by IngotListItem on click and read by Pay, so they hold the most recently clicked
	/// option.
	/// </summary>
	public static int ingot;
	public static int waresid;

	protected override void OnStart()
	{
		AppFacade.getInstance().RegisterMediator(new PayMediator(this));
		setSize(1000 , 561);

		updateReaderQ (3410);

		z = -500;
		
		if(configData == null)
		{
			if (SDKInterface.IsAppStoreRate)
				configData = ConfigManager.getInstance().getMiniJson("payRate_appstore");
			else
				configData = ConfigManager.getInstance().getMiniJson("payRate");

			if(configData == null)
			{
				// If the config cannot be loaded, OnStart returns before InitUI and the VIP
				// request; the mediator is already registered at this point.
				return;
			}
		}

		InitUI ();

		// PayMediator routes the "rVipInfo" reply to setVipInfo.
		AssemblyCSharp.AppFacade.getInstance().SendNotification ("sVipInfo");
	}
	
	private void InitUI()
	{
		// Two holders at the same offset, one under content and one under imageContain; the
		// widgets below are split between them.
		WuLuSai = UICreate.createGameObject (content, 0f, 56f);
		WuRuSai = UICreate.createGameObject (imageContain.gameObject, 0f, 56f);
		titleView = UICreate.createUISprite (WuLuSai, "title", 495, 0);
		titleView.MakePixelPerfect ();
		titleView.name = "TitleView";
		titleView.depth = 1;

		UILabel titleLable = UICreate.createYellowLabel (titleView.gameObject, "充值", 0, 0, 100, 30, 20);
		titleLable.fontSize = 26;
		titleLable.pivot = UIWidget.Pivot.Center ;
		titleLable.transform.localPosition = new Vector2 (0f, -2f);


		UISprite leftSprite = UICreate.createUISprite(WuLuSai,"decorate",70,-114);
		titleLable.depth = 20;
		bg.spriteName = "defaultBaseboard2";
		// The base window's close button is hidden and replaced by closeButton, whose click calls
		// destroy.
		closeBtn.gameObject.SetActive(false);

		closeButton = UICreate.createCustomInlayButton(WuLuSai, "closeBtn", "closeButton", "closeButton", "", 992, -10, OnCloseClick, "MyUISettings");
		closeButton.setDepth(2);

		Vector2 ListItemSize = new Vector2(155,-170);
		Vector2 ListLable = new Vector2 (230, 151);
		dragList = new  DragList(gameObject,new Vector4(318,-96,945,360), DragList.Horizontal, "dragList");
		dragList.setCell<IngotListItem>(180,318,3,3,0);
		dragList.setLocation(182,-235,-1);
		dragList.depth = PopupUtil.getNewDepth();
		dragList.setBarVisible(false);
		dragBg = UICreate.createUISprite (WuRuSai, "defaultBaseboard10", 500, -384);
		dragBg.SetDimensions (955, 368);

		List<object> list = new List<object>();
		// Entries are read by the keys "1" to configData.Count, so the keys must run consecutively
		// from 1, or the indexer throws KeyNotFoundException. Each entry needs integer-parsable
		// "ingot", "rmb" and "waresid" values, or int.Parse throws.
		for (int i = 0; i < configData.Count; i++) {
			Dictionary<string, object> _info = configData[string.Format("{0}", i+1)] as Dictionary<string, object>;
			PayAmountObject obj = new PayAmountObject();
			obj.ingot = int.Parse(_info["ingot"].ToString());
			obj.rmb = int.Parse(_info["rmb"].ToString());
			obj.waresid = int.Parse(_info["waresid"].ToString());
			list.Add(obj);
		}
		
		dragList.setListData(list);
		
		LeftIngotLabel = UICreate.createYellowLabel (WuLuSai, string.Format(LanUtil.getValue(102514), 0), 0, 0);
		LeftIngotLabel.name = "LeftIngotLabel";
		LeftIngotLabel.pivot = UIWidget.Pivot.Right;
		// Created with 0 and then set at once to the player's current gold; updateGold reapplies
		// the same format.
		LeftIngotLabel.text = string.Format(LanUtil.getValue(102514), PlayerData.getInstance ().data.moneyData.gold);
		LeftIngotLabel.fontSize = 24;
		LeftIngotLabel.transform.localPosition = new Vector3(584, -540, 0);
		
		smallIngotIcon = UICreate.createUISprite (WuLuSai, "money_3", 605, -540);
		smallIngotIcon.name = "SmallIngotIcon";
		smallIngotIcon.depth = 1;
		
		vipBg = UICreate.createUIAtlasSimpleBg (WuRuSai, UrlManager.ModuleAtlasPath("vip", "vipbg", "uiatlas"),500, -140,960,108, -1);
		vipBg.setDepth(0);
		vipBg.name = "vipBg";


		currentbe = UICreate.createUIAtlasSimpleBg (WuRuSai, UrlManager.ModuleAtlasPath("vip", "currentbe", "uiatlas"),155, -176, 84, 24, 0);
		currentbe.setDepth (3);

		vipicon = UICreate.createUIAtlasSimpleBg (WuRuSai, UrlManager.ModuleAtlasPath("vip", "vipicon", "uiatlas"), 155, -142, 134, 96, 0);
		vipicon2 = UICreate.createUIAtlasSimpleBg (WuRuSai, UrlManager.ModuleAtlasPath("vip", "vipicon2", "uiatlas"), 145, -130, 1, 1, 0);


		redtitlebg = UICreate.createUISprite (WuRuSai, "titleBg7", 500, -120);
		redtitlebg.SetDimensions (480, 34);
		redtitlebg.depth = 1;
		/** progress **/
		progress = UICreate.createProgressBar1(WuLuSai);
		progress.setLocation(245, -110);
		progress.setSize(509,44);
		progress.setMax(100);
		progress.setValue(0);
		progress.setText("");
		progress.name = "progress";
		progress.setDepth(1);
		
		
		redtitle = UICreate.createLabel (WuRuSai, "", 345, -120);
		redtitle.depth = 2;
		redtitle.name = "title";
		redtitle.SetDimensions(308, 20);
		redtitle.overflowMethod = UILabel.Overflow.ShrinkContent;
		redtitle.alignment = NGUIText.Alignment.Center;
		redtitle.text = titletext;


		// Two digit sprites side by side, so that two-digit levels can be drawn; setVipInfo sets
		// their names.
		viplvl = UICreate.createUISprite(WuRuSai, "z0", 174, -130, null, MyUISettings.number);
		viplvl2 = UICreate.createUISprite(WuRuSai, "z0", 188, -130, null, MyUISettings.number);
		viplvl.depth = 2;
		viplvl2.depth = 2;
		
		// Vip充值按钮
		this.btnToVip = UICreate.createCustomInlayButton(base.gameObject, "chargebutton", "Button_pressedImage", "Button_pressedImage", "Button_pressedImage", 844, -90, this.btnToVip_onClick, "MyUISettings");
		this.btnToVip.setSize(124, 60);
		this.btnToVip.gameObject.AddComponent<UIDragPanelContents>();
		this.btnToVip.setDepth(2);
		// Vip充值文字
		UILabel labelDragBtn = UICreate.createNormalLabel(this.btnToVip.gameObject,LanUtil.getValue(110361), -52, 11);
		labelDragBtn.fontSize = 24;
		labelDragBtn.pivot = UIWidget.Pivot.Center;
		labelDragBtn.transform.localPosition = new Vector2(0,0);
		labelDragBtn.effectStyle = UILabel.Effect.Outline;
		labelDragBtn.effectColor = new Color32(132,45,14,255);
		labelDragBtn.applyGradient = true;
		labelDragBtn.gradientBottom = new Color32(251,221,56,255);
		labelDragBtn.depth = this.btnToVip.depth + 1;
		
	}

	private void btnToVip_onClick(GameObject go)
	{		
		// Two "menuOpen" notifications for the vip module, with ModuleParam values 2 then 1, in
		// that order.
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam("vip", 0, 2));
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam("vip", 0, 1));
	}

	public void setVipInfo()
	{
		// vipType 109 gives 109 % 100 + 1 = 10, which needs two sprites: "z1" and "z0".
		if (VipDataCenter.vipInfo.vipType == 109) {
			viplvl.spriteName = "z" + 1;
			viplvl2.spriteName = "z0";

			viplvl.MakePixelPerfect();
			viplvl2.MakePixelPerfect();
			viplvl2.gameObject.SetActive(true);
		} else {
			// Other types show one digit: 0 shows "z0", and 103, for example, shows 103 % 100 + 1
			// = 4, i.e. "z4"; the second digit is hidden.
			viplvl.spriteName = "z" + (VipDataCenter.vipInfo.vipType == 0 ? 0 : VipDataCenter.vipInfo.vipType % 100 + 1);
			viplvl.MakePixelPerfect();
			viplvl2.gameObject.SetActive(false);
		}
		changeInfo (VipDataCenter.vipInfo.vipType, true);

	}

	public void changeInfo(int type, bool autoScroll=false)
	{
		// With need_gold > 0 the bar runs gold/need_gold; for example, gold 300 and need_gold 1000
		// give the text "300/1000" and 700 left in the title.
		if(VipDataCenter.vipInfo.need_gold > 0)
		{
			progress.gameObject.SetActive(true);
			redtitle.gameObject.SetActive(true);
			progress.setMax(VipDataCenter.vipInfo.need_gold);
			progress.setValue(VipDataCenter.vipInfo.gold);
			progress.setText(VipDataCenter.vipInfo.gold.ToString() + "/" + VipDataCenter.vipInfo.need_gold.ToString());
			// The level number in the title is vipType % 100 + 1 for type 0 and vipType % 100 + 2
			// otherwise, so 103 gives 5.
			if(VipDataCenter.vipInfo.vipType == 0)
				redtitle.text = string.Format(LanUtil.getValue(110362), (VipDataCenter.vipInfo.need_gold - VipDataCenter.vipInfo.gold).ToString(), (VipDataCenter.vipInfo.vipType % 100 + 1).ToString());
			else
				redtitle.text = string.Format(LanUtil.getValue(110362), (VipDataCenter.vipInfo.need_gold - VipDataCenter.vipInfo.gold).ToString(), (VipDataCenter.vipInfo.vipType % 100 + 1+1).ToString());
		}else{
			// With nothing more needed, the bar is shown full, with max and value both equal to
			// gold.
			redtitle.text = string.Format(LanUtil.getValue(110363), VipDataCenter.vipInfo.gold.ToString());	
			progress.setText(VipDataCenter.vipInfo.gold.ToString() + "/" + VipDataCenter.vipInfo.gold.ToString());	
			progress.setMax(VipDataCenter.vipInfo.gold);
			progress.setValue(VipDataCenter.vipInfo.gold);
			progress.gameObject.SetActive(true);
				
		}
		
	}
	

	
	public override void destroy()
	{


		if(titleView != null)
		{
			titleView = null;
		}

		if(closeButton != null)
		{
			closeButton.dispose();
			closeButton = null;
		}
		
		LeftIngotLabel = null;
		smallIngotIcon = null;

		if(vipBg != null)
		{	vipBg.Clean();
			vipBg = null;
		}
		if(currentbe != null)
		{
			currentbe.Clean();
			currentbe = null;
		}
		if(vipicon != null)
		{
			vipicon.Clean();
			vipicon = null;
		}
		if(vipicon2 != null)
		{
			vipicon2.Clean();
			vipicon2 = null;
		}
		if(redtitlebg != null)
		{
			redtitlebg = null;
		}
		if(viplvl != null)
		{
			viplvl = null;
		}
		if(viplvl2 != null)
		{
			viplvl2 = null;
		}
		// This string equals PayMediator.NAME.
		AppFacade.getInstance().RemoveMediator("PayMediator");
		LoadManager.getInstance().removeResource(UrlManager.ModelPath ("firstCharge","uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath ("vip" ,"uiatlas"));
		base.destroy ();
	}
	
	private void OnCloseClick(GameObject go)
	{	
		AudioUtil.playClickBtnSound();

		this.destroy();
	}

	public void Pay(string serverFlag)
	{		
		ServerConfig.sign = serverFlag;
		// With no SDK instance, only the sign is stored and no payment starts.
		if (SDKInterface.Instance != null)
			SDKInterface.Instance.Pay(ingot, waresid);
	}

	public void updateGold()
	{
		LeftIngotLabel.text = string.Format (LanUtil.getValue (102514), PlayerData.getInstance ().data.moneyData.gold);
	}
}
