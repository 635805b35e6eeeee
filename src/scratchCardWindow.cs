/*
 * Runs a scratch-card lottery window. OnStart registers a mediator and loads the module atlas, and
 * its callback InitUI builds a 2×6 grid of cells, a hidden cover layer, a winners log, a
 * three-item prize preview and the scratch-all and exchange-all buttons, then requests the current
 * state. Server data comes in through the public methods: setData fills the whole board and starts
 * the activity countdown, returnEvolution and returnALLBtnEvolution update only the cells named in
 * the reply after playing an effect, and returnTweenReset slides the cover over the board before
 * reset clears it. The b_clickItem flag gates both buttons: it is cleared when a request goes out
 * and set again once a reply has been applied. The static fields expose the open window and keep
 * winner records that arrive before the UI exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class scratchCardWindow : Window {

	/// <summary>
	/// Set in OnStart and cleared to null in destroy.
	/// </summary>
	public static scratchCardWindow instance;
	UIAtlas atlas;
	UISprite downBG; 
	/// <summary>
	/// Filled with twelve cells in InitUI; index i is matched to position i of setData's
	/// raffle_list and to raffle_id in later scratch replies.
	/// </summary>
	private List<scratchLotteryItem> scratchLotteryList = new List<scratchLotteryItem>();
	private List<ToolImage> imageList = new List<ToolImage>();
	/// <summary>
	/// Reset to 0 by setData and reset and raised once per opened ticket; scratch-all is refused
	/// once it reaches 12.
	/// </summary>
	private int number = 1; //已刮取数量
	private int ChangeGold = 0;//一键兑奖金币数量
	private int itemId = 0;  //单个兑奖道具id
	/// <summary>
	/// Overwritten by every reply that carries free_times, and subtracted from the scratch-all cost
	/// in onBtnClick.
	/// </summary>
	public int FreeShavePrize = 0; //每日免费刮取次数
	public int ShavePrizeGold = 0; //一次刮取金币
	public bool b_clickItem = true; //是否能点击（点击刮奖时为ture，一次兑奖时为false）
	/// <summary>
	/// Cover layer inside a soft-clipped panel; it rests at y 80, outside the clip region, and
	/// returnTweenReset slides it down over the board.
	/// </summary>
	UISprite ScratchAreaBg2;

	UILabel activityTiem;  //活动时间
	UILabel activityCountdown;  //活动倒计时
	UILabel lblRecordLabel;
	UILabel gratisNumber;  //可免费刮取标签
	UILabel gratisTiem;  //刷新次数
	UILabel useGoldText1;
	UILabel useGoldText2;
	UILabel goldTextLabel;

	scratchLotteryItem scratchLottery;
	/// <summary>
	/// Seconds left in the activity, taken from setData and lowered by one on each CountDown tick.
	/// </summary>
	private int leftTime ;
	/// <summary>
	/// Tickets from the latest scratch reply, read later by both LoadAnimation and
	/// returnAssignment.
	/// </summary>
	private List<Proto.ProtoScratchTicket> raffle_list = new List<Proto.ProtoScratchTicket>();
	/// <summary>
	/// Static cache of the latest winners list, so InitUI can apply it even if it arrived before
	/// the record label was built.
	/// </summary>
	public static Proto.Proto80100122 _data122 = null;

	#region 初始化
	/// <summary>
	/// InitUI runs only after the atlas has loaded, so the labels and lists it creates are null
	/// until then; the preview notification is sent without waiting for it.
	/// </summary>
	protected override void OnStart()
	{
		instance = this;
		setSize(980,580);
		base.closeBtn.gameObject.SetActive(false);

		AppFacade.getInstance().RegisterMediator(new scratchCardMediator(this));
		 
		LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("scratchCard", "", "uiatlas").Replace("?", ""), InitUI);
		AppFacade.getInstance().SendNotification( "rPrizeListPreview" );
	}
	
	private void InitUI(LoadParam param){
	
		content.transform.localPosition = new Vector3(0f, -35f, 0f);
		
		atlas = param.uiatlas;

		setBGStyle("defaultBaseboard2");
		
		CustomInlayButton closeBtn = UICreate.createCustomInlayButton(content, "closeBtn", "closeButton", "closeButton", "", 975, 35);
		closeBtn.setDepth(10);
		closeBtn.onClick = delegate(GameObject go){
					destroy();
				};

		UIAtlasSimpleBg titleBg2 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("BaoGe","titleBg2","uiatlas"), 66f, -74f, 1, 1,0f);
		titleBg2.SetDimensions(30, 108);
		titleBg2.depth = 1;

		UISprite titleSprite = UICreate.createUISprite(content, "title", 491f, 42f);
		titleSprite.SetDimensions(282, 40);
		titleSprite.depth = 2;

		#region 活动时时间
		activityTiem = UICreate.createLabel(content, LanUtil.getValue("112201") , 0, 0, 100, 30, 20);
		activityTiem.depth = 3;
		activityTiem.name = "activityTiem";
		activityTiem.fontSize = 20;
		activityTiem.transform.localPosition = new Vector3(35f, -20f);

		activityCountdown = UICreate.createLabel(content, LanUtil.getValue("112202"), 0, 0, 100, 30, 20);
		activityCountdown.depth = 3;
		activityCountdown.name = "activityCountdown";
		activityCountdown.fontSize = 20;
		activityCountdown.pivot = UIWidget.Pivot.Right;
		activityCountdown.transform.localPosition = new Vector3(945f, -20f);
		#endregion

		#region 刮奖板
		UISprite boardFrame = UICreate.createUISprite(content, "boardFrame", 490f, -137f);  //边框
		boardFrame.SetDimensions(940, 284);
		
		UISprite ScratchAreaBg = UICreate.createUISprite(content, "ScratchAreaBg", 490f, -145f, null, atlas);  //刮刮面板背景
		ScratchAreaBg.SetDimensions(918, 214);
		ScratchAreaBg.depth = 1;

		#region 刮奖格
		GameObject scratchLotteryObj = new GameObject();
		scratchLotteryObj.name = "scratchLotteryObj";
		scratchLotteryObj.transform.parent = content.transform;
		scratchLotteryObj.transform.localScale = new Vector3(1f, 1f, 1f);
		scratchLotteryObj.transform.localPosition = new Vector3(487f, -148f, 0f);
		// Two rows of six: cell i sits at x = -374 + 151·(i mod 6), with y 55 for i < 6 and -45
		// otherwise; for example, cell 8 lands at (-72, -45).
		for (int i = 0; i < 12; i++)
		{
			GameObject obj = new GameObject();
			scratchLottery = obj.AddComponent<scratchLotteryItem>();
			obj.gameObject.layer = scratchLotteryObj.layer;
			obj.transform.parent = scratchLotteryObj.transform;
			obj.transform.localScale = Vector3.one;
			if (i < 6) scratchLottery.setLocation(-374 + (i * 151),   55f);
			else scratchLottery.setLocation(-374 + ((i-6) * 151),   -45f);
			scratchLottery.name = i.ToString();
			scratchLotteryList.Add(scratchLottery);
		}
		#endregion
		
		#region 刮开部分的裁剪层
		GameObject ScratchAreaBg2GameObject = new GameObject();
		ScratchAreaBg2GameObject.transform.parent = content.transform;
		ScratchAreaBg2GameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		ScratchAreaBg2GameObject.transform.localPosition = new Vector3(5f, 0f, 0f);
		UIPanel ScratchAreaBg2Panel = ScratchAreaBg2GameObject.AddComponent<UIPanel>();
		// The clip region is centred at y -146 with height 224, so it shows y -258 to -34; the
		// cover at y 80 (spanning -27 to 187) is fully clipped until it is tweened to -145.
		ScratchAreaBg2Panel.baseClipRegion = new Vector4(483f, -146f, 974f, 224f);
		ScratchAreaBg2Panel.clipping = UIDrawCall.Clipping.SoftClip;
		ScratchAreaBg2Panel.depth = ScratchAreaBg.depth + 20;
		
		ScratchAreaBg2 = UICreate.createUISprite(ScratchAreaBg2Panel.gameObject, "ScratchAreaBg", 485, 80f, null, atlas);  //刮刮面板背景2
		ScratchAreaBg2.SetDimensions(918, 214);
		ScratchAreaBg2.depth = 10;//这是为了碰撞体的准确，实际上ScratchAreaBg2的深度与ScratchAreaBg是一样的
		
		// The collider matches the 918×214 cover sprite, so it spans the whole board area while
		// the cover is active.
		BoxCollider ScratchAreaBg2Collider = ScratchAreaBg2.gameObject.AddComponent<BoxCollider>();
		ScratchAreaBg2Collider.size = new Vector3(918,214);
		
		// Twelve cover tiles of 118×92, using the same 151 spacing as the cells but 3 units
		// further left and 3 lower.
		for (int i = 0; i < 12; i++)
		{
			UISprite scratchArea2 = UICreate.createUISprite(ScratchAreaBg2.gameObject, "ScratchArea0", 485f, -145f, null, atlas);  //刮刮面板
			scratchArea2.gameObject.layer = ScratchAreaBg2.gameObject.layer;
			scratchArea2.transform.parent = ScratchAreaBg2.transform;
			scratchArea2.transform.localScale = Vector3.one;
			scratchArea2.SetDimensions(118, 92);
			if (i < 6)scratchArea2.transform.localPosition = new Vector2(-377 + (i * 151),52);
			else scratchArea2.transform.localPosition = new Vector2(-377 + ((i-6) * 151),-48);
			scratchArea2.name = "scratchLottery" + i.ToString();
			scratchArea2.depth = 11;
		}
		// Stays hidden until returnTweenReset activates it.
		ScratchAreaBg2.gameObject.SetActive(false);
		#endregion

		#endregion

		UISprite scratchArea = UICreate.createUISprite(content, "defaultBaseboard1", 491f, -405f);  //最底下的板
		scratchArea.SetDimensions(935, 237);

		UISprite baseBoardLeft = UICreate.createUISprite(content, "bottomplate", 218f, -372f);   //最底板
		baseBoardLeft.SetDimensions(372,155);
		baseBoardLeft.depth =1;
		#region 最底板左边
		UISprite titleBg7Left = UICreate.createUISprite(baseBoardLeft.gameObject, "titleBg7",0, 50f);   
		titleBg7Left.SetDimensions(370, 34);
		titleBg7Left.depth =2;

		UISprite titleBg3Left = UICreate.createUISprite(baseBoardLeft.gameObject, "titleBg3",-65, 50f, null, atlas);   //↓
		titleBg3Left.SetDimensions(10, 20);
		titleBg3Left.depth =3;

		UISprite titleBg3Right = UICreate.createUISprite(baseBoardLeft.gameObject, "titleBg3", 65, 50f, null, atlas);   //↓
		titleBg3Right.SetDimensions(10, 20);
		titleBg3Right.depth =3;
		titleBg3Right.transform.localScale = new Vector3(-1,1,1);
		
		UILabel tilteLabelLeft = UICreate.createLabel(baseBoardLeft.gameObject, LanUtil.getValue("112203") , 0, 0, 100, 30, 20);
		tilteLabelLeft.depth = 3;
		tilteLabelLeft.name = "winningTitle";
		tilteLabelLeft.fontSize = 20;
		tilteLabelLeft.pivot = UIWidget.Pivot.Center;
		tilteLabelLeft.effectStyle = UILabel.Effect.Outline;
		tilteLabelLeft.effectColor = new Color32(137,46,21,255);
		tilteLabelLeft.color = new Color32(254,231,167,255);
		tilteLabelLeft.transform.localPosition = new Vector3(0f, 49f);

		//需要一个世界公告的标签 （中奖记录）
		lblRecordLabel = UICreate.createLabel(baseBoardLeft.gameObject, "", -173, 20, 100, 30, 20);
		lblRecordLabel.name = "lblRecord";
		lblRecordLabel.pivot = UIWidget.Pivot.TopLeft;
		lblRecordLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		lblRecordLabel.spacingY = 5;
		lblRecordLabel.SetDimensions(354, 102);
		lblRecordLabel.effectStyle = UILabel.Effect.None;
		lblRecordLabel.depth = 3;
		lblRecordLabel.fontSize = 20;

		// With a TopLeft pivot the label extends right and down from its origin, so the collider
		// centre is offset by half its size: (177, -51) for 354×102.
		BoxCollider lblRecordLabelBoxCollider = lblRecordLabel.gameObject.AddComponent<BoxCollider>();
		lblRecordLabelBoxCollider.size = new Vector3(lblRecordLabel.width, lblRecordLabel.height);
		lblRecordLabelBoxCollider.center = new Vector3(lblRecordLabel.width /2, lblRecordLabel.height /-2);

		lblRecordLabel.gameObject.AddComponent<chatLinkEvent>().parent = lblRecordLabel.gameObject;
		lblRecordLabel.gameObject.GetComponent<chatLinkEvent>().SetBaoGe();
		#endregion

		#region 最底板右边
		UISprite baseBoardright = UICreate.createUISprite(content, "bottomplate", 772f, -372f);   //最底板
		baseBoardright.SetDimensions(364,155);
		baseBoardright.depth =1;
		
		UISprite titleBg7right = UICreate.createUISprite(baseBoardright.gameObject, "titleBg7",0, 51f);   
		titleBg7right.SetDimensions(356, 34);
		titleBg7right.depth =2;

		UISprite winningPreviewlabelright = UICreate.createUISprite(baseBoardright.gameObject, "prizePreview",0, 51f, null, atlas);   //↓
		winningPreviewlabelright.SetDimensions(100, 28);
		winningPreviewlabelright.depth =3;
		
		// Preview slots at x -95, 0 and 95; setData fills them by index from item_list.
		for (int i = 0; i < 3; i++)
		{
			ToolImage itemImage = UICreate.create<ToolImage>(baseBoardright.gameObject, 0, 0 , 0);
			itemImage.name = "itemImage";
			itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			itemImage.setLocation(-95f + (i * 95), -19f, 0);
			itemImage.setPackImageDepth(3); 
			itemImage.cellType = EnumCellType.DIVINE;
			imageList.Add(itemImage);
		}
		#endregion
		
		UISprite RightBg = UICreate.createUISprite(content, "PrizeList", 500f, -374f, null, atlas);   //图标背景
		RightBg.SetDimensions(208,138);
		RightBg.depth = 2;

		#region 获取按钮
		BoxCollider RightBgCollider = RightBg.gameObject.AddComponent<BoxCollider>();   
		RightBgCollider.size = new Vector3(125,110);

		// Clicking the preview background opens the prizeListPreview module.
		UIEventListener.Get(RightBgCollider.gameObject).onClick = delegate { 
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("prizeListPreview",0,ModuleParam.ACTION_AUTO));
		};
		#endregion
		
		gratisNumber = UICreate.createYellowLabel(content, "label", 0, 0, 100, 30, 20);
		gratisNumber.depth = 3;
		gratisNumber.name = "gratisNumber";
		gratisNumber.fontSize = 24;
		gratisNumber.overflowMethod = UILabel.Overflow.ResizeFreely;
		gratisNumber.transform.localPosition = new Vector3(432, -475f);
		gratisNumber.text = LanUtil.getValue(112206); 

		gratisTiem = UICreate.createYellowLabel(content, "label", 0, 0, 100, 30, 20);
		gratisTiem.depth = 3;
		gratisTiem.name = "gratisTiem";
		gratisTiem.fontSize = 20;
		gratisTiem.overflowMethod = UILabel.Overflow.ResizeFreely;
		gratisTiem.transform.localPosition = new Vector3(433, -505f);
		gratisTiem.text = LanUtil.getValue(112207);  

		#region 全部刮开按钮
		UISprite AllScratchBtnBG = UICreate.createUISprite(content, "moneyBtn",110, -485f);
		AllScratchBtnBG.SetDimensions(156,55);
		AllScratchBtnBG.name = "AllScratchBtn";
		AllScratchBtnBG.depth =1;
		BoxCollider AllBoxCollider = AllScratchBtnBG.gameObject.AddComponent<BoxCollider>(); 
		AllBoxCollider.size = new Vector3(156f, 55f);
		// Both buttons share onBtnClick, which dispatches on the GameObject name set above, so
		// renaming "AllScratchBtn" breaks the routing.
		UIEventListener.Get(AllBoxCollider.gameObject).onClick = onBtnClick;

		useGoldText1 = UICreate.createYellowLabel(AllScratchBtnBG.gameObject, "label", 0, 0, 100, 30, 20);
		useGoldText1.depth = 4;
		useGoldText1.effectStyle = UILabel.Effect.None;
		useGoldText1.pivot = UIWidget.Pivot.Center;
		useGoldText1.name = "useGoldText1";
		useGoldText1.transform.localPosition = new Vector3(0f, -1f);
		useGoldText1.text = LanUtil.getValue(112204); 
		#endregion

		#region 一键兑换
		UISprite changeBtnBG = UICreate.createUISprite(content, "moneyBtn", 327, -485f);
		changeBtnBG.SetDimensions(156,55);
		changeBtnBG.name = "ChangeBtn";
		changeBtnBG.depth =1;
		BoxCollider changeBtnBoxCollider = changeBtnBG.gameObject.AddComponent<BoxCollider>();
		changeBtnBoxCollider.size = new Vector3(156f, 55f);
		// Routed by the name "ChangeBtn" in the same way.
		UIEventListener.Get(changeBtnBoxCollider.gameObject).onClick = onBtnClick;

		UISprite useGoldIcon2 = UICreate.createMoneyIcon(changeBtnBG.gameObject, 3, 46f, 0f, -0.01f);
		useGoldIcon2.depth = 2;
		useGoldIcon2.name = "useGlodIcon2";

		useGoldText2 = UICreate.createYellowLabel(changeBtnBG.gameObject, "label", 0, 0, 100, 30, 20);
		useGoldText2.depth = 3;
		useGoldText2.effectStyle = UILabel.Effect.None;
		useGoldText2.pivot = UIWidget.Pivot.Left;
		useGoldText2.name = "useGoldText2";
		useGoldText2.transform.localPosition = new Vector3(-62f, -1f);
		useGoldText2.text =  LanUtil.getValue(112205); 
		#endregion

		#region 显示货币
		downBG = UICreate.createUISprite(content, "defaultBaseboard14",866, -500f); 
		downBG.SetDimensions(155, 30);
		downBG.name = "rightBg";
		downBG.depth =1;

		UISprite glodIcon = UICreate.createMoneyIcon(downBG.gameObject, 3, -58f, 0f, -0.01f);
		glodIcon.depth = 2;
		glodIcon.name = "glodIcon";

		goldTextLabel = UICreate.createLabel(downBG.gameObject, "", 0, 0, 100, 30, 20);
		goldTextLabel.depth = 3;
		goldTextLabel.effectStyle = UILabel.Effect.None;
		goldTextLabel.pivot = UIWidget.Pivot.Right;
		goldTextLabel.name = "goldTextLabel";
		goldTextLabel.transform.localPosition = new Vector3(72f, -1f);
		goldTextLabel.text = PlayerData.getInstance().data.moneyData.gold.ToString(); 
		#endregion

		// Sent only once every widget exists; the cached winners list is then reapplied in case it
		// arrived before lblRecordLabel was created.
		AppFacade.getInstance().SendNotification( "sGetscratchPrizeInfo" );
		if (_data122!=null)setWinningListInfo(_data122);
	}
	#endregion
	/// <summary>
	/// Overrides the base title text and moves it to the centre of the 980-wide window.
	/// </summary>
	protected override void OnLaterStart(){
		base.OnLaterStart();
		base.pTitleLable.text = "全民刮刮乐";
		base.pTitleLable.transform.localPosition = new Vector3(489,3,0);

	}
	/// <summary>
	/// Both cases return early while b_clickItem is false, which blocks repeat requests until a
	/// reply or reset sets it again.
	/// </summary>
	private void onBtnClick(GameObject go){
		switch(go.name){
			//一键刮开
		case "AllScratchBtn":
			if(b_clickItem == false) return;

			// All 12 cells are already opened, so only an alert is shown.
			if(number >= 12){
				OperateAlert.getInstance().show(LanUtil.getValue(112210));
				return;
			}

			bool boxValue = true;
			int useGold = 0;
			// Cost of the remaining paid cells: with 4 opened, 3 free and 20 gold each,
			// (12-4-3)*20 = 100; a negative result such as (12-10-5)*20 = -60 is shown as 0.
			useGold = (12 - number - FreeShavePrize) * ShavePrizeGold;//减去免费刮取次数
			// A missing key or a stored false shows the confirmation popup, and the request is
			// sent from its callback; a stored true skips the popup and sends straight away.
			if(!NoMoreTipsWindow.tipsDic2.TryGetValue("AllScratch",out boxValue) || boxValue == false){
				NoMoreTipsWindow.boxShow = true;
				NoMoreTipsWindow.showPopup("AllScratch", 
				                           string.Format(LanUtil.getValue(112211), (useGold <= 0? 0 : useGold)),
				     delegate(){
						AppFacade.getInstance().SendNotification("sAllScratch");
						// The flag is cleared only when the player confirms; cancelling leaves
						// both buttons usable.
						b_clickItem = false;
					}, null,LanUtil.getValue(100205),"");
			}else{
				AppFacade.getInstance().SendNotification("sAllScratch");
				b_clickItem = false;
			}
			break;
			//一键兑换
		case "ChangeBtn":
			if(b_clickItem == false) return;

			//开启不再弹出界面
			if(!NoMoreTipsWindow.tipsDic2.TryGetValue("Change",out boxValue) || boxValue == false){
				NoMoreTipsWindow.boxShow = true;
				NoMoreTipsWindow.showPopup("Change", 
				                           string.Format(LanUtil.getValue(112213), ChangeGold), 
				                           delegate(){
						AppFacade.getInstance().SendNotification("sChange");
						b_clickItem = false;
						}, null,LanUtil.getValue(100205),"");
			}else{
				AppFacade.getInstance().SendNotification("sChange");
				b_clickItem = false;
			}
			break;
		}
	}
	
	//返回信息
	public void setData(Proto.Proto51403901 data901){
		// Applies a full state snapshot: prices, countdown, free times, every cell and the preview
		// list, then re-enables the buttons.
		ShavePrizeGold = data901.once_gold;  //刮取金额
		ChangeGold = data901.exchange_gold;  //一键兑换金额
		leftTime = data901.left_activity_end_time;

		//活动结束时间
		activityTiem.text = "[00ff00]" +LanUtil.getValue("112201") 
						+ TimeTransform.getInstance().transSeconds15(data901.begin_time)+"~"
						+ TimeTransform.getInstance().transSeconds15(data901.end_time) ;

		//活动倒计时 
		activityCountdown.text = LanUtil.getValue("112202")+TimeTransform.getInstance().transSeconds1(data901.left_activity_end_time,false);   
		FreeShavePrize = data901.free_times;
		gratisNumber.text = string.Format(LanUtil.getValue(112206),data901.free_times);   //刮取次数
		gratisTiem.text = string.Format(LanUtil.getValue(112207),data901.inline_time);   //刷新时间

		useGoldText2.text = string.Format(LanUtil.getValue(112205),data901.exchange_gold);  //一键兑换价格
		goldTextLabel.text = PlayerData.getInstance().data.moneyData.gold.ToString();  //剩余金币

		// Cancelling first keeps repeated setData calls from stacking timers; the first tick runs
		// without delay.
		CancelInvoke("CountDown");
		InvokeRepeating("CountDown",0f,1);

		// Recounted from the snapshot rather than added to.
		number = 0;  //已刮取数量
		for(int i = 0; i < data901.raffle_list.Count; i++){
			ToolVO toolVO = new ToolVO();
			// Only the first award of each ticket is used; an id of 0 means no item, and the cell
			// receives null.
			if(data901.raffle_list[i].awards[0].id != 0){
				toolVO.id = data901.raffle_list[i].awards[0].id.ToString();
				// getVoById returns the object that is then used; the id set on the new ToolVO
				// only feeds this lookup.
				toolVO = MoreUtil.getVoById(toolVO.id);
				toolVO.counts = data901.raffle_list[i].awards[0].amount;
				toolVO.bind = data901.raffle_list[i].awards[0].bind;
			}else{
				toolVO = null;
			}

			// A raffle_status of 0 counts the ticket as scratched and passes its
			// open_raffle_status; any other status passes 0.
			if(data901.raffle_list[i].raffle_status == 0){
				number++;

				scratchLotteryList[i].SetData(toolVO,data901.raffle_list[i].open_raffle_status);
			}else{
				scratchLotteryList[i].SetData(toolVO,0);
			}
		}

		//预览列表
		for(int i = 0; i < imageList.Count; i++){
			ToolVO toolVO = new ToolVO();
			toolVO = MoreUtil.getVoById(data901.item_list[i].id.ToString());
			toolVO.counts = data901.item_list[i].amount;
			toolVO.bind= data901.item_list[i].bind;
			imageList[i].Value = toolVO;
		}
		b_clickItem = true;
	}
	
	#region 倒计时	
	/// <summary>
	/// With leftTime 62 the tick shows 61; the next tick reaches 60, stops the timer and shows
	/// zero.
	/// </summary>
	private void CountDown() {
		leftTime -= 1;
		
		if(leftTime > 60)activityCountdown.text = LanUtil.getValue("112202")+TimeTransform.getInstance().transSeconds1(leftTime,false);   

		if(leftTime <= 60){
			CancelInvoke("CountDown");
			activityCountdown.text = LanUtil.getValue("112202")+"0"+LanUtil.getValue(25) ;
		}
	}
	#endregion
	#region 刮取之后
	// 刮开某个格子的 显示
	public void returnALLBtnEvolution(Proto.Proto51403904 data904){  //一键刮开
		// Applies a scratch-all reply; free times, labels and gold are refreshed now, while the
		// cells are filled later.
		FreeShavePrize = data904.free_times;
		gratisNumber.text = string.Format(LanUtil.getValue(112206),data904.free_times);   //刮取次数
		gratisTiem.text = string.Format(LanUtil.getValue(112207),data904.online_time);   //刷新时间
		goldTextLabel.text = PlayerData.getInstance().data.moneyData.gold.ToString();  //剩余金币

		raffle_list.Clear();
		// Keeps the reply's own list, which LoadAnimation and returnAssignment read once they run.
		raffle_list = data904.raffle_list;

		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_gjq","effects"), LoadAnimation );
		// The effect bundle loads asynchronously, but the cells are filled after a fixed 0.1 s
		// whether or not it has finished.
		Invoke("returnAssignment",0.1f);
	}
	//2、刮取
	public void returnEvolution(Proto.Proto51403903 data903){
		
		// Applies a single-scratch reply with the same flow as returnALLBtnEvolution.
		FreeShavePrize = data903.free_times;
		gratisNumber.text = string.Format(LanUtil.getValue(112206),data903.free_times);   //刮取次数
		gratisTiem.text = string.Format(LanUtil.getValue(112207),data903.online_time);   //刷新时间
		goldTextLabel.text = PlayerData.getInstance().data.moneyData.gold.ToString();  //剩余金币

		// Stores the raffle_id of the first ticket in the reply.
		itemId = data903.raffle_list[0].raffle_id;
		
		raffle_list.Clear();
		raffle_list = data903.raffle_list;

		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_gjq","effects"), LoadAnimation );
		Invoke("returnAssignment",0.1f);
	}

	/// <summary>
	/// Unlike setData, this indexes cells by raffle_id and adds to number instead of recounting, so
	/// only the returned cells change.
	/// </summary>
	public void returnAssignment(){
		for(int i = 0; i < raffle_list.Count; i++){
			ToolVO toolVO = new ToolVO();
			if(raffle_list[i].awards[0].id != 0){
				toolVO.id = raffle_list[i].awards[0].id.ToString();
				toolVO = MoreUtil.getVoById(toolVO.id);
				toolVO.counts = raffle_list[i].awards[0].amount;
				toolVO.bind = raffle_list[i].awards[0].bind;
			}else{
				toolVO = null;
			}
			
			if(raffle_list[i].raffle_status == 0){
				number++;
				scratchLotteryList[raffle_list[i].raffle_id].SetData(toolVO,raffle_list[i].open_raffle_status);
			}else{
				scratchLotteryList[raffle_list[i].raffle_id].SetData(toolVO,0);
			}
		}
		b_clickItem = true;

	}

	/// <summary>
	/// Plays one copy of the effect on each cell named in raffle_list.
	/// </summary>
	private void LoadAnimation(LoadParam param){
		for(int i = 0; i < raffle_list.Count; i++){
			GameObject animation = (GameObject)Instantiate(param.assetbundle.Load("GUI_gjq",typeof(GameObject)));
			animation.transform.parent = scratchLotteryList[raffle_list[i].raffle_id].transform;
			animation.transform.localScale = Vector3.one;
			// z -100 puts the effect in front of the cell, and each copy is destroyed after one
			// second.
			animation.transform.localPosition = new Vector3(0,0,-100f);
			Destroy(animation.gameObject,1f);

		}
	}
	#endregion
	#region 面板动画
	/// <summary>
	/// Buttons stay disabled from here until reset runs at the end of the 0.5 s move.
	/// </summary>
	public void returnTweenReset(){
		b_clickItem = false;
		ScratchAreaBg2.gameObject.SetActive(true);
		Hashtable tweenHashtable = new Hashtable(); 
		tweenHashtable.Add("position",new Vector3(485f, -145f, 0f));
		tweenHashtable.Add("time",0.5f);
		tweenHashtable.Add("islocal",true);
		// iTween calls reset by name on this GameObject, so renaming the method breaks the
		// callback.
		tweenHashtable.Add("oncomplete","reset");  
		tweenHashtable.Add("oncompletetarget",this.gameObject);
		
		iTween.MoveTo(ScratchAreaBg2.gameObject, tweenHashtable);

	}	
	
	/// <summary>
	/// Clears every cell and returns the cover to its hidden rest position.
	/// </summary>
	private void reset(){
		number = 0;
		// One empty ToolVO is shared by all twelve cells.
		ToolVO toolVO = new ToolVO();
		foreach(scratchLotteryItem scratchLottery in scratchLotteryList)
		{
			scratchLottery.destroyItem();
			scratchLottery.SetData(toolVO, 0);
		}
		
		ScratchAreaBg2.gameObject.SetActive(false);
		// Back to y 80, outside the clip region, ready for the next slide.
		ScratchAreaBg2.transform.localPosition = new Vector3(485f, 80f, 0f);
		b_clickItem = true;
		goldTextLabel.text = PlayerData.getInstance().data.moneyData.gold.ToString();
	}
	#endregion
	#region 中奖信息
	/// <summary>
	/// 设置刮刮乐中奖名单信息(->800)
	/// </summary>
	/// <param name="data120">Data120.</param>
	public void setWinningListInfo(Proto.Proto80100122 data120)
	{
		_data122 = data120; //因为当前窗口Oner是在后面加载的，所以会导致最新记录丢失问题，需要有个容错性
		setRecord(data120.name_list);
	}

	/// <summary>
	/// 更换宝阁滚动条数据的方法
	/// </summary>
	/// <param name="list">数据</param>
	public void setRecord(List<Proto.ProtoDivineRecord> list) {
		// Each record is formatted with its index and folded into one string through
		// LanUtil.StringProfile.
		string data = "";
		
		for (int i = 0; i < list.Count; i++) {
			
			string str = TreasureUtil.recordscratchCard(list[i],i);
			data = LanUtil.StringProfile(data, str);
			
		}
		// Guarded because setWinningListInfo can run before InitUI has created the label.
		if (lblRecordLabel != null){
			lblRecordLabel.text = "";
			lblRecordLabel.text = data;
		}
		
	}
	#endregion
	#region 刮取时间
	//刮取时间
	public void setGratisTiem(Proto.Proto80100124 data124){
		// Updates only the free count; the label is guarded because this can arrive before InitUI.
		FreeShavePrize = data124.free_times;
		if (gratisNumber != null) gratisNumber.text = string.Format(LanUtil.getValue(112206),data124.free_times);   //刮取次数
	}
	#endregion
	
	public override void destroy ()
	{
		// Releases the atlas texture loaded in OnStart, then removes the mediator, the module
		// resources and the static instance.
		Resources.UnloadAsset(atlas.texture);
		AppFacade.getInstance().RemoveMediator("scratchCardMediator");
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("BaoGe", "uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("treasure", "uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("scratchCard", "uiatlas"));
		instance = null;
		// The countdown is stopped before base.destroy so no further ticks reach the labels.
		CancelInvoke("CountDown");
		base.destroy ();
	}

}
