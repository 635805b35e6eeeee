/*
 * Runs the window for a recharge lottery activity. OnStart builds the layout, registers a
 * RechargeLuckyMediator and hides the inherited background, and initUI sends "sRechargeLuckyInfo"
 * as its last step. setData takes a Proto50100043 message and fills the labels, the clipped
 * progress bar and the reward list, then restarts a one-second countDown timer. countDown shares
 * awardsTick and awardsStatus with setTime and onChargeClick. It shows the remaining time, and
 * once time runs out it either re-requests the data or closes the window. setPrizeInfo hands
 * ranking data to RechargeLuckyRankPanel, and destroy stops the timer, releases atlases and
 * removes the mediator.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Proto;
using AssemblyCSharp;

public class RechargeLuckyWindow : Window
{
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private List<ToolImage> imageList = new List<ToolImage>();
	private UILabel lblCountDown; 					//抽奖倒计时
	private UILabel lblPrizeCount; 					//当前抽奖次数
	private UILabel lblSelfLucky; 					//我的幸运值
	private UILabel lblChargeLucky; 				//10元宝=1幸运值
	private UILabel lblProgress; 					//进度条文本
	private UILabel lblTips; 						//如何获得大量的元宝
	private UILabel lblActivityTime; 				//活动时间
	private UILabel lblActivityRule; 				//活动规则
	private UILabel lblCharge; 						//充值抽奖

	private UIAtlasSimpleBg title; 					//标题
	private UIAtlasSimpleBg chestBg; 				//兑换的底
	private UIAtlasSimpleBg chestTitleBg; 			//兑换标题的底
	private UIAtlasSimpleBg progressBg; 			//进度条的背景
	private UIAtlasSimpleBg progressBar; 			//进度条
	private UIAtlasSimpleBg progressBarLight; 		//进度条上的光
	private CustomInlayButton closeBtn; 			//关闭按钮
	private CustomInlayButton btnCharge; 			//充值抽奖
	private Button btnPoint; 						//幸运值兑换
	private DragList finalAwards; 					//最终奖励
	
	private SimpleBg allBg;
	
	/// <summary>
	/// Seconds left on the countdown, decremented once per countDown call.
	/// </summary>
	private int awardsTick;
	/// <summary>
	/// The lucky-value ratio, capped at 1, that positions the progress bar.
	/// </summary>
	private float progress;
	
	//领取状态 0,未领取 1:已领取 2:已过期
	private int awardsStatus = 0;
	
	protected override void OnStart ()
	{    
		initUI();
		// The mediator is registered after initUI, so the "sRechargeLuckyInfo" request has already
		// been sent by this point.
		AppFacade.getInstance().RegisterMediator(new RechargeLuckyMediator(this));
		base.bg.gameObject.SetActive(false);
		this.moduleName = null;
	}
	
	protected override void OnLaterStart ()
	{
		base.OnLaterStart ();
	}
	
	private void initUI()
	{
		setSize (978, 510);
		
		// The inherited close button is hidden and replaced by one whose click asks the menu
		// system to close the RechargeLucky module.
		base.closeBtn.gameObject.SetActive(false);
		closeBtn = UICreate.createCustomInlayButton(content, "closeBtn", 
			"closeButton", "closeButton", "", 867, -41, 
			new UIEventListener.VoidDelegate(OnCloseClick), "MyUISettings"); 
		closeBtn.setDepth (10);
		
		if (allBg == null) {
			allBg = UICreate.createSimpleBg(content, UrlManager.GetImagesPath("others/rechargeLuckyBg.png"),440, -h / 2);
			allBg.depth = -1;
		}
		
		lblCountDown = UICreate.createLabel (content, "", 618, -105,100,30,20);
		lblCountDown.pivot = UIWidget.Pivot.Center;
		lblCountDown.transform.localPosition = new Vector3 (618, -105);
		lblCountDown.color = new Color32 (236, 220, 38, 255);
		lblCountDown.effectColor = new Color32 (111, 76, 31, 255);
		lblCountDown.effectStyle = UILabel.Effect.Outline;
		
		lblPrizeCount = UICreate.createLabel (content, "", 500, -168,100,30,20);
		lblPrizeCount.color = new Color32 (255, 198, 77, 255);
		lblPrizeCount.effectColor = new Color32 (77, 55, 27, 255);
		lblPrizeCount.effectStyle = UILabel.Effect.Outline;
		
		lblSelfLucky = UICreate.createLabel (content, "", 670, -145,100,30,20);
		lblSelfLucky.color = new Color32 (241, 236, 209, 255);
		lblSelfLucky.effectStyle = UILabel.Effect.None;
		
		btnCharge = UICreate.createCustomInlayButton(content, "btnCharge", 
			"Button_pressedImage", "Button_pressedImage", "Button_pressedImage", 
			725, -190, new UIEventListener.VoidDelegate(onChargeClick), "MyUISettings");
		
		btnCharge.width = 134;
		btnCharge.height = 57;
		btnCharge.setDepth (2);
		
		lblCharge = UICreate.createNormalLabel (btnCharge.gameObject, "", 0, 0);
		lblCharge.pivot = UIWidget.Pivot.Center;
		lblCharge.transform.localPosition = Vector3.zero;
		lblCharge.fontSize = 22;
		lblCharge.effectStyle = UILabel.Effect.Outline;					
		lblCharge.effectColor = new Color32(132,45,14,255);
		lblCharge.applyGradient = true;
		lblCharge.gradientBottom = new Color32(251, 221, 56, 255);
		lblCharge.depth = btnCharge.depth + 1;
		
		UILabel lblNextchest = UICreate.createLabel (content, LanUtil.getValue (111902), 350, -253,100,30,20);
		lblNextchest.fontSize = 24;
		lblNextchest.color = new Color32 (255, 198, 77, 255);
		lblNextchest.effectColor = new Color32 (77, 55, 27, 255);
		lblNextchest.effectStyle = UILabel.Effect.Outline;
		
		progressBg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("rechargeLucky", "progress1", "uiatlas"), 580, -253, 258, 29);
		var progressContent = UICreate.createGameObject(content, 580, -253);
		// This soft-clipping panel, 240 by 30 px around its origin, hides whatever part of the
		// progress bar is shifted outside it.
		UIPanel progressPanel = progressContent.AddComponent<UIPanel>();
		progressPanel.depth = PopupUtil.getNewDepth();
		progressPanel.clipping = UIDrawCall.Clipping.SoftClip;
		progressPanel.baseClipRegion = new Vector4(0, 0, 240, 30);
		
		progressBar = UICreate.createUIAtlasSimpleBg (progressContent, UrlManager.ModuleAtlasPath ("rechargeLucky", "progress2", "uiatlas"), 0, 0, 240, 15);
		progressBar.type = UISprite.Type.Sliced;
		// The light is parented to the bar, so it moves along with the bar.
		progressBarLight = UICreate.createUIAtlasSimpleBg (progressBar.gameObject, UrlManager.ModuleAtlasPath ("rechargeLucky", "progress3", "uiatlas"), 107, 1, 1, 1);
		progressBarLight.setSize (34, 46);

		lblProgress = UICreate.createLabel (progressContent, "", 0, 0,100,30,20);
		lblProgress.fontSize = 18;
		lblProgress.pivot = UIWidget.Pivot.Center;
		lblProgress.transform.localPosition = new Vector3 (0, -1);
		lblProgress.effectStyle = UILabel.Effect.None;
		
		btnPoint = UICreate.createButton(content, LanUtil.getValue (111903), 795, -265, 140, 60,24);
		btnPoint.effectStyle(UILabel.Effect.None, Color.white);
		btnPoint.styleName = "Button1";
		btnPoint.onClick = onLuckyPointClick;
		
		lblTips = UICreate.createLabel (content, LanUtil.getValue (111904), 350, -286,100,30,20);
		lblTips.fontSize = 18;
		lblTips.color = new Color32 (12, 255, 0, 255);
		lblTips.effectColor = new Color32 (74, 79, 18, 255);
		lblTips.effectStyle = UILabel.Effect.Outline;
		
		lblActivityTime = UICreate.createLabel (content, "", 345, -320,100,30,20);
		lblActivityTime.color = new Color32 (241, 236, 209, 255);
		lblActivityTime.effectColor = new Color32 (75, 51, 26, 255);
		lblActivityTime.effectStyle = UILabel.Effect.Outline;
		
		lblActivityRule = UICreate.createLabel (content, "", 345, -332,100,30,20);
		lblActivityRule.overflowMethod = UILabel.Overflow.ShrinkContent;
		lblActivityRule.SetDimensions (522, 80);
		lblActivityRule.pivot = UIWidget.Pivot.TopLeft;
		lblActivityRule.transform.localPosition = new Vector3 (345, -332);
		lblActivityRule.color = new Color32 (241, 236, 209, 255);
		lblActivityRule.effectColor = new Color32 (75, 51, 26, 255);
		lblActivityRule.effectStyle = UILabel.Effect.Outline;
		
		finalAwards = new DragList(gameObject, new Vector4(60, 0, 130, 84), DragList.Vertical, "dragList");
		finalAwards.setCell <SpanRankListItem> (90, 90, 1, 1, 38, 0);
		
		
		finalAwards.setLocation(370, -220, 0);
		finalAwards.isHorizontalPage = false;
		finalAwards.setBarVisible (false);
		finalAwards.depth = PopupUtil.getNewDepth ();
		finalAwards.autoShowAndHideEffect (50, 40);
		
		AppFacade.getInstance().SendNotification("sRechargeLuckyInfo");
	}
	
	private void OnCloseClick(GameObject go) 
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam ("RechargeLucky", 0, ModuleParam.ACTION_CLOSE));
	}
	
	private void onChargeClick(GameObject go)
	{
		// Once awards are claimed or expired (status above 0), the button opens the ranking panel;
		// before that, it opens the pay window. setData sets the button text to match.
		if (awardsStatus > 0) {
			RechargeLuckyRankPanel.getInstance ();
		} else {
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam ("PayWindow"));
		}
	}
	
	private void onLuckyPointClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam ("LuckyShop"));
	}
	
	internal void setData(Proto50100043 msg)
	{
		// Stops any running countdown first so that repeated messages do not stack timers; a new
		// timer starts at the end of this method with no delay.
		CancelInvoke ("countDown");
		
		string startTime = TimeTransform.getInstance().transSeconds13(msg.start_tick, LanUtil.getValue (111914));
		string endTime   = TimeTransform.getInstance().transSeconds13(msg.stop_tick, LanUtil.getValue (111914));
		string text      = msg.content;
		awardsStatus = msg.awards_status;
		
		lblPrizeCount.text = string.Format(LanUtil.getValue (111905), msg.count);
		lblSelfLucky.text  = string.Format(LanUtil.getValue (111906), msg.self_lucky);
		// For example, lucky 30 with total_lucky 120 gives 0.25. Anything above the total is
		// capped at 1, including a positive lucky over a zero total, whose ratio is infinite.
		progress = msg.lucky/(float)msg.total_lucky > 1 ? 1 : msg.lucky/(float)msg.total_lucky;
		setTime(msg.awards_tick);
		// Shifts the 240-px bar left by 240 × (1 - progress) inside the clip, so lower progress
		// hides more of the bar; progress 0.25 puts it at x = -180.
		progressBar.setLocation (-240 + 240*progress, 0, 0);
		if (awardsStatus > 0)
			lblCharge.text = LanUtil.getValue (111909);
		else
			lblCharge.text = LanUtil.getValue (111901);
		// At or past full, the text shows the total twice, so lucky 130 of 100 reads "100/100".
		lblProgress.text   = progress >= 1 ? msg.total_lucky + "/" + msg.total_lucky : msg.lucky + "/" + msg.total_lucky;
		lblActivityTime.text = string.Format(LanUtil.getValue (111907), startTime, endTime);
		lblActivityRule.text = string.Format(LanUtil.getValue (111908), msg.content);
		// An empty award list leaves the previous list contents in place.
		if (msg.awards.Count > 0) {
			List<object> awardVos = new List<object>();
			for (int i=0; i<msg.awards.Count; i++) {
				var item = msg.awards[i];
				ToolVO vo = new ToolVO ();
				vo.id = item.id.ToString ();
				// PackVo replaces the new ToolVO, so only its id is used; the index, count and
				// bind are then copied from the message item.
				vo = MoreUtil.PackVo(vo.id);
				vo.index = item.index;
				vo.counts = item.amount;
				vo.bind = item.bind;
				awardVos.Add(vo);
			}
			finalAwards.setListData (awardVos);
		}
		InvokeRepeating ("countDown", 0, 1);
	}
	
	public void setTime (int _awardsTick)
	{
		// A zero or negative tick leaves the label unchanged, so once the countdown ends it keeps
		// showing its last positive value.
		if (_awardsTick > 0) {
			awardsTick = _awardsTick;
			// The prefix text switches with awardsStatus, between the before-claim and after-claim
			// wording.
			string countDownPrefix = awardsStatus > 0 ? LanUtil.getValue (111912) : LanUtil.getValue (111900);
			lblCountDown.text = countDownPrefix + TimeTransform.getInstance().transSeconds1(awardsTick,true);
		}
	}
	
	private void countDown()
	{
		// With awardsTick at 3, the label shows 3, 2 and 1 on three calls, and the fourth call
		// takes the status branch. Status 0 re-requests the info every second until setData
		// restarts the timer, status 1 closes the window with a notice, and any other status does
		// nothing here.
		if (awardsTick > 0) {
			setTime (awardsTick);
			awardsTick--;
		} else if (awardsStatus == 0) {
			AppFacade.getInstance().SendNotification("sRechargeLuckyInfo");
		} else if (awardsStatus == 1) {
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam ("RechargeLucky", 0, ModuleParam.ACTION_CLOSE));
			OperateAlert.getInstance().show (LanUtil.getValue (111913));
		}
		
		// This check runs on every tick regardless of the countdown, so once
		// RechargeLuckyUtil.showRechargeLucky is false the window is closed on the next call.
		if(!RechargeLuckyUtil.showRechargeLucky){
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam ("RechargeLucky", 0, ModuleParam.ACTION_CLOSE));
			OperateAlert.getInstance().show (LanUtil.getValue (111913));
		}
	}
	
	public void setPrizeInfo(Hashtable data)
	{
		// Creates the rank panel if needed. data must be a Hashtable with a "list" entry.
		RechargeLuckyRankPanel.getInstance().showWindow(data);
	}
	
	public override void destroy ()
	{
		// The timer is cancelled before teardown so that countDown cannot run against destroyed
		// widgets.
		CancelInvoke ("countDown");
		
		if (allBg != null) {
			allBg.Unload ();
			allBg = null;
		}
		cleanList.Add(title);
		cleanList.Add(chestBg);
		cleanList.Add(chestTitleBg);
		cleanList.Add(progressBg);
		cleanList.Add(progressBar);
		cleanList.Add(progressBarLight);
		// Entries that are null are skipped, so fields that were never assigned cause no error.
		for (int i = 0; i < cleanList.Count; i++) {
			if (cleanList[i] != null)
				cleanList[i].Clean ();
		}
		cleanList.Clear ();
		LoadManager.getInstance().removeResource(UrlManager.ModelPath ("rechargeLucky","uiatlas"));
		// The mediator is removed by name after the widgets are cleaned and before the base
		// teardown.
		AppFacade.getInstance().RemoveMediator("RechargeLuckyMediator");
		base.destroy ();
	}
}
