/*
 * Builds the money-cat lottery window: a five-reel digit display, a draw button, cost and time
 * labels, a five-row winners list and a ring of light effects. After setup it registers a
 * MoneyCatMediator and sends "sMoneyCatInfo". setData then creates the reel tweens, fills the
 * labels and starts a once-per-second countdown. A draw click sends "sMoneyCatSlot". showAward
 * spreads the won number over the reels, disables clickable colliders and spins them, and one
 * reel's callback runs tweenFinish, which advances the tier, applies any record list held during
 * the spin and restores input. isTweening and isShowEffect are the shared state that holds back
 * records and closing while the reels move.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using AssemblyCSharp;
public class MoneyCatWindow : Window
{
	private List<UILabel> recordNameList = new List<UILabel>();
	private List<UILabel> recordNumList = new List<UILabel>();
	private List<UIAtlasSimpleBg> recordIconList = new List<UIAtlasSimpleBg>();
	/// <summary>
	/// Filled only in destroy with every sprite that needs Clean called, then cleared again.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private UILabel lblNeedVip;
	private UILabel lblConvert;
	private UILabel lblTips;
	private UILabel lblCost;
	private UILabel lblTalk;
	private UILabel lblTimeLeftText;
	private UILabel lblTimeLeft;
	private UILabel lblActivityTime;
	private UILabel lblMaxAwardText;
	private CustomInlayButton closeBtn;
	private UIAtlasSimpleBg fishIcon;
	private UILabel fishNum;
	private UIAtlasSimpleBg timeBg;
	
	private UIAtlasSimpleBg btnDrawUp;
	private UIAtlasSimpleBg btnDrawDown;
	private UIAtlasSimpleBg allBg;
	private UIAtlasSimpleBg catBg;
	
	private Dictionary<string,object> config;
	/// <summary>
	/// Activity data from the last setData. updateData, updateFishData and showAward write back
	/// into it (second_sub, sub_value), so setData must run before any of them or the click
	/// handlers.
	/// </summary>
	private Proto.PActTypeItem data;
	/// <summary>
	/// Record list received during a spin, held until tweenFinish; a newer list replaces an older
	/// one.
	/// </summary>
	private List<Proto.ProtoMoneyLuckRecord> recordList = null;
	/// <summary>
	/// Number last passed to setTweenData, shown in the award window when the spin ends.
	/// </summary>
	private int awardFish = 0;
	/// <summary>
	/// End of the last rate range of the current tier; setTweenData uses its digit count to pick
	/// how many reels take part.
	/// </summary>
	private int maxAward = 0;
	/// <summary>
	/// Seconds until the activity stops; at 0 or below, draw and convert only show the ended alert.
	/// </summary>
	private int timeLeft = 0;
	private int totalCount = 1;
	private bool isTweening = false;
	
	private List<UIEffect> tweenEffectList = new List<UIEffect> ();
	/// <summary>
	/// Twelve x,y positions, in the order showTewwnEffect lights them; initUI creates one effect
	/// per row.
	/// </summary>
	private int[,] effectPoint = new int[,]{
		{416,-257},
		{408,-192},
		{400,-127},
		{470,-119},
		{549,-119},
		{625,-119},
		{690,-119},
		{768,-119},
		{846,-119},
		{919,-127},
		{911,-192},
		{903,-257}
	};
	private bool isShowEffect = false;
	
	private GameObject tweenObj;
	private List<GameObject> tweenChildList = new List<GameObject> ();
	private List<object> spriteObjectList = new List<object> ();
	private List<MoneyCatNumTween> tweenList = new List<MoneyCatNumTween> ();
	/// <summary>
	/// Colliders turned off for the spin and back on in tweenFinish: the draw button, the convert
	/// and tips links and the five record rows.
	/// </summary>
	private List<BoxCollider> disEnabledList = new List<BoxCollider>();
	private UIPanel panel;
	
	protected override void OnStart(){
		config = TreasureHuntUtil.getConfig ();
		initUI ();
		AppFacade.getInstance ().RegisterMediator (new MoneyCatMediator (this));
		base.bg.gameObject.SetActive (false);
		moduleName = null;
	}
	protected override void OnLaterStart(){
		base.OnLaterStart ();
	}
	private void initUI(){
		setSize (978, 510);
		base.closeBtn.gameObject.SetActive (false);
		closeBtn = UICreate.createCustomInlayButton(content,"closeBtn","closeBtn","closeBtn2","",985,-140,OnCloseClick,"moneyCat",true);
		closeBtn.setDepth(10);
		allBg = UICreate.createUIAtlasSimpleBg(imageContain,UrlManager.ModuleAtlasPath("moneyCat","bg"),500,-h/2-74,1,1);
		allBg.depth = -1;
		
		lblTalk = UICreate.createLabel(content,"",-45,-140,100,30,20);
		lblTalk.name = "lblTalk";
		lblTalk.pivot = UIWidget.Pivot.TopLeft;
		lblTalk.overflowMethod = UILabel.Overflow.ClampContent;
		lblTalk.spacingY = 2;
		lblTalk.SetDimensions(170,130);
		lblTalk.effectStyle = UILabel.Effect.None;
		lblTalk.depth = 1;
		lblTalk.fontSize = 18;
		
		lblTimeLeft = UICreate.createLabel(content,"",899,-79,100,30,20);
		lblTimeLeft.name = "lblTimeLeft";
		lblTimeLeft.pivot = UIWidget.Pivot.TopRight;
		lblTimeLeft.fontSize = 18;
		lblTimeLeft.color = new Color32 (225, 69, 67, 255);
		lblTimeLeft.effectStyle = UILabel.Effect.Outline;
		lblTimeLeft.effectColor = new Color32 (110, 35, 15, 255);
		
		lblTimeLeftText = UICreate.createLabel(lblTimeLeft.gameObject,LanUtil.getValue(112600),695,-57,100,30,20);
		lblTimeLeftText.name = "lblTimeLeftText";
		lblTimeLeftText.pivot = UIWidget.Pivot.TopRight;
		// lblTimeLeft is right-pivoted, so its caption is placed one label width to its left;
		// countDown repeats this whenever the text width changes.
		lblTimeLeftText.transform.localPosition = new Vector3(-lblTimeLeft.width,2,0);
		lblTimeLeftText.color = new Color32 (252, 226, 182, 255);
		lblTimeLeftText.effectStyle = UILabel.Effect.Outline;
		lblTimeLeftText.effectColor = new Color32 (116, 39, 19, 255);
		
		timeBg = UICreate.createUIAtlasSimpleBg(lblTimeLeft.gameObject,UrlManager.ModuleAtlasPath("moneyCat","timeBg"),140,-265,118,24);
		timeBg.name = "timeBg";
		timeBg.pivot = UIWidget.Pivot.TopRight;
		timeBg.transform.localPosition = new Vector3(0,2,0);
		timeBg.SetDimensions(lblTimeLeft.width+5,23);
		lblActivityTime = UICreate.createLabel(content,"",280,-76,100,30,20);
		lblActivityTime.name = "lblActivityTime";
		lblActivityTime.fontSize = 18;
		lblActivityTime.effectStyle = UILabel.Effect.None;
		lblMaxAwardText = UICreate.createLabel(content,LanUtil.getValue(112601),745,-365,100,30,20);
		lblMaxAwardText.fontSize = 18;
		lblMaxAwardText.effectStyle = UILabel.Effect.Outline;
		lblMaxAwardText.effectColor = new Color32 (87, 81, 75, 255);
		btnDrawUp = UICreate.createUIAtlasSimpleBg(imageContain,UrlManager.ModuleAtlasPath("moneyCat","btn"),650,-430,1,1);
		btnDrawUp.depth = 2;
		BoxCollider btndrow01Boxcollider = btnDrawUp.gameObject.AddComponent<BoxCollider>();
		btndrow01Boxcollider.size = new Vector3(164, 124);
		btndrow01Boxcollider.center = new Vector3(0, 0);
		btnDrawUp.gameObject.AddComponent<UIEventListener>().onClick = onDrawClick;
		disEnabledList.Add(btndrow01Boxcollider);
		
		btnDrawDown = UICreate.createUIAtlasSimpleBg(imageContain,UrlManager.ModuleAtlasPath("moneyCat","btn_down"),650,-436,1,1);
		btnDrawDown.depth = 2;
		// Pressed-looking image, swapped in for btnDrawUp while the reels spin.
		btnDrawDown.gameObject.SetActive(false);
		
		lblNeedVip = UICreate.createLabel(content,"",0,0,100,30,20);
		lblNeedVip.depth = 3;
		lblNeedVip.name = "lblNeedVip";
		lblNeedVip.effectStyle = UILabel.Effect.Outline;
		lblNeedVip.pivot = UIWidget.Pivot.Right;
		lblNeedVip.transform.localPosition = new Vector3(670,-390);
		
		fishIcon = UICreate.createUIAtlasSimpleBg(imageContain,UrlManager.ModuleAtlasPath("moneyCat","driedFish"),775,-448,1,1);
		fishIcon.name = "fishIcon";
		fishIcon.depth = 2;
		
		fishNum = UICreate.createLabel(fishIcon.gameObject,"",20,0,100,30,20);
		fishNum.pivot = UIWidget.Pivot.Left;
		fishNum.depth = 3;
		fishNum.name = "fishNum";
		fishNum.effectStyle = UILabel.Effect.None;
		fishNum.transform.localPosition = new Vector3(20,0);
		lblConvert = UICreate.createHyLabel(content,LanUtil.getValue(112602),850,-460,OnconvertClick);
		lblConvert.name = "lblConvert";
		lblConvert.color = new Color32 (71, 230, 33, 255);
		lblConvert.effectStyle = UILabel.Effect.Outline;
		lblConvert.effectColor = new Color32 (87, 81, 75, 255);
		
		disEnabledList.Add(lblConvert.GetComponent<BoxCollider>());
		
		tweenObj = UICreate.createGameObject (content, 660, -209, 0);
		tweenObj.name = "tweenObj";
		// Five reels at x = -178 + i*90 (-178, -88, 2, 92, 182); each holds ten digit sprites,
		// num0 to num9, so list index j is digit j.
		for (int i = 0; i < 5; i ++) {
			GameObject go = UICreate.createGameObject(tweenObj,-178 + i*90,0,0);
			go.name = "tweenChild"+i;
			List<Transform> trans = new List<Transform>();
			for (int j = 0; j < 10; j ++){
				trans.Add(UICreate.createUIAtlasSimpleBg (go, UrlManager.ModuleAtlasPath ("moneyCat", "num" + j),0,0,1,1).transform);
			}
			spriteObjectList.Add(trans);
			tweenChildList.Add (go);
		}
		// Soft clipping to a 440x125 area around the reels hides digit sprites outside it, and a
		// depth one above the parent draws it over the window.
		panel = tweenObj.AddComponent<UIPanel> ();
		panel.depth = getParentDepth () + 1;
		panel.clipping = UIDrawCall.Clipping.SoftClip;
		panel.baseClipRegion = new Vector4 (0, 0, 440, 125);
		panel.clipOffset = new Vector2 (0, 0);
		
		lblTips = UICreate.createHyLabel(content, LanUtil.getValue(112603),465,-460,OnTipsClick);
		lblTips.name = "lblTips";
		lblTips.color = new Color32 (71, 230, 33, 255);
		lblTips.effectStyle = UILabel.Effect.Outline;
		lblTips.effectColor = new Color32 (87, 81, 75, 255);
		
		disEnabledList.Add(lblTips.GetComponent<BoxCollider>());
		
		lblCost = UICreate.createLabel(content,"",0,0,100,30,20);
		lblCost.name = "lblCost";
		lblCost.pivot = UIWidget.Pivot.Left;
		lblCost.transform.localPosition = new Vector3(556,-463);
		lblCost.fontSize = 20;
		lblCost.effectStyle = UILabel.Effect.Outline;
		lblCost.effectColor = new Color32 (78, 59, 51, 255);
		
		catBg = UICreate.createUIAtlasSimpleBg (imageContain, UrlManager.ModuleAtlasPath ("moneyCat", "cat"), 44, -230, 1, 1);
		catBg.SetDimensions (210, 120);
		
		for (int i = 0; i < 5; i ++) {
			UILabel lblRecordName = UICreate.createLabel(content,"",0,0,100,30,20);
			lblRecordName.effectStyle = UILabel.Effect.None;
			lblRecordName.depth = 3;
			lblRecordName.pivot = UIWidget.Pivot.Left;
			
			recordNameList.Add(lblRecordName);
			
			BoxCollider col = lblRecordName.gameObject.AddComponent<BoxCollider>();
			col.size = new Vector3(260, 26);
			col.center = new Vector3(0, 0);
			
			chatLinkEvent clk = lblRecordName.gameObject.AddComponent<chatLinkEvent>();
			clk.SetMoneyCat();
			clk.parent = lblRecordName.gameObject;
			
			disEnabledList.Add(col);
			
			
			UILabel lblRecordNum = UICreate.createLabel(content,"",0,0,100,30,20);
			lblRecordNum.effectStyle = UILabel.Effect.None;
			lblRecordNum.depth = 3;
			lblRecordNum.pivot = UIWidget.Pivot.Left;
			
			recordNumList.Add(lblRecordNum);
			
			UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg(imageContain,UrlManager.ModuleAtlasPath("moneyCat","driedFish"),60,-6+i*-30,1,1);
			bg.name = "recordIcon"+i;
			bg.depth = 2;
			bg.pivot = UIWidget.Pivot.Left;
			bg.gameObject.SetActive(false);
			recordIconList.Add(bg);
		}
		// Effects are created only once. effectPoint.Length counts all 24 numbers of the 12x2
		// array, so halving it gives the 12 positions.
		if (tweenEffectList.Count <= 0) {
			for (int i = 0; i < effectPoint.Length/2; i ++) {
				UIEffect effect = UICreate.createEffect(content,UrlManager.ModelPath("GUI_cat_light","effects/moneyCat"),effectPoint[i,0],effectPoint[i,1],0,null);
				effect.gameObject.SetActive(false);
				tweenEffectList.Add(effect);
			}
		}
		// Sent last, after the labels and reels that the data methods write to exist.
		AppFacade.getInstance ().SendNotification ("sMoneyCatInfo");
	}
	
	
	/// <summary>
	/// Writes one digit per reel, from right to left. Example with five reels, maxAward 2000 (start
	/// 1) and award 37: reel 4 gets 7, reel 3 gets 3 and _tweenNum becomes -1, reels 2 and 1 get 0,
	/// and reel 0 gets -1. tweenList must already be filled by setData.
	/// </summary>
	private void setTweenData(int _tweenNum,int _maxAward){
		awardFish = _tweenNum;
		// This is the index of the leftmost reel that is still shown for the largest possible
		// award. A _maxAward with more digits than there are reels shows all reels, from 0.
		int start = Math.Max (0, tweenList.Count - _maxAward.ToString().Length);
		for (int i = tweenList.Count - 1; i >= 0; i --) {
			if(_tweenNum == -1){
				tweenList[i].TargetNum = start <= i ? 0 : -1;
			} else {
				// A number with two or more digits gives up its last digit and is shifted right; a
				// single digit, 0 included, is the last value written.
				if(_tweenNum.ToString().Length >= 2) {
					tweenList[i].TargetNum = _tweenNum % 10;
					_tweenNum /= 10;
				}else {
					tweenList[i].TargetNum = _tweenNum;
					_tweenNum = -1;
				}
			}
		}
		// Only the reel at start reports the end of the spin; initTweenNum gives it the largest
		// MoveTime of the reels from start rightward.
		tweenList[start].callback = tweenFinish;
	}
	
	/// <summary>
	/// Locks the window for the spin: isTweening holds back setRecord, the button shows its pressed
	/// image, colliders are disabled and the light effects start.
	/// </summary>
	private void startDown(){
		isTweening = true;
		lblNeedVip.gameObject.SetActive (false);
		btnDrawUp.gameObject.SetActive (false);
		btnDrawDown.gameObject.SetActive (true);
		for (int i = 0; i < tweenList.Count; i ++) {
			tweenList[i].moveDown();
		}
		for (int i = 0; i < disEnabledList.Count; i ++) {
			disEnabledList[i].enabled = false;
		}
		isShowEffect = true;
		StartCoroutine ("showTewwnEffect");
		AudioManager.play ("moneycat", false);
	}
	
	/// <summary>
	/// Relights the twelve effects one after another, 0.03 s apart, so a full lap takes 0.36 s;
	/// switching each off before on restarts it. The loop ends once tweenFinish clears
	/// isShowEffect.
	/// </summary>
	private IEnumerator showTewwnEffect(){
		int index = 0;
		while (isShowEffect) {
			tweenEffectList[index].gameObject.SetActive(false);
			tweenEffectList[index].gameObject.SetActive(true);
			yield return new WaitForSeconds(0.03f);
			index ++;
			if(index >= tweenEffectList.Count){
				index = 0;
			}
		}
		yield return 1;
		StopCoroutine ("showTewwnEffect");
	}
	
	/// <summary>
	/// Runs as the callback of the reel chosen in setTweenData.
	/// </summary>
	private void tweenFinish(){
		// Cleared before setRecord below; otherwise the held list would be stashed again instead
		// of shown.
		isTweening = false;
		// Moves to the next tier, so cost, VIP text and maxAward reflect the next draw.
		updateData ();
		if (recordList != null) {
			List<Proto.ProtoMoneyLuckRecord> held = recordList;
			recordList = null;
			setRecord (held);
		}
		lblNeedVip.gameObject.SetActive (true);
		btnDrawUp.gameObject.SetActive (true);
		btnDrawDown.gameObject.SetActive (false);
		MoneyCatAwardWindow.getInstance ().showWindow (awardFish);
		isShowEffect = false;
		AudioManager.stop ("moneycat");
		for (int i = 0; i < disEnabledList.Count; i ++) {
			disEnabledList[i].enabled = true;
		}
	}
	/// <summary>
	/// The reels only start when showAward is called; this click just sends the request.
	/// </summary>
	private void onDrawClick(GameObject go){
		if (timeLeft <= 0) {
			OperateAlert.getInstance ().show (LanUtil.getValue (106751));
			return;
		}
		AppFacade.getInstance ().SendNotification ("sMoneyCatSlot");
	}
	private void OnconvertClick(GameObject go){
		if (timeLeft <= 0) {
			OperateAlert.getInstance ().show (LanUtil.getValue (106751));
			return;
		}
		// The two rate values, the balance sub_value and sub_value / rate are all handed to the
		// exchange window.
		float rate = System.Convert.ToSingle(data.source_gold_rate[0]/data.source_gold_rate[1]);
		MoneyCatExchangeWindow.getInstance ().showWindow (System.Convert.ToInt32 (data.sub_value), System.Convert.ToInt32 (data.sub_value / rate), data.source_gold_rate[0], data.source_gold_rate[1]);
	}
	private void OnTipsClick(GameObject go){
		IntroduceWindow.getInstance(data.content,-1).show();
	}
	private void OnCloseClick(GameObject go){
		// Closing is ignored while the light effects run, that is from startDown to tweenFinish.
		if (isShowEffect)
			return;
		AppFacade.getInstance ().SendNotification ("menuOpen",new ModuleParam("MoneyCat",0,ModuleParam.ACTION_CLOSE));
	}
	/// <summary>
	/// The first call adds a new MoneyCatNumTween to every reel object and appends it to tweenList.
	/// </summary>
	internal void setData(Proto.PActTypeItem _data){
		for (int i = 0; i < tweenChildList.Count && tweenList.Count < tweenChildList.Count; i ++) {
			MoneyCatNumTween tween = tweenChildList[i].gameObject.AddComponent<MoneyCatNumTween>();
			// PosX keeps the reel's x offset from initUI, and Sprites are its ten digit sprites in
			// digit order.
			tween.PosX = tweenChildList[i].transform.localPosition.x;
			tween.Sprites = (List<Transform>)spriteObjectList[i];
			tween.Distance = 100;
			tweenList.Add (tween);
		}
		initTweenNum ();
		// Stops an earlier countdown so that a repeated setData does not run two at once; it is
		// restarted at the end.
		CancelInvoke("countDown");
		data = _data;
		// second_sub is the index of the next tier in money_luck. Past the last tier, lblCost
		// shows a fixed text, and the last tier is still used for the VIP and max award text.
		int tierIndex = System.Convert.ToInt32(data.second_sub);
		totalCount = data.money_luck.Count;
		if (tierIndex >= totalCount) {
			lblCost.text = LanUtil.getValue(112604);
			lblCost.transform.localPosition = new Vector3(595,-463);
			tierIndex = totalCount - 1;
		}else {
			// The balance turns red when it is below the tier cost: cost 50 and sub_value 30 give
			// [ff0000]. [-] closes each NGUI colour tag.
			string color = data.money_luck[tierIndex].cost <= data.sub_value ? "[f0e3cb]" : "[ff0000]"; 
			lblCost.text = string.Format(LanUtil.getValue(112605),"[f0e3cb]" + data.money_luck[tierIndex].cost + "[-]/",color+data.sub_value+"[-]");
			lblCost.transform.localPosition = new Vector3(556,-463);
		}
		// The localized template's 3c7002 colour code is swapped for 00ff00.
		lblActivityTime.text = string.Format(LanUtil.getValue(112606),TimeTransform.getInstance ().transSeconds10 (data.start_tick),TimeTransform.getInstance ().transSeconds10 (data.stop_tick)).Replace ("3c7002","00ff00");
		// Remaining seconds; countDown lowers this by one every second.
		timeLeft = System.Convert.ToInt32(data.stop_tick - data.times);
		lblTimeLeft.text = TimeTransform.getInstance ().transSeconds1 (timeLeft, true);
		lblTalk.text = LanUtil.getValue(112607) + data.gold_source_rate[0] + LanUtil.getValue(112608)  + data.gold_source_rate[1] + LanUtil.getValue(112609) ;
		// vip_type becomes the shown number as vip_type % 100, plus 1 from 100 upward: 5 stays 5,
		// and 105 becomes 6.
		lblNeedVip.text = string.Format(LanUtil.getValue(112610),data.money_luck[tierIndex].vip_type % 100 + (data.money_luck[tierIndex].vip_type < 100 ? 0:1));
		int lastRangeIndex = data.money_luck[tierIndex].rate_info.Count - 1;
		// The end of the tier's last rate range is taken as the top award, shown next to the fish
		// icon and used by setTweenData to size the reels.
		maxAward = data.money_luck[tierIndex].rate_info[lastRangeIndex].end;
		fishNum.text = "[f0e3cb]" + maxAward + "[-]";
		// The first call comes after 0 seconds, so timeLeft drops by one as soon as data arrives.
		InvokeRepeating ("countDown",0,1);
	}
	/// <summary>
	/// Called after each spin: advances second_sub by one tier and repeats setData's cost, VIP and
	/// max award steps. These steps appear in setData, here and in updateFishData, and must stay
	/// alike.
	/// </summary>
	internal void updateData(){
		data.second_sub++;
		int tierIndex = System.Convert.ToInt32(data.second_sub);
		totalCount = data.money_luck.Count;
		if (tierIndex >= totalCount) {
			lblCost.text = LanUtil.getValue(112604);
			lblCost.transform.localPosition = new Vector3(595,-463);
			tierIndex = totalCount - 1;
		}else {
			string color = data.money_luck[tierIndex].cost <= data.sub_value ? "[f0e3cb]" : "[ff0000]"; 
			lblCost.text = string.Format(LanUtil.getValue(112605),"[f0e3cb]" + data.money_luck[tierIndex].cost + "[-]/",color+data.sub_value+"[-]");
			lblCost.transform.localPosition = new Vector3(556,-463);
		}
		lblNeedVip.text = string.Format(LanUtil.getValue(112610),data.money_luck[tierIndex].vip_type % 100 + (data.money_luck[tierIndex].vip_type < 100 ? 0:1));
		int lastRangeIndex = data.money_luck[tierIndex].rate_info.Count - 1;
		maxAward = data.money_luck[tierIndex].rate_info[lastRangeIndex].end;
		fishNum.text = "[f0e3cb]" + maxAward + "[-]";
	}
	/// <summary>
	/// Redraws only the cost line for a new balance; the tier stays the same.
	/// </summary>
	internal void updateFishData(int leftSource){
		data.sub_value = leftSource;
		int tierIndex = System.Convert.ToInt32(data.second_sub);
		totalCount = data.money_luck.Count;
		if (tierIndex >= totalCount) {
			lblCost.text = LanUtil.getValue(112604);
			lblCost.transform.localPosition = new Vector3(595,-463);
			tierIndex = totalCount - 1;
		}else {
			string color = data.money_luck[tierIndex].cost <= data.sub_value ? "[f0e3cb]" : "[ff0000]"; 
			lblCost.text = string.Format(LanUtil.getValue(112605),"[f0e3cb]" + data.money_luck[tierIndex].cost + "[-]/",color+data.sub_value+"[-]");
			lblCost.transform.localPosition = new Vector3(556,-463);
		}
	}
	/// <summary>
	/// Sets every reel back to digit 0. MoveTime falls from left to right: with five reels, reel 0
	/// gets 5 and reel 4 gets 1.
	/// </summary>
	internal void initTweenNum(){
		for (int i = 0; i < tweenList.Count; i ++) {
			tweenList[i].StartNum = 0;
			tweenList[i].TargetNum = 0;
			tweenList[i].SetSpritePosition(0);
			tweenList[i].MoveTime = tweenList.Count - i;
		}
		
	}
	/// <summary>
	/// At 0 the label shows the same ended text that the click handlers alert with.
	/// </summary>
	private void countDown(){
		if (timeLeft > 0) {
			timeLeft --;
			lblTimeLeft.text = TimeTransform.getInstance ().transSeconds1 (timeLeft, true);
		} else {
			lblTimeLeft.text = LanUtil.getValue (106751);
		}
		// The caption and background follow the label width, which changes with the text.
		lblTimeLeftText.transform.localPosition = new Vector3(-lblTimeLeft.width,2,0);
		timeBg.SetDimensions(lblTimeLeft.width+5,20);
	}
	/// <summary>
	/// The given list is reversed in place, so the caller's list changes too, and it must have at
	/// most five entries, one per row label.
	/// </summary>
	public void setRecord(List<Proto.ProtoMoneyLuckRecord> list){
		// During a spin the list is kept for tweenFinish to apply.
		if (isTweening) {
			recordList = list;
			return;
		}
		initRecord ();
		list.Reverse ();
		for (int i = 0; i < list.Count; i ++) {
			string talk = LanUtil.getValue(112611);
			talk = string.Format (talk,list [i].role_id,list [i].name,i);
			recordNameList [i].text = talk;
			recordNameList[i].name = i.ToString ();
			recordNameList[i].pivot = UIWidget.Pivot.Left;
			recordNameList[i].transform.localPosition = new Vector3(90,-300+i*-30,0);
			recordNameList[i].pivot = UIWidget.Pivot.Right;
			// Icon and count are parented to the name label so that they move with it.
			if(recordNameList[i].text != ""){
				recordIconList[i].transform.parent = recordNameList[i].transform;
				recordIconList[i].transform.localPosition = new Vector3(10,0,0);
				recordIconList[i].gameObject.SetActive (true);
				
				recordNumList[i].transform.parent = recordNameList[i].transform;
				recordNumList[i].transform.localPosition = new Vector3(50,0,0);
				recordNumList[i].text = list [i].count.ToString ();
			}
		}
	}
	
	/// <summary>
	/// Blanks all five rows first, so rows beyond the new list's length stay empty.
	/// </summary>
	private void initRecord(){
		for (int i = 0; i < recordIconList.Count; i ++) {
			recordNameList[i].text = "";
			recordIconList[i].gameObject.SetActive(false);
			recordNumList[i].text = "";
		}
	}
	
	/// <summary>
	/// Passes the balance left after an exchange to the cost line.
	/// </summary>
	public void setExchangeData(Proto.Proto51400016 msg){
		updateFishData (msg.left_source);
	}
	
	/// <summary>
	/// Stores the remaining balance before the spin; the cost line is redrawn only when tweenFinish
	/// calls updateData.
	/// </summary>
	public void showAward(Proto.Proto51400017 msg){
		data.sub_value = msg.left;
		setTweenData (msg.count, maxAward);
		startDown ();
	}
	/// <summary>
	/// Stops the countdown, calls Clean on each collected sprite that is not null, unloads the
	/// module atlas, then removes a mediator and sends a close notice before the base teardown.
	/// </summary>
	public override void destroy(){
		CancelInvoke ("countDown");
		cleanList.Add (fishIcon);
		cleanList.Add (btnDrawUp);
		cleanList.Add (btnDrawDown);
		cleanList.Add (allBg);
		cleanList.Add (catBg);
		cleanList.Add (timeBg);
		cleanList.AddRange(recordIconList.ToArray());
		for (int i = 0; i < cleanList.Count; i ++) {
			if(cleanList[i] != null)
				cleanList[i].Clean();
		}
		cleanList.Clear ();
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("moneyCat","uiatlas"));
		AppFacade.getInstance ().RemoveMediator ("TreasureMediator");
		AppFacade.getInstance ().SendNotification ("sCloseTreasure");
		base.destroy ();
	}
}
