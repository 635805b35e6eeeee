/*
 * A list cell for one betting match in the event. createChildren loads the "towardsWelkin" config,
 * turns its voteMoney list into strings for two amount popups, and InitUI builds the widgets.
 * setData takes a VoteData, rebuilds the rotating attacker model, fills name, power, totals and
 * button states, writes the title countdown and rebuilds the defender list from the shared
 * TowardsWelkinVO.data. A once-per-second OnFrame invoke counts leftTime down. The button handlers
 * send notifications through AppFacade (a vote with side and amount, a watch request, or a window
 * open). clean stops the timer and releases the model, sprites and labels.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class VoteCell : DragListCell
{
	/// <summary>
	/// Loaded once in createChildren; read for voteMoney, the "lines" text and fight names keyed by
	/// vote count.
	/// </summary>
	private Dictionary<string, object> config;//动态数据
	
	private string title;//龙纹之城
	private UILabel titleLabel;//龙纹之城
	private UISprite playerBg;//玩家背景
	private RotationPlayer rotationPlayer;//玩家旋转对战
	private VoteData voteData;
	private UILabel playerName;//玩家名
	private UISprite nameBg;//玩家背景
	private UISprite playerAttack;//玩家战力
	private UILabel forceText;
	
	private UIAtlasSimpleBg vsSprite;//VSSprite
	
	private Button watchBtn;
	private Button rankBtn;
	
	private UISprite listBg;
	
	private Button voteBtn1;
	private UILabel totalMoney1;//投票总金额1
	private UISprite copper;//铜钱
	private PopupList p1;//下拉框
	
	private PopupList p2;//下拉框
	private Button voteBtn2;
	private UILabel totalMoney2;//投票总金额2
	
	private UISprite blackBg;//黑色背景
	private UIAtlasSimpleBg win;//胜利
	
	private Hashtable table;//参数表
	
	private UIGrid grid;//网格
	private List<MenuListVO> defencerVoList;
	private List<UILabel> labelList;
	private List<UILabel> forceList;
	
	/// <summary>
	/// The bet amounts as strings, shared by both popup lists.
	/// </summary>
	private List<object> strList;//规格化list
	
	private string fightName;//名称
	/// <summary>
	/// Seconds left on the countdown, copied from VoteData and decremented by OnFrame.
	/// </summary>
	private int leftTime;
	
	protected override void createChildren(){
		config = ConfigManager.getInstance().getMiniJson("towardsWelkin");
		
		labelList = new List<UILabel>();
		forceList = new List<UILabel>();
		strList = new List<object>();
		// Each config amount is turned into a string with ToString, so a numeric 100 becomes "100"
		// in the popups; this must run before InitUI, which builds the popups from strList.
		List<object> voteMoneys = JsonUtil.getMiniObject(config, "voteMoney") as List<object>;
		int len = voteMoneys.Count;
		for(int i = 0; i < len; i++){
			strList.Add(voteMoneys[i].ToString());
		}
		
		// A format string whose three placeholders receive the fight name, seconds left and the
		// config "lines" text in setData and OnFrame.
		title = LanUtil.getValue(107592);
		InitUI();
	}
	
	private void InitUI(){
		//底板1
		UICreate.createSimpleBg(gameObject ,UrlManager.GetImagesPath("others/view_bg.png") , -148, -177);//背景
		//底板2
		UICreate.createUISprite(gameObject, "playerBg", -150, -355);
		//玩家名字背景
		nameBg = UICreate.createUISprite(gameObject, "titleBg3" , -130, -5 );
		nameBg.type = UISprite.Type.Sliced;
		nameBg.SetDimensions(436, 36);
		nameBg.name = "nameBg";
		
		//台词
		titleLabel = UICreate.createNormalLabel(gameObject, "" , 190, 11, 500, 50, 22);
		titleLabel.color = new Color32(26,27,37,255);
		titleLabel.name = "titleLabel";
		
		//名字label
		playerName = UICreate.createLabel(gameObject ,"", 0, 0 ,100 ,30, 20);
		playerName.fontSize = 24;
		playerName.name = "playerName";
		playerName.depth = 3;
		playerName.pivot = UIWidget.Pivot.Center;
		playerName.transform.localPosition = new UnityEngine.Vector3(-125, -6);
		
		// NGUI's UIEventListener only gets clicks on objects with a collider, so the name label
		// needs this 150x30 box to open the attacker menu.
		BoxCollider collider = playerName.gameObject.AddComponent<BoxCollider>();
		collider.center = Vector3.zero;
		collider.size = new Vector3(150, 30);
		
		UIEventListener listener = playerName.gameObject.AddComponent<UIEventListener>();
		listener.onClick = OnAttackClick;
		
		//战力
		playerAttack = UICreate.createUISprite(gameObject, "playerAttackBoard", -136, -48);
		playerAttack.SetDimensions(248, 50);
		
		forceText = UICreate.createLabel(gameObject, "34234", 0 , 0 ,100, 30, 20);
		forceText.name = "forceText";
		forceText.bitmapFont = MyUISettings.font;
		forceText.pivot = UIWidget.Pivot.TopLeft;
		forceText.effectStyle = UILabel.Effect.None;
		forceText.fontSize = 24;
		forceText.transform.localPosition = new UnityEngine.Vector3(-203, -38, 0);
		
		//vs
		vsSprite = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("TowardsWelkin", "vs", "uiatlas"), 100, -140,1,1);
		vsSprite.setDepth(2);
		
		//观看战报
		watchBtn = UICreate.createButton(gameObject,LanUtil.getValue(107597),100, -265);
		watchBtn.name = "watchBtn";
		watchBtn.onClick = OnWatchClick;
		// Starts grey; setData later sets grey and enabled from isCanWatch.
		watchBtn.SetBtnGray(true);
		watchBtn.setDepth(3);
		
		//查看排行榜
		rankBtn = UICreate.createButton(gameObject,LanUtil.getValue(107598),100,-335);
		rankBtn.name = "rankBtn";
		rankBtn.onClick = OnRankClick;
		rankBtn.setDepth(3);
		
		//底板3
		listBg = UICreate.createUISprite(gameObject, "defaultBaseboard6" , 358, -202);
		listBg.type = UISprite.Type.Sliced;
		listBg.depth = 1;
		listBg.SetDimensions(320, 334);
		listBg.name = "listBg";
		
		//输入
		p1 = UICreate.CreatePopupList(gameObject, strList, -215, -400, -400);
		p1.SetDepth(PopupUtil.getNewDepth());
		p1.SetSize(175, 30);
		p1.name = "numInput1";
	
		
		//1 投票
		voteBtn1 = UICreate.createButton(gameObject, LanUtil.getValue(107593), -45, -400);
		voteBtn1.name = "voteBtn1";
		// Both vote buttons share OnVoteClick, which tells them apart by these object names, so
		// the names must stay as they are.
		voteBtn1.onClick = OnVoteClick;
		voteBtn1.setDepth(3);
		
		//1累计金额
		totalMoney1 = UICreate.createLabel(gameObject ,LanUtil.getValue(107594) , -284, -433,100,30, 20);
		totalMoney1.color = new Color32(67,49,11,255);
		totalMoney1.depth = 2;
		totalMoney1.fontSize = 20;
		totalMoney1.name = "totalMoney1";
		
		//铜钱
		copper = UICreate.createUISprite(totalMoney1.gameObject, "money_0", 60, 3);
		copper.depth = 2;
		copper.SetDimensions(25, 25);
		
		p2 = UICreate.CreatePopupList(gameObject, strList, 285, -402, -200);
		p2.SetDepth(PopupUtil.getNewDepth());
		p2.SetSize(175, 30);
		p2.name = "numInput2";
		
		voteBtn2 = UICreate.createButton(gameObject, LanUtil.getValue(107593), 452, -405);
		voteBtn2.name = "voteBtn2";
		voteBtn2.onClick = OnVoteClick;
		voteBtn2.setDepth(3);
		
		//2累计金额
		totalMoney2 = UICreate.createLabel(gameObject ,LanUtil.getValue(107594) , 203, -433,100,30, 20);
		totalMoney2.color = new Color32(67,49,11,255);
		totalMoney2.depth = 2;
		totalMoney2.fontSize = 20;
		totalMoney2.name = "totalMoney2";
		
		//铜钱
		copper = UICreate.createUISprite(totalMoney2.gameObject, "money_0", 60, 3);
		copper.depth = 2;
		copper.SetDimensions(25, 25);
		
		
		//黑色背景
		blackBg = UICreate.createUISprite(gameObject.gameObject, "black_bg", 0, 0);
		blackBg.type = UISprite.Type.Sliced;
		blackBg.depth = 70;
		blackBg.alpha = 0.5f;
		blackBg.SetDimensions(835, 460);
		blackBg.transform.localPosition = new Vector3(100, -215, -500);
		blackBg.name = "blackBg";

		collider = blackBg.gameObject.AddComponent<BoxCollider>();
		collider.size = new Vector3(blackBg.width, blackBg.height, 0);
		
		blackBg.gameObject.SetActive(false);
		
//		通关
		win = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("TowardsWelkin", "eliminate", "uiatlas"), 223, 75,1,1);
		win.gameObject.SetActive(false);
		win.setDepth(80);
		win.transform.localPosition = new Vector3(-160, -185, -300);
		
		// Rows are 30 units apart vertically; OnDefencerClick uses the same 30-unit step to place
		// its popup beside the clicked row.
		grid = UICreate.createGameObject(gameObject, 210, -55, 0).AddComponent<UIGrid>();
		grid.cellHeight = 30;
		grid.cellWidth = 200;
		grid.arrangement = UIGrid.Arrangement.Vertical;
		grid.name = "grid";
	}
	private void OnRankClick(GameObject go){
		// The current window is destroyed before the rank window is requested.
		TowardsWelkinWindow.instance.destroy();
		
		AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam("TowardsWelkinRankWin" , 0 , ModuleParam.ACTION_OPEN));//反射实现
	}
	private void OnAttackClick(GameObject go){
		MenuListVO vo = new MenuListVO();
		vo.roleID = voteData.attackData.roleId;
		vo.roleName = voteData.attackData.nickname;
		vo.roleLevel = voteData.attackData.lvl;
		MenuPopUpList .getInstance().showWindow(MenuPopUpList.T_DEFAULT , vo);
		MenuPopUpList.getInstance().gameObject.transform.localPosition = new Vector3(-320, 65, 0);
	}
	
	/// <summary>
	/// The sender's name picks the side: voteBtn1 bets on the attacker (1) with p1's amount,
	/// voteBtn2 on the defender (2) with p2's. A popup value of "500" converts to 500, and a value
	/// of 0 or less shows an alert and sends nothing.
	/// </summary>
	private void OnVoteClick(GameObject go){
		
		if(go.name == "voteBtn1"){
			if (Convert.ToInt32(p1.Value) <= 0) {
				OperateAlert.getInstance().show(LanUtil.getValue(107595));
				return;
			}
			table = new Hashtable();
			table["attacker"] = voteData.attackId;
			//将要压的一方 1进攻方，2防守方
			table["whichSide"] = 1;
			//将要压的金额
			table["money"] = Convert.ToInt32(p1.Value);
		}else if(go.name == "voteBtn2"){
			if (Convert.ToInt32(p2.Value) <= 0) {
				OperateAlert.getInstance().show(LanUtil.getValue(107595));
				return;
			}
			table = new Hashtable();
			table["attacker"] = voteData.attackId;
			
			//将要压的一方 1进攻方，2防守方
			table["whichSide"] = 2;
			//将要压的金额
			table["money"] = Convert.ToInt32(p2.Value);
		}
		AppFacade.getInstance().SendNotification("s_Vote" ,table);
	}
	
	//观战
	private void OnWatchClick(GameObject go){
		// Sends a watch request of type 1 for this attacker, then asks for the window to open with
		// ACTION_AUTO.
		if(voteData == null)return;
	
		Hashtable ht = new Hashtable();
		ht["id"] = voteData.attackId;
		ht["type"] = 1;
		AppFacade.getInstance().SendNotification("s_AskWatch"  ,ht);
		
		AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam("TowardsWelkinWindow" , 0 , ModuleParam.ACTION_AUTO));//反射实现
		
		
	}
	protected override void setData (object body){
		// Stops any countdown from this cell's previous data before new data is applied.
		CancelInvoke();
		
		voteData = body as VoteData;
		
		if(voteData == null)return;
			//玩家旋转对战
		if(rotationPlayer != null){
			rotationPlayer.destroy();
			rotationPlayer = null;
		}
		// The attacker data is changed in place (hp 2, IsUI true) before the RotationPlayer is
		// built from it.
		voteData.attackData.hp = 2;
		voteData.attackData.IsUI = true;
		rotationPlayer = new RotationPlayer(gameObject , "", voteData.attackData);
		rotationPlayer.setLocation(-147, -343,-250);
		rotationPlayer.changeBody();
		
		// The sign of myMoney picks the popup to preset: 200 sets p2 to 200, -200 sets p1 to 200,
		// and 0 leaves both unchanged.
		if(voteData.myMoney > 0)p2.Value = DataUtils.absInt(voteData.myMoney);
		else if(voteData.myMoney < 0)p1.Value = DataUtils.absInt(voteData.myMoney);
		
		playerName.text = voteData.attackData.nickname;
		forceText.text = LanUtil.getValue(102602) + ":"+voteData.attackData.attack.ToString();//战力
		
		// State 1 shows both the overlay and the result sprite; any other state hides them.
		blackBg.gameObject.SetActive(voteData.state == 1);
		win.gameObject.SetActive(voteData.state == 1);
		
		watchBtn.SetBtnGray(! voteData.isCanWatch);
		watchBtn.enable = voteData.isCanWatch;
		
		voteBtn1.enable = voteData.isCanVote;
		voteBtn2.enable = voteData.isCanVote;
		
		//总金额
		totalMoney1.text = LanUtil.getValue(107594)+ "      "+voteData.attackMoney.ToString();
		totalMoney2.text = LanUtil.getValue(107594)+ "     "+voteData.defenceMoney.ToString();
		
		// The fight name is looked up with the vote count as key, so a count of 3 reads key "3"
		// and the title shows "name(1V3)".
		fightName = JsonUtil.getString(config, TowardsWelkinVO.voteCount.ToString());
		leftTime = voteData.leftTime;
		
		// With time left the title format shows the seconds; otherwise the 107596 text shows 0.
		if(leftTime > 0){
			titleLabel.text = string.Format(title, fightName + "(1V" + TowardsWelkinVO.voteCount + ")", voteData.leftTime, JsonUtil.getString(config, "lines"));
		}
		else{
			titleLabel.text = string.Format(LanUtil.getValue(107596), fightName + "(1V" + TowardsWelkinVO.voteCount + ")", 0, JsonUtil.getString(config, "lines"));
		}
		//创建列表
		CreateDefences();
		
		// The IsInvoking check keeps a second timer from starting; the first tick comes after one
		// second, then once per second.
		if(leftTime > 0 && ! IsInvoking("OnFrame")){
			InvokeRepeating("OnFrame", 1f, 1f);
		}
	}
	private void OnFrame(){
		// Shows the current value, then decrements it. From leftTime 2 the ticks show 2, 1 and 0;
		// the third tick takes it to -1, writes the finished text and stops.
		titleLabel.text = string.Format(title, fightName + "(1V" + TowardsWelkinVO.voteCount + ")", leftTime, JsonUtil.getString(config, "lines"));
		if(--leftTime < 0){
			titleLabel.text = string.Format(LanUtil.getValue(107596), fightName + "(1V" + TowardsWelkinVO.voteCount + ")", 0, JsonUtil.getString(config, "lines"));
			// CancelInvoke with no argument stops every invoke on this component.
			CancelInvoke();
		}
	}
	
	/// <summary>
	/// Defender rows come from the shared TowardsWelkinVO.data rather than from VoteData; the old
	/// labels are destroyed first.
	/// </summary>
	private void CreateDefences(){
		DestroyLabel();
		
		defencerVoList = new List<MenuListVO>();
		for(int i = 0; i < TowardsWelkinVO.data.defenceDataList.Count; i++){
			UsData data = TowardsWelkinVO.data.defenceDataList[i];
			
			UILabel defenceLabel = UICreate.createYellowLabel(grid.gameObject, data.nickname, 0, 0 ,100 ,30, 20);
			defenceLabel.depth = 3;
			defenceLabel.fontSize = 20;
			defenceLabel.name = "defenceLabel_"+i;
			
			// The collider is offset by 130 and 270 wide so its click area covers both the name
			// and the power label at x = 145.
			BoxCollider lab_collider = defenceLabel.gameObject.AddComponent<BoxCollider>();
			lab_collider.center = new Vector3(130,0,0);
			lab_collider.size = new Vector3(270,25,0);	
			
			UIEventListener lab_listener = defenceLabel.gameObject.AddComponent<UIEventListener>();
			lab_listener.onClick = OnDefencerClick;
			
			// Entry i in labelList matches entry i in defencerVoList, which OnDefencerClick relies
			// on.
			labelList.Add(defenceLabel);
			
			UILabel forceLabel = UICreate.createYellowLabel(defenceLabel.gameObject, LanUtil.getValue(105452)+ data.attack, 145, 0 ,100 ,30, 20);
			forceLabel.depth = 3;
			forceLabel.fontSize = 20;
			forceLabel.name = "label_"+i;
			
			forceList.Add(forceLabel);
			
			MenuListVO vo = new MenuListVO();
			vo.roleID = data.roleId;
			vo.roleName = data.nickname;
			vo.roleLevel = data.lvl;
			defencerVoList.Add(vo);
		}
		
		// Asks UIGrid to lay out the new rows on its next update.
		grid.repositionNow = true;
	}
	
	/// <summary>
	/// Unity's Destroy removes objects at the end of the frame, but the lists are cleared at once
	/// so new rows start from index 0.
	/// </summary>
	private void DestroyLabel(){
		int len;
		int i;
		if (labelList.Count > 0 && labelList != null){
			len = labelList.Count;
			for (i = 0; i < len; i++){
				UnityEngine.Object.Destroy(labelList[i].gameObject);
			}
			labelList.Clear();
		}
		if (forceList.Count > 0 && forceList != null){
			len = forceList.Count;
			for (i = 0; i < len; i++){
				UnityEngine.Object.Destroy(forceList[i].gameObject);
			}
			forceList.Clear();
		}
	}
	private void OnDefencerClick(GameObject go){
		// The row is found by the label's place in labelList, and the popup's y is 60 - row × 30,
		// so row 2 gives 0.
		int rowIndex = labelList.IndexOf(go.GetComponent<UILabel>());
		
		MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_DEFAULT , defencerVoList[rowIndex]);
		MenuPopUpList.getInstance().gameObject.transform.localPosition = new Vector3(-30, 60-rowIndex*30, 0);
	}
	
	/// <summary>
	/// Stops the countdown, releases the widgets and model, destroys the defender labels and
	/// removes the "pack" uiatlas resource.
	/// </summary>
	public override void clean (){
		base.clean ();
		CancelInvoke();
		
		if(playerAttack != null){
			playerAttack = null;
		}
		if(vsSprite != null){
			vsSprite.Clean();vsSprite = null;
		}
		if(watchBtn != null){
			watchBtn.Clean();watchBtn = null;
		}
		
		if(rotationPlayer != null){
			rotationPlayer.destroy();
			rotationPlayer = null;
		}
		
		if (win != null) {
			win.Clean ();
			win = null ;
		}
		
		DestroyLabel();
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("pack", "uiatlas"));
	}
}
