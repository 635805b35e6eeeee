/*
 * Drives a treasure shop window built with NGUI widgets. OnStart loads the module atlas and hands
 * off to InitUI, which requests shop info and then lays out six showcase cells on the left, nine
 * shop slots on the right, refresh and buy buttons, labels and a countdown. Server replies arrive
 * through the public methods: setData fills everything from a Proto51400154 after a short delay,
 * updateSetData applies a refresh result, updateBuyInfo applies a purchase result, and
 * setRefurbishInfo shows refresh counts, level and records. Each reply method stores its reply and
 * clears the others, so showUIEffect can redraw from whichever came last. Button clicks go out as
 * AppFacade notifications, and i_type and b_special, both set by the replies, decide whether a
 * click raises a confirmation popup or sends at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class TreasurePavilionWindow : Window
{
		/// <summary>
		/// The six showcase cells built in InitUI's left grid; data() fills them by index from
		/// jewel_id and ignores entries past the sixth.
		/// </summary>
		List<ToolImage> imageList = new List<ToolImage> ();
		List<UIAtlasSimpleBg> cleanList1 = new List<UIAtlasSimpleBg> ();
		List<UISprite> cleanList = new List<UISprite> ();
		/// <summary>
		/// The nine shop slots on the right; every reply handler writes item_set[j] into slot j and
		/// drops entries past the ninth.
		/// </summary>
		List<TreasureItem> treasureItemList = new List<TreasureItem> ();
		/// <summary>
		/// Gold effects on showcase cells; only data() destroys and recreates them, while the other
		/// methods just toggle them.
		/// </summary>
		List<UIEffect> effectLeftList = new List<UIEffect>();
		/// <summary>
		/// Gold effects on shop slots whose type is 1 or more; data() and updateSetData destroy and
		/// rebuild this list, while updateBuyInfo toggles existing child objects instead.
		/// </summary>
		List<UIEffect> effectlist = new List<UIEffect>();
		/// <summary>
		/// When false, effects are still created but start deactivated, so showUIEffect can turn
		/// them on later.
		/// </summary>
		bool b_fx = true;				//是否显示UI特效
		public bool b_win = false;		//全服播报窗口是否打开
		/// <summary>
		/// Taken from Proto51400155.count; refreshBtn2 multiplies it by i_btn__price for its popup,
		/// e.g. 3 × 98 = 294.
		/// </summary>
		int i_refurbish_count = 0;		//元宝刷新数
		int i_btn__price = 98;			//刷新所需元宝
		bool b_btn = false;				//关闭购买刷新窗口后不让执行本地刷新
		/// <summary>
		/// Set true by each refresh reply in updateSetData and false after one send from the
		/// "refreshBtn" path, so that path sends at most once per reply when no popup is shown.
		/// </summary>
		bool b_special = true;			//是否可以执行元宝特殊刷新
		public static TreasurePavilionWindow instance;
		UIAtlas atlas;
		CustomInlayButton closeBtn;
		UISprite leftBg1;
		UISprite leftBg3;
		UISprite rightBg;
		UISprite downBG;
		
		UISprite btn_board1;
		UILabel refreshBtnLabel1;
		UILabel frequencyLabel1;
		UILabel frequencyLabel2;
		UILabel frequencyLabel3;
		UILabel lblRecordLabel;
		UILabel countdownLabel;
		UILabel activityTiem;
		UILabel goldTextLabel;
		GameObject leftUp;
		ToolVO toolData;
		ToolImage PackageImage;
		TreasureItem treasureItem;
		/// <summary>
		/// Type of the last slot with type 1 or more in the latest reply, 0 if none; onBtnClick
		/// asks for confirmation only when it is 1 or more.
		/// </summary>
		int i_type;
		int i_refurbish_price;
		/// <summary>
		/// Sum of sale_price over slots with a positive id, rebuilt from zero by each reply handler
		/// and shown in the purchase confirmation.
		/// </summary>
		int i_buy_price;
		/// <summary>
		/// Countdown seconds; replaced by data154.tick in setData and decremented once per second
		/// by countDown.
		/// </summary>
		int times = 15;
		/// <summary>
		/// Static, so a stored reply outlives the window instance; InitUI applies it when it
		/// already holds a value.
		/// </summary>
		public  static Proto80100120 _data120;				//剩余时间协议
		Proto51400154 data154;
		Proto51400155 _data155;
		Proto51400156 _data156;
		
		
		protected override void OnStart ()
		{
				// destroy sets this back to null, so the static reference only points at a live
				// window.
				instance = this;
				setSize (1005, 605);
				base.bg.depth = -1;	//节点深度	
				setBGStyle ("defaultBaseboard2");  
				base.bg.gameObject.SetActive(false);
				base.closeBtn.gameObject.SetActive(false);
				// Registered before the atlas load; destroy removes it again by the name
				// "TreasureGeMediator".
				AppFacade.getInstance().RegisterMediator(new TreasureGeMediator(this));
				// InitUI runs as the load callback, so every widget field stays null until the
				// atlas arrives; replies landing earlier meet null labels, which the checks in
				// data and setRefurbishInfo skip.
				LoadManager.getInstance().LoadModuleResource (UrlManager.ModuleAtlasPath ("BaoGe","","uiatlas").Replace ("?", ""), InitUI, null, null, null, 2);	//加载图集	
		}
		
		protected override void OnLaterStart ()
		{
				base.OnLaterStart ();
				base.pTitleLable.text = "珍宝阁";
				base.pTitleLable.transform.localPosition = new Vector3 (500, -3, 0);
				base.closeBg.gameObject.SetActive(true);
				base.closeBg.spriteName = "title";
				base.closeBg.MakePixelPerfect();
				// Centers the title backdrop horizontally using the window width w.
				base.closeBg.transform.localPosition = new Vector3 (w / 2, 0);

		}
		
		/// <summary>
		/// Builds the whole layout once the atlas has loaded; the info request goes out first,
		/// before any widget exists.
		/// </summary>
		private void InitUI (LoadParam param)
		{
				AppFacade.getInstance().SendNotification("sGetTreasureInfo");
				UICreate.createUISprite (content, "defaultBaseboard2", 499, -260, null, null).SetDimensions (1005, 605);	//底
				atlas = param.uiatlas;
								
		
				UISprite titleBg2 = UICreate.createUISprite (content, "titleBg2", 62, -67, null, atlas);
				titleBg2.SetDimensions (146, 202);
				titleBg2.depth = 1;
				
				//关闭按钮
				closeBtn = UICreate.createCustomInlayButton (content, "closeBtn", "closeButton", "close_press", "", 1000, 32, OnCloseClick, "MyUISettings", true);
				closeBtn.setDepth(10);
				
				leftBg1 = UICreate.createUISprite (content, "TreasurePavilionBg1", 169, -100, null, atlas);
				leftBg1.SetDimensions (304, 236);
				leftBg1.name = "leftBg1";
				leftBg1.depth = 1;
				UISprite rareTitle = UICreate.createUISprite (leftBg1.gameObject, "firstTipTitleBg", 0, 95, null, null);
				rareTitle.SetDimensions (290, 26);
				rareTitle.depth = 2;
				UISprite fisrText = UICreate.createUISprite (rareTitle.gameObject, "rareTitle", 5, 0, null, atlas);
				fisrText.SetDimensions (100, 26);
				fisrText.depth = 3;
				
				leftBg3 = UICreate.createUISprite (content, "TreasurePavilionBg1", 169, -411, null, atlas);
				leftBg3.SetDimensions (304, 205);
				leftBg3.name = "leftBg3";
				leftBg3.depth = 1;
				UISprite purchaseTitle = UICreate.createUISprite (leftBg3.gameObject, "firstTipTitleBg", 0, 79, null, null);
				purchaseTitle.SetDimensions (290, 26);
				purchaseTitle.depth = 2;
				UISprite fisrText3 = UICreate.createUISprite (purchaseTitle.gameObject, "purchaseTitle", 5, 0, null, atlas);
				fisrText3.SetDimensions (100, 26);
				fisrText3.depth = 3;
		
				rightBg = UICreate.createUISprite (content, "TreasurePavilionBg2", 656, -218, null, atlas);
				rightBg.SetDimensions (650, 472);
				rightBg.name = "rightBg";
				rightBg.depth = 1;
				
				leftUp = new GameObject ();
				leftUp.name = "leftUp";
				leftUp.transform.parent = content.transform;
				leftUp.transform.localScale = new Vector3 (1, 1, 1);
				leftUp.transform.localPosition = new Vector3 (-11, 15, 0);
				/*****左上出现的的六个格子和物品*****/
				for(int i = 0; i < 6; ++i)
				{
						ToolImage image = UICreate.create<ToolImage> (leftUp, 0, 0, 0);
						// "D2" pads the index, naming the cells itemImage00 through itemImage05.
						image.name = "itemImage" + i.ToString("D2");
						image.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
						// Indexes 0–2 go on the top row at x 80, 180, 280 and y -83; indexes 3–5
						// reuse those x values at y -169.
						if(i < 3)
						image.setLocation (80 + i * 100, -83, 0);
						else 
						image.setLocation (80 + (i - 3) * 100, -169, 0);
						image.ShowSingleGrid = false;	
						image.gameObject.AddComponent<UIDragPanelContents> ();
						image.cellType = CellType.Cell_Prop;
						image.setPackImageDepth (2);
						imageList.Add (image);
						UIAtlasSimpleBg bg11 = UICreate.createUIAtlasSimpleBg (image.gameObject, UrlManager.ModuleAtlasPath("treasure","small_grid","uiatlas"), 0f, 0f, 1, 1);
						bg11.depth = 1;
						cleanList1.Add (bg11);
				}
				// A single cell for the award package; data() sets its Value from the awards list.
				PackageImage = UICreate.create<ToolImage> (content, 0, 0, 0);
				PackageImage.name = "itemImage";
				PackageImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				PackageImage.setLocation (285, -265, 0);	
				PackageImage.setPackImageDepth (2);
				PackageImage.cellType = CellType.Cell_Prop;
				
				/*******左下角次数字样_固定显示在原始位置*/
				frequencyLabel1 = UICreate.createLabel (content, "", 0, 0);
				frequencyLabel1.overflowMethod = UILabel.Overflow.ClampContent;
				frequencyLabel1.effectStyle = UILabel.Effect.None;
				frequencyLabel1.pivot = UIWidget.Pivot.Left;
				frequencyLabel1.SetDimensions (230, 24);
				frequencyLabel1.depth = 3;
				frequencyLabel1.name = "frequencyLabel1";
				frequencyLabel1.transform.localPosition = new Vector3 (16, -235);
				frequencyLabel1.text = LanUtil.getValue (111008);
				
				/******左下角数字*/
				frequencyLabel2 = UICreate.createLabel (content, "", 0, 0);
				frequencyLabel2.overflowMethod = UILabel.Overflow.ClampContent;
				frequencyLabel2.pivot = UIWidget.Pivot.Center;
				frequencyLabel2.effectStyle = UILabel.Effect.None;
				frequencyLabel2.SetDimensions (230, 24);
				frequencyLabel2.depth = 3;
				frequencyLabel2.name = "frequencyLabel2";
				frequencyLabel2.transform.localPosition = new Vector3 (131, -255);
				
				/********左下角珍宝阁等级*/
				frequencyLabel3 = UICreate.createLabel (content, "", 0, 0);
				frequencyLabel3.overflowMethod = UILabel.Overflow.ClampContent;
				frequencyLabel3.pivot = UIWidget.Pivot.Left;
				frequencyLabel3.effectStyle = UILabel.Effect.None;
				frequencyLabel3.SetDimensions (230, 40);
				frequencyLabel3.depth = 3;
				frequencyLabel3.name = "frequencyLabel3";
				frequencyLabel3.transform.localPosition = new Vector3 (16, -285);
				
				/***********左下角滚动信息区*/
				lblRecordLabel = UICreate.createLabel (content, "", 24, -365, 100, 30);
				lblRecordLabel.name = "lblRecord";		
				lblRecordLabel.pivot = UIWidget.Pivot.TopLeft;
				lblRecordLabel.overflowMethod = UILabel.Overflow.ClampContent;
				lblRecordLabel.spacingY = 8;
				lblRecordLabel.SetDimensions (290, 140);
				lblRecordLabel.effectStyle = UILabel.Effect.None;
				lblRecordLabel.depth = 3;
				lblRecordLabel.fontSize = 18;
				
				// The collider matches the 290×140 label and is centered at (145, -70), because
				// the TopLeft pivot places the label right of and below its origin.
				BoxCollider box = lblRecordLabel.gameObject.AddComponent<BoxCollider> ();
				box.size = new Vector3 (lblRecordLabel.width, lblRecordLabel.height);
				box.center = new Vector3 (lblRecordLabel.width / 2f, lblRecordLabel.height / -2f);
				lblRecordLabel.gameObject.AddComponent<chatLinkEvent> ().parent = lblRecordLabel.gameObject;
				lblRecordLabel.gameObject.GetComponent<chatLinkEvent> ().SetBaoGe();
				
				GameObject rightObj = new GameObject();
				rightObj.name = "rightObj";
				rightObj.transform.parent = content.transform;
				rightObj.transform.localScale = new Vector3 (1, 1, 1);
				rightObj.transform.localPosition = new Vector3 (-9, -288, 0);
				for (int i = 0; i < 9; i++) 
				{
						GameObject go = new GameObject ();
						// The treasureItem field ends up holding the last slot made; the list
						// holds all nine.
						treasureItem = go.AddComponent<TreasureItem> ();
						go.gameObject.layer = rightObj.layer;
						go.transform.parent = rightObj.transform;
						go.transform.localScale = Vector3.one;
						// Column by index: 0–2 at x 460, 3–5 at 665, 6–8 at 865, each column
						// stacking its rows at y -82, 71 and 224 relative to rightObj.
						if (i < 3)
								treasureItem.setLocation (460, -82 + i * 153, 0);
						else if (i >= 3 && i < 6)
								treasureItem.setLocation (665, -82 + (i - 3) * 153, 0);
						else
								treasureItem.setLocation (865, -82 + (i - 6) * 153, 0);
						go.name = "treasureItem" + i;
						treasureItemList.Add (treasureItem);
				}
				

				/*****************下部按钮/文字*/
				Button refreshBtn1 = UICreate.createButton(content,"",421, -487, 125, 60, 24);
				refreshBtn1.name = "refreshBtn";
				refreshBtn1.styleName = "Button1";
				refreshBtn1.setSize (180, 55);
				refreshBtn1.setDepth(1);
				refreshBtn1.FontSize = 20;
				// All three buttons share onBtnClick, which tells them apart by GameObject name,
				// so the names set here must match its cases.
				refreshBtn1.onClick = onBtnClick;
				UILabel updateLabel = UICreate.createLabel (refreshBtn1.gameObject, "", 0, 0);
				updateLabel.name = "update1";
				updateLabel.pivot = UIWidget.Pivot.Center;
				updateLabel.depth = 3;
				updateLabel.text = LanUtil.getValue(111016);
				updateLabel.transform.localPosition = new Vector3(0, 8.5f, 0);
				updateLabel.color = new Color32(100, 63, 35, 255);
				refreshBtnLabel1 = UICreate.createLabel (refreshBtn1.gameObject, "", 0, 0);
				refreshBtnLabel1.name = "update2";
				refreshBtnLabel1.pivot = UIWidget.Pivot.Left;
				refreshBtnLabel1.depth = 3;
				// Shows the default price 98 until data() replaces it with data154.price.
				refreshBtnLabel1.text = i_btn__price.ToString();
				refreshBtnLabel1.transform.localPosition = new Vector3(-6, -12, 0);
				refreshBtnLabel1.color = new Color32(100, 63, 35, 255);
				UISprite moneyicon3 = UICreate.createMoneyIcon(refreshBtn1.gameObject, 3, -30, -12, -0.01f);
				moneyicon3.depth = 3;
				moneyicon3.name = "glodIcon";
				
				Button refreshBtn2 = UICreate.createButton (content,LanUtil.getValue(111005 ), 655, -487, 125, 60, 24);
				refreshBtn2.name = "refreshBtn2";
				refreshBtn2.styleName = "Button1";
				refreshBtn2.setSize (180, 55);
				refreshBtn2.setDepth(1);
				refreshBtn2.FontSize = 20;
				refreshBtn2.onClick = onBtnClick;
				Button purchaseBtn = UICreate.createButton (content, LanUtil.getValue(111006 ), 891, -487, 125, 60, 24);
				purchaseBtn.name = "purchaseBtn";
				purchaseBtn.styleName = "Button1";
				purchaseBtn.setSize (180, 55);
				purchaseBtn.setDepth(1);
				purchaseBtn.FontSize = 20;
				purchaseBtn.onClick = onBtnClick;
				countdownLabel = UICreate.createLabel (content, "", 0, 0);
				countdownLabel.depth = 3;
				countdownLabel.name = "countdownLabel";
				countdownLabel.fontSize = 20;
				countdownLabel.transform.localPosition = new Vector3 (460, -537);
				countdownLabel.effectStyle = UILabel.Effect.None;

				activityTiem = UICreate.createLabel (content, "", 0, 0);
				activityTiem.depth = 3;
				activityTiem.name = "activityTiem";
				activityTiem.fontSize = 20;
				activityTiem.transform.localPosition = new Vector3 (144, -537);
				activityTiem.effectStyle = UILabel.Effect.None;

				UILabel openTime = UICreate.createHyLabel (content, "[52360b]" + LanUtil.getValue(110554) + "[-]", 77, -537, onTips);
				openTime.depth = 3;
				openTime.effectStyle = UILabel.Effect.None;
				openTime.alignment = NGUIText.Alignment.Left;
	
	
				downBG = UICreate.createUISprite (content, "customprogressBar_bg1", 862, -533, null, null);
				downBG.SetDimensions (155, 30);
				downBG.name = "leftBg2";
				downBG.depth = 1;
				UISprite moneyicon =  UICreate.createMoneyIcon (downBG.gameObject, 3, -60, 0);
				moneyicon.depth = 2;
				moneyicon.name = "glodIcon";
				goldTextLabel = UICreate.createLabel (downBG.gameObject, "", 0, 0);
				goldTextLabel.depth = 3;
				goldTextLabel.effectStyle = UILabel.Effect.None;
				goldTextLabel.pivot = UIWidget.Pivot.Right;
				goldTextLabel.name = "goldTextLabel";
				goldTextLabel.transform.localPosition = new Vector3 (72,  -1);
				// Each reply handler rewrites this gold text after applying its items.
				goldTextLabel.text = PlayerData.getInstance ().data.moneyData.gold.ToString ();
				// Refresh info may already be stored in the static _data120 before these labels
				// existed; applying it here fills them.
				if(_data120 != null)
				setRefurbishInfo(_data120);
				
		}
	
		/// <summary>
		/// "refreshBtn" clears b_btn and sends sRefurbishTreasure with 1; "refreshBtn2" sets b_btn
		/// and sends it with 0, and that flag makes the next updateSetData raise the paid refresh
		/// popup through refreshBtn2(). "purchaseBtn" opens a confirmation showing i_buy_price.
		/// </summary>
		private void onBtnClick(GameObject go)
		{
				switch(go.name)
				{
				case "refreshBtn":
						b_btn = false;
						if(i_type >= 1)
						{
								bool alertAble = true;
								// The popup appears when there is no "BaoGeRefresh" entry or its
								// value is false; its confirm callback sends the refresh.
								if (!NoMoreTipsWindow.tipsDic2.TryGetValue ("BaoGeRefresh", out alertAble) || !alertAble) {
										NoMoreTipsWindow.boxShow = true;
										NoMoreTipsWindow.showPopup ("BaoGeRefresh", LanUtil.getValue(111010), () => {
												AppFacade.getInstance ().SendNotification ("sRefurbishTreasure", 1);
										}, null, LanUtil.getValue(100205), "");
								}
								else
								{
										// With the popup suppressed, the send is gated by
										// b_special, which blocks repeats until updateSetData
										// resets it.
										if(b_special)
										{
												AppFacade.getInstance().SendNotification("sRefurbishTreasure",1);
												b_special = false;
										}
								}
							
						}
						else
						{
								if(b_special)
								{
										AppFacade.getInstance().SendNotification("sRefurbishTreasure",1);
										b_special = false;
								}
								else if(i_btn__price > PlayerData.getInstance().data.moneyData.gold)
								{
										AppFacade.getInstance().SendNotification("sRefurbishTreasure",1);
								}
								
						}
				break;
				case "refreshBtn2":	
						b_btn = true;
						if(i_type >= 1)
						{
								bool alertAble = true;
								if (!NoMoreTipsWindow.tipsDic2.TryGetValue ("BaoGeRefresh", out alertAble) || !alertAble) {
										NoMoreTipsWindow.boxShow = true;
										NoMoreTipsWindow.showPopup ("BaoGeRefresh", LanUtil.getValue(111010), () => {
												AppFacade.getInstance ().SendNotification ("sRefurbishTreasure", 0);
										}, null, LanUtil.getValue(100205), "");
								}
								else
								{
										AppFacade.getInstance().SendNotification("sRefurbishTreasure",0);
								}
							
						}
						else
						{
								// With i_type below 1, this button sends at once without a popup
								// or gating.
								AppFacade.getInstance().SendNotification("sRefurbishTreasure",0);
						}
                		break;
				case "purchaseBtn":
						
						// The confirm callback is purchaseBtn, which sends the actual buy
						// notification.
						MyAlert.getInstance().showWindow(string.Format( LanUtil.getValue(111011 ), i_buy_price), purchaseBtn, "");
				break;

				}
			
		}
		
		private void refreshBtn()
		{
				
		}
		
		/// <summary>
		/// Called from updateSetData; it acts only when b_btn was set by a "refreshBtn2" click and
		/// "BaoGeBuyRefresh" is not suppressed. The popup text gets the refresh count and its
		/// total, e.g. count 3 at price 98 gives 294.
		/// </summary>
		private void refreshBtn2()
		{
				if(b_btn)
				{
						bool alertAble = true;
						i_refurbish_price = i_refurbish_count * i_btn__price;
						if(!NoMoreTipsWindow.tipsDic2.TryGetValue("BaoGeBuyRefresh", out alertAble) || !alertAble)
						{
								NoMoreTipsWindow.boxShow = true;
								NoMoreTipsWindow.showPopup("BaoGeBuyRefresh", string.Format( LanUtil.getValue(111012), i_refurbish_count, i_refurbish_price), refreshBtn, null, LanUtil.getValue(100205), LanUtil.getValue(111013));
						}
				}
				
		}
		
		/// <summary>
		/// Sends "sBuyTreasure" with type, index and item_id all 0 in a Hashtable.
		/// </summary>
		private void purchaseBtn()
		{
				Hashtable dic = new Hashtable ();
				dic.Add ("type", 0);
				dic.Add ("index", 0);
				dic.Add ("item_id", 0);
				AppFacade.getInstance ().SendNotification ("sBuyTreasure", dic);
				
		}
		
		/// <summary>
		/// Converts a Unix time in seconds to "Year.Month.Day". Appending seven zeros multiplies by
		/// 10,000,000, the number of 100-ns ticks in a second, so "86400" becomes 864,000,000,000
		/// ticks, exactly one day added to the 1970 epoch converted to local time. Month and day
		/// are not zero-padded, and long.Parse throws on non-digit input.
		/// </summary>
		string GetNoralTime2(string timeStamp)
		{
				System.DateTime _androidTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); 
				long lTime = long.Parse(timeStamp + "0000000"); 
				TimeSpan toNow = new TimeSpan(lTime); 
				DateTime dtResult = _androidTime.Add(toNow); 
				string hour = dtResult.Hour < 10 ? "0"+dtResult.Hour :dtResult.Hour.ToString();
				string minute = dtResult.Minute < 10 ? "0"+dtResult.Minute : dtResult.Minute.ToString();
				return dtResult.Year +"."+ dtResult.Month + "." + dtResult.Day;
		}
		string _des;
		/// <summary>
		/// Stores the full shop reply and clears the refresh and buy replies, so showUIEffect falls
		/// back to data(); the drawing itself runs 0.2 s later through Invoke("data").
		/// </summary>
		public void setData(Proto51400154 _data154)
		{
				_data156 = null;
				_data155 = null;
				data154 = _data154;
				times = data154.tick;
				// i_type ends up as the last entry's type; data() recomputes it in any case.
				for(int i = 0; i < _data154.item_set.Count; i++)
				{
						i_type = data154.item_set[i].type;
				}
				Invoke("data", 0.2f);
		}
		/// <summary>
		/// Redraws from data154: price, activity dates, countdown, showcase cells, award package
		/// and shop slots. data154 must already be set, since nothing here checks it.
		/// </summary>
		void data()
		{
				_des = "";
				i_btn__price = data154.price;
				if(refreshBtnLabel1 != null)
				refreshBtnLabel1.text = i_btn__price.ToString();
				if(activityTiem != null)
				activityTiem.text = "[u][52360b]" + LanUtil.getValue("101113") + GetNoralTime2(data154.start.ToString()) + "-" + GetNoralTime2(data154.stop.ToString())+"[-]";
				if(countdownLabel != null)
				countdownLabel.text = "[u][ff0000]" + LanUtil.getValue("111007") + TimeTransform.getInstance ().transSeconds3 (times, true) + "[-]";
				setCountDown(times);
				// Old effects are destroyed before new ones are made, so repeated calls do not
				// stack effects on the same cell.
				foreach (UIEffect item in effectLeftList) {
						var i = item;
						UnityEngine.Object.Destroy (i.gameObject);
				}
				effectLeftList.Clear();
				foreach(UIEffect item in effectlist) {
						var i = item;
						UnityEngine.Object.Destroy(i.gameObject);
				}
				effectlist.Clear();
				for (int i = 0; i < data154.jewel_id.Count; i++) {
						if(i < imageList.Count){
						ToolVO vo = MoreUtil.getVoById (data154.jewel_id [i].id.ToString ());
						vo.counts = 0;	//设置数量
						vo.bind = data154.jewel_id [i].bind;	//绑定状态
						vo.index = i;
						imageList [i].Value = vo;	//为物品设置信息
						// Both branches create the effect; with b_fx false it starts hidden so
						// showUIEffect can reveal it.
						if(!b_fx)
						{
								UIEffect effectGo = UICreate.createEffect (imageList[i].gameObject, UrlManager.ModelPath ("GUI_qianghua_gold", "effects/equipEffect"), 0f, 0, 0f);
								effectGo.gameObject.SetActive(false);
								effectLeftList.Add(effectGo);
								
						}
						else{
						UIEffect effectGo = UICreate.createEffect (imageList[i].gameObject, UrlManager.ModelPath ("GUI_qianghua_gold", "effects/equipEffect"), 0f, 0, 0f);
						effectLeftList.Add(effectGo);
						
						}
			}
						
				}
				// Builds one description across all awards, one colored line each joined by
				// newlines, with the color taken from ToolUtil.QuasInt[vo1.color]. Each pass
				// rewrites the package cell, so the last award's ToolVO stays shown and carries
				// the full text; with no awards the cell keeps its previous value.
				for (int i2 = 0; i2 < data154.awards.Count; i2++) {
						ToolVO vo1 = MoreUtil.getVoById (data154.awards [i2].id.ToString ());
						vo1.counts = 0;	
						if (i2 >= 1)
								_des = _des + "\n" + FontConfig.makeColorStr (vo1.name + data154.awards [i2].amount + "个", ToolUtil.QuasInt [vo1.color]);
		else
				_des += FontConfig.makeColorStr (vo1.name + data154.awards [i2].amount + "个", ToolUtil.QuasInt [vo1.color]);
						vo1.des = _des;
						vo1.use_lvl = 1;
						vo1.name = LanUtil.getValue(111014);
						vo1.type = 3004;
						vo1.url = UrlManager.ModuleAtlasPath ("BaoGe","Package","uiatlas");//Package
						if(PackageImage!=null)
						PackageImage.Value = (vo1);
				}
	

				// Both totals restart so the loop below sums only this reply.
				i_type = 0;
				i_buy_price = 0;
				for(int j = 0; j < data154.item_set.Count; j++)
				{
						if(j < treasureItemList.Count){
						// Positive ids carry amount, binding and sale price into the slot and
						// count toward i_buy_price; other ids take the branch below, passed with a
						// true flag.
						if(data154.item_set[j].id > 0)
						{
								ToolVO vo = MoreUtil.getVoById(data154.item_set[j].id.ToString());
								vo.counts = data154.item_set[j].amount;
								vo.bind = data154.item_set[j].bind;
								vo.index = j;
								vo.goldPrice = data154.item_set[j].sale_price;
								i_buy_price += data154.item_set[j].sale_price;
								treasureItemList[j].SetData(data154.item_set[j].type,data154.item_set[j].price,data154.item_set[j].sale_price, vo, false);
								if(data154.item_set[j].type >= 1)
								{
										i_type = data154.item_set[j].type;
										if(!b_fx)
										{
												UIEffect effectGo = UICreate.createEffect (treasureItemList[j].gameObject, UrlManager.ModelPath ("GUI_qianghua_gold", "effects/equipEffect"), 0, 20, 0f);
												effectGo.gameObject.SetActive(false);
												effectlist.Add(effectGo);
										}
										else{
										UIEffect effectGo = UICreate.createEffect (treasureItemList[j].gameObject, UrlManager.ModelPath ("GUI_qianghua_gold", "effects/equipEffect"), 0, 20, 0f);
										effectlist.Add(effectGo);
										}
								}
							}
						else
						{
								// A non-positive id is read as text without its first character,
								// which for a negative id is the minus sign: -1234 looks up item
								// 1234. The slot gets a zero count and bound state, and any
								// existing gold effect child on it is hidden.
								ToolVO vo = MoreUtil.getVoById(data154.item_set[j].id.ToString().Substring(1,data154.item_set[j].id.ToString().Length - 1));
								vo.counts = 0;
								vo.bind = ToolUtil.BINDED;
								vo.index = j;
								treasureItemList[j].SetData(data154.item_set[j].type,data154.item_set[j].price,data154.item_set[j].sale_price, vo, true);
								if(data154.item_set[j].type >= 1)
								{
										i_type = data154.item_set[j].type;
										if(treasureItemList[j].transform.Find("GUI_qianghua_gold") != null)
										treasureItemList[j].transform.FindChild("GUI_qianghua_gold").gameObject.SetActive(false);
								}
						}}
				}
				if(goldTextLabel != null)
				goldTextLabel.text = PlayerData.getInstance ().data.moneyData.gold.ToString ();
				
		}
		/// <summary>
		/// Applies a refresh reply: stores it, clears the buy reply, resets i_type, i_buy_price and
		/// b_special, and records the refresh count. Only slot effects are rebuilt; showcase
		/// effects stay as they are. Slots whose id is not positive keep their previous contents.
		/// goldTextLabel is not null-checked, so InitUI must have run first.
		/// </summary>
		public void updateSetData(Proto51400155 data155)
		{
				_data156 = null;
				_data155 = data155;
				i_type = 0;
				i_buy_price = 0;
				b_special = true;
				i_refurbish_count = data155.count;
				if(effectlist!=null)
				{
						foreach(UIEffect item in effectlist) {
								var i = item;
								UnityEngine.Object.Destroy(i.gameObject);
						}
						effectlist.Clear();
				}

				for(int i = 0; i < data155.item_set.Count; i++)
				{
						if(i < treasureItemList.Count){
						if(data155.item_set[i].id > 0)
						{
								ToolVO vo = MoreUtil.getVoById(data155.item_set[i].id.ToString());
								vo.counts = data155.item_set[i].amount;
								vo.bind = data155.item_set[i].bind;
								vo.index = i;
								vo.goldPrice = data155.item_set[i].sale_price;
								i_buy_price += data155.item_set[i].sale_price;
								treasureItemList[i].SetData(data155.item_set[i].type,data155.item_set[i].price, data155.item_set[i].sale_price, vo, false);
							refreshBtn2();
								if(data155.item_set[i].type >= 1)
								{
										i_type = data155.item_set[i].type;
										if(!b_fx)
										{
												UIEffect effectGo = UICreate.createEffect (treasureItemList[i].gameObject, UrlManager.ModelPath ("GUI_qianghua_gold", "effects/equipEffect"), 0, 20, 0f);
												effectGo.gameObject.SetActive(false);
												effectlist.Add(effectGo);
										}
										else{
										UIEffect effectGo = UICreate.createEffect (treasureItemList[i].gameObject, UrlManager.ModelPath ("GUI_qianghua_gold", "effects/equipEffect"), 0, 20, 0f);
										effectlist.Add(effectGo);
										}
								}

						}
					}
				}
				goldTextLabel.text = PlayerData.getInstance ().data.moneyData.gold.ToString ();
				
		}
		/// <summary>
		/// Applies a purchase reply without recreating effects: for slots of type 1 or more, the
		/// existing "GUI_qianghua_gold" child is shown when the id is positive and hidden
		/// otherwise. Non-positive ids use the same minus-sign stripping as data().
		/// </summary>
		public void updateBuyInfo(Proto51400156 data156)
		{
				_data155 = null;
				_data156 = data156;
				i_type = 0;
				i_buy_price = 0;
				for(int i = 0; i < data156.item_set.Count; i++)
				{
						if(i < treasureItemList.Count){
						if(data156.item_set[i].id > 0)
						{
								ToolVO vo = MoreUtil.getVoById(data156.item_set[i].id.ToString());
								vo.counts = data156.item_set[i].amount;
								vo.bind = data156.item_set[i].bind;
								vo.index = i;
								vo.goldPrice = data156.item_set[i].sale_price;
								i_buy_price += data156.item_set[i].sale_price;
								treasureItemList[i].SetData(data156.item_set[i].type,data156.item_set[i].price, data156.item_set[i].sale_price, vo, false);
								if(data156.item_set[i].type >= 1)
								{
										i_type = data156.item_set[i].type;
										if(treasureItemList[i].transform.Find("GUI_qianghua_gold") != null)
										treasureItemList[i].transform.FindChild("GUI_qianghua_gold").gameObject.SetActive(true);
								}

						}
						else
						{		
										ToolVO vo = MoreUtil.getVoById(data156.item_set[i].id.ToString().Substring(1,data156.item_set[i].id.ToString().Length - 1));
										vo.counts = 0;
										vo.bind = ToolUtil.BINDED;
										vo.index = i;
										treasureItemList[i].SetData(data156.item_set[i].type,data156.item_set[i].price, data156.item_set[i].sale_price, vo, true);
										if(data156.item_set[i].type >= 1)
										{
												if(treasureItemList[i].transform.Find("GUI_qianghua_gold") != null)
												treasureItemList[i].transform.FindChild("GUI_qianghua_gold").gameObject.SetActive(false);
										}
								
						}
					}
				}
				goldTextLabel.text = PlayerData.getInstance ().data.moneyData.gold.ToString ();
				
		}
		
		/// <summary>
		/// Stores the seconds and shows them; the repeating tick starts only when times is positive
		/// and countDown is not already scheduled, so a call made while counting only replaces
		/// times.
		/// </summary>
		private void setCountDown(int sec){
				
				times = sec;
				if (times > 0)
				{
				if(countdownLabel != null)
				countdownLabel.text = "[u][ff0000]" + LanUtil.getValue(111007) + TimeTransform.getInstance ().transSeconds3(times, true) + "[-]";
			
				}
				if(times > 0 && !IsInvoking("countDown"))
				{
						// CancelInvoke with no name cancels every pending Invoke on this
						// component, including a scheduled "data" call.
						stopCountDown();
						InvokeRepeating("countDown", 1f, 1f);
				}
		}
		
		/// <summary>
		/// Runs each second: it decrements while above zero and cancels itself once it sees zero.
		/// With times 2 the label shows 1, then 0, and the third tick stops the repeat.
		/// </summary>
		private void countDown()
		{
				if(times <= 0)
				{
						stopCountDown();
				}
				else{
						times--;
				}
				countdownLabel.text = "[u][ff0000]" + LanUtil.getValue(111007) + TimeTransform.getInstance ().transSeconds3(times, true) + "[-]";
				
		}
		
		private void stopCountDown(){
				CancelInvoke();
		}
		/// <summary>
		/// Stores the reply in the static field even before the labels exist, so InitUI can apply
		/// it later. frequencyLabel2 shows fresh_count in red, then "/" and total_count, e.g. 3 and
		/// 10 give 3/10.
		/// </summary>
		public void setRefurbishInfo(Proto80100120 data120)
		{
				_data120 = data120;
				if(frequencyLabel2 != null)
				frequencyLabel2.text = "[ff0000]" + data120.fresh_count + "[-][52360b]/" + data120.total_count + "[-]";
				if(frequencyLabel3 != null)
				frequencyLabel3.text = string.Format( LanUtil.getValue(111009), ConvertText(data120.lvl));
				if(lblRecordLabel != null)
				setRecord (data120.record);
		}
		
		
		/// <summary>
		/// Splits lvl at 1000: 2035 gives "2转35", while 85 gives "85".
		/// </summary>
		public string ConvertText(int lvl)
		{
				int zslvl = lvl / 1000;
				int tempLvl = lvl % 1000;
				if (zslvl > 0)
						return string.Format ("{0}转{1}", zslvl, tempLvl);
				
				return tempLvl.ToString ();
		}
		
		/// <summary>
		/// Shows at most the last five records: with eight, indexes 3–7 are formatted, each passed
		/// its original index. An empty list clears the label.
		/// </summary>
		public void setRecord(List<ProtoDivineRecord> list) {
				lblRecordLabel.text = "";
				string overall = "";
				if (list.Count > 5)
				{
						for (int i = list.Count - 5; i < list.Count; i++)
						{
								string temp = TreasureUtil.recordTreasure (list [i], i);
								overall = LanUtil.StringProfile (overall, temp);
						}
						lblRecordLabel.text = overall;
				}
				else
				{
						for (int i = 0; i < list.Count; i++)
						{
								string temp = TreasureUtil.recordTreasure (list [i], i);
								overall = LanUtil.StringProfile (overall, temp);
						}
						lblRecordLabel.text = overall;
				}
		}
		/// <summary>
		/// Clears b_fx so later rebuilds create hidden effects, then hides every current one.
		/// </summary>
		public void hideUIEffect()
		{
				b_fx = false;
				foreach(UIEffect item in effectLeftList) {
						var i = item;
						i.gameObject.SetActive(false);
				}
				foreach(UIEffect item in effectlist) {
						var i = item;
						i.gameObject.SetActive(false);
				}
		}
		/// <summary>
		/// Sets b_fx and redraws from the latest stored reply, checking the buy reply first, then
		/// the refresh reply, and otherwise calling data(). In the first two cases showcase effects
		/// are switched on here, because only data() recreates them.
		/// </summary>
		public void showUIEffect()
		{
				b_fx = true;
				if(_data156 != null)
				{
						updateBuyInfo(_data156);
						foreach (UIEffect item in effectLeftList) {
								var i = item;
								i.gameObject.SetActive(true);
						}
				}
				else if(_data155 != null)
				{
						// b_btn is cleared so this redraw does not raise the paid refresh popup
						// through refreshBtn2().
						b_btn = false;
						updateSetData(_data155);
						foreach(UIEffect item in effectLeftList) {
								var i = item;
								i.gameObject.SetActive(true);
						}
				}
				else
				{
						data();
				}

		}
		private void OnCloseClick(GameObject go)
		{
				
				destroy ();
		}
		/// <summary>
		/// Releases the atlas texture set by InitUI, removes the mediator and both atlas resources,
		/// and clears instance before the base teardown.
		/// </summary>
		public override void destroy ()
		{
				Resources.UnloadAsset (atlas.texture);
				/********将用到的按钮引用之前的图集释放********/
				if(btn_board1 != null && btn_board1.atlas != null)Resources.UnloadAsset(btn_board1.atlas.texture);
				AppFacade.getInstance ().RemoveMediator ("TreasureGeMediator");
				LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("BaoGe", "uiatlas"));
				LoadManager.getInstance().removeResource(UrlManager.ModelPath("treasure", "uiatlas"));
				instance = null;
				base.destroy ();
		}
		
		/// <summary>
		/// Opens an info window with text 111015 when the open-time label is clicked.
		/// </summary>
		private void onTips(GameObject go)
		{
				
				IntroduceWindow.getInstance (LanUtil.getValue ("111015"), -1).show ();
		}
}
