/*
 * Shows the player's looping daily task: progress, star rating, target text, rewards, and buttons
 * to go, refresh stars, finish everything at once or claim single or double rewards. OnStart
 * registers a mediator, builds the layout and sends "sLoopTaskInfo"; setData then fills the window
 * from a Proto51400344 message. container1 holds the in-progress controls, container2 the claim
 * buttons and container3 the reward icons, which are built only on the first fill. Button handlers
 * send named notifications through AppFacade, and destroy removes the mediator and releases the
 * atlas.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using AssemblyCSharp;
using ProtoBuf;
using Proto;

public class LoopTaskWindow : Window {
	/// <summary>
	/// The star count shown last; 0 means none shown yet, so the first refreshStar plays no star
	/// effects.
	/// </summary>
	private int star = 0;
	
	#region Component
	private UILabel lblExp;
	private UILabel lblExpAward;
	private UILabel lblCopper;
	private UILabel lblCopperAward;
	private UILabel lblCopperSpend;
	private UILabel lblGoldSpend;
	private UILabel lblDesc;  //注意这个需要点击判断

	private UILabel lblGold;

	private UILabel lblProgress;
	private UILabel lblStep;

	private UILabel lblTarget;//注意这个需要点击判断

	private Button btnAward;
	private Button btnDoubleAward;
	private Button btnGo;
	
	private UIAtlasSimpleBg imgFinish;

	private Button btnFresh;
	private GameObject btnEffect;

	private List<UIAtlasSimpleBg> listStar;

	/// <summary>
	/// container1 and container2 start hidden, and setData shows exactly one of them depending on
	/// whether the task is finished.
	/// </summary>
	private GameObject container1;
	private GameObject container2;

	private GameObject container3;
	#endregion

	/// <summary>
	/// Registered in OnStart and removed by the name "LoopTaskMediaor" in destroy.
	/// </summary>
	private LoopTaskMediaor mediator;
	private Proto51400344 data;

	protected override void OnStart() {
		this.mediator = new LoopTaskMediaor(this);
		AppFacade.getInstance().RegisterMediator(this.mediator);
		this.InitUI();
	}
	
	private void InitUI() {
        this.setSize(978, 510);
		this.container1 = UICreate.createGameObject(this.content, 0, 0, 0);
		this.container2 = UICreate.createGameObject(this.content, 0, 0, 0);
		this.container3 = UICreate.createGameObject(this.content, 0, 0, 0);
		this.container1.SetActive(false);
		this.container2.SetActive(false);
		//底板
		UICreate.createUISprite(this.content, "defaultBaseboard10", 500, -282).SetDimensions(933, 476);
		UICreate.createUISprite(this.content, "defaultBaseboard7", 264, -282).SetDimensions(438, 457);
		UICreate.createUISprite(this.content, "defaultBaseboard3", 264, -366).SetDimensions(415, 262);
		UICreate.createUISprite(this.content, "defaultBaseboard11", 724, -282).SetDimensions(463, 457);
		UICreate.createUISprite(this.content, "defaultBaseboard3", 724, -276).SetDimensions(441, 347);
		UICreate.createUISprite(this.content, "titleBg7", 264, -84).SetDimensions(366, 33);
		UICreate.createUISprite(this.content, "titleBg7", 724, -78).SetDimensions(366, 33);
		UICreate.createUISprite(this.content, "money_1", 724, -256);
		UICreate.createUISprite(this.container1, "money_1", 647, -412).depth = 2;
		UICreate.createUISprite(this.content, "money_3", 224, -426).depth = 2;
		UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("loopTask", "exp"), 570, -256).depth = 2;
		UISprite speng = UICreate.createUISprite(this.content, "defaultBaseboard14", 276, -426);
		speng.SetDimensions(151,30);
		speng.depth = 1;
		UISprite scopper = UICreate.createUISprite(this.container1, "defaultBaseboard14", 704, -411);
		scopper.SetDimensions(151,30);
		scopper.depth = 1;
		UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("loopTask", "num"), 174, -84).depth = 2;
		UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("loopTask", "target"), 760, -130).depth = 2;
		UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("loopTask", "task"), 688, -130).depth = 2;
		UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("loopTask", "task"), 688,-216).depth = 2;
		UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("loopTask", "bg1"), 260, -84).depth = 2;
		UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("loopTask", "award"), 348, -84).depth = 2;


		UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("loopTask", "award"), 760, -216).depth = 2;
		//底板
		UISprite sp = UICreate.createUISprite(this.content, "cutoffRule", 264, -392);
		sp.depth = 1;
		sp.SetDimensions(366, 2);
		UISprite sp2 = UICreate.createUISprite(this.content, "titleBg1", 724, -130);
		sp2.depth = 1;
		sp2.SetDimensions(389, 30);


        UISprite sp3 = UICreate.createUISprite(this.content, "titleBg1", 724, -216);
        sp3.depth = 1;
        sp3.SetDimensions(389, 30);
		
		imgFinish = UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("loopTask", "finish"), 850, -300);
		imgFinish.depth = 1;
		imgFinish.gameObject.SetActive(false);

		UIAtlasSimpleBg icon = UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("BossSystem", "btn_yellow"), 278, -288, 150,59);
        icon.depth = 1;
		
		this.btnFresh = UICreate.createButton(this.container1, LanUtil.getValue("100149"), 882, -382, 95, 40);
        this.btnFresh.styleName = "Button2";
		this.btnFresh.setDepth(1);
		this.btnFresh.onClick = onRefreshStar;
		this.btnFresh.FontSize = 18;
		// Example: vipType 102 gives 103 - 100 = 3 < 4, so the button gets the dimmed tint;
		// vipType 103 gives 4 and keeps its colour. onFinishAll ignores clicks while the tint is
		// not white.
		if((PlayerData.getInstance().data.vipType+1)-100 < 4) {
			icon.color = new Color(0, 1, 1);//打开按钮是黑色
		}
		this.listStar = new List<UIAtlasSimpleBg>();
		for (int i = 0; i < 5; i++) {
			// Five stars 27 units apart at x 643, 670, 697, 724 and 751, all dimmed until
			// refreshStar lights them.
			this.listStar.Add(UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("loopTask", "star"), 643 + i * 27, -376));
			this.listStar[i].depth = 1;
			this.listStar[i].color = new Color(0, 1, 1);//打开按钮是黑色背景
			
			//星星特效
			GameObject starEffect = UICreate.createEffect(this.listStar[i].gameObject, UrlManager.ModelPath("GUI_RCRW_GoldStar", "effects"), 0, 0).gameObject;
			// The effect is each star's child 0; it starts hidden, and refreshStar switches it off
			// and on to replay it.
			starEffect.SetActive(false);
		}


		this.lblExpAward = UICreate.createYellowLabel(this.content, "", 597, -258);
		this.lblCopperAward = UICreate.createYellowLabel1(this.content, "", 740, -258);

		this.lblCopperSpend = UICreate.createYellowLabel1(this.container1, LanUtil.getValue("100130"), 544, -414, 300, 50);
		this.lblCopperSpend.depth = 2;
		this.lblGoldSpend = UICreate.createYellowLabel1(this.content, "", 156, -429, 300, 50);
		this.lblGoldSpend.depth = 2;

		
		this.lblDesc = UICreate.createYellowLabel(this.content, LanUtil.getValue("100131"), 192, -352, 200, 60);
		// Placeholder progress until setData writes the real counts.
		this.lblProgress = UICreate.createNormalLabel(this.content, string.Format(LanUtil.getValue("100132"), 1, 10), 192, -452, 200, 50);

        this.lblStep = UICreate.createNormalLabel(this.content, "", 700, -66, 100, 30, 24);

		this.lblTarget = UICreate.createYellowLabel1(this.content, "", 547, -154, 500, 50);
		this.lblTarget.pivot = UIWidget.Pivot.Center;
		this.lblTarget.transform.localPosition = new Vector2(724,-176);

		UICreate.createNormalLabel(this.content, LanUtil.getValue("100124"), 92, -278);
		UICreate.createYellowLabel(this.content, LanUtil.getValue("100143"), 544, -380);
        

        UICreate.createNormalLabel(this.container2, LanUtil.getValue("100144"), 540, -470);
        this.btnAward = UICreate.createButton(this.container2, LanUtil.getValue("100145"), 840, -380, 105, 52);
        this.btnAward.onClick = this.onAward;
        this.btnAward.FontSize = 20;
        this.btnDoubleAward = UICreate.createButton(this.container2, LanUtil.getValue("100146"), 724, -480, 105, 52);
        this.btnDoubleAward.FontSize = 20;
        this.btnDoubleAward.onClick = this.onDoubleAward;
		this.btnGo = UICreate.createButton(this.container1, LanUtil.getValue("100147"), 724, -480, 105, 52);
        this.btnGo.onClick = this.onGo;
        this.btnGo.FontSize = 20;
		// The label gets its own collider so it can take clicks; onFinishAll reads the colour of
		// the label's parent, which is this icon.
		UILabel label = UICreate.createNormalLabel(icon.gameObject, LanUtil.getValue("100148"), -60, 8, 200, 50);
		label.depth = 2;
		BoxCollider bc = label.gameObject.AddComponent<BoxCollider>();
		bc.center = new Vector3(60,-6,0);
		bc.size = new Vector3(150,50,0);
		UIEventListener.Get(label.gameObject).onClick = this.onFinishAll;
		// Requests the task info; the window keeps its placeholder values until setData is called.
		AppFacade.getInstance().SendNotification("sLoopTaskInfo");
	}
	
	//设置基本数据
    public void setData(Proto51400344 msg) {
    	this.data = msg;
		// Index 0 closes the window instead of showing a task.
		if(msg.routine_task_index == 0) {
			this.destroy();
			return;
		}
		FontConfig.changeNumLabel(this.lblGoldSpend,"",20);
		// The formatted gold cost is appended to whatever changeNumLabel leaves in the label.
		this.lblGoldSpend.text += string.Format(LanUtil.getValue("100150"),msg.fast_gold.gold);
        // Shows index - 1 as done, so index 3 of 10 total reads as 2 of 10.
        this.lblProgress.text = string.Format(LanUtil.getValue("100132"), msg.routine_task_index-1, msg.total_routine_size);
        this.lblStep.text = string.Format(LanUtil.getValue("100151"), msg.routine_task_index);
		
		object json = ConfigManager.getInstance().getMiniJson("routine");
		//触发交付任务
		if(msg.routine_task.status == 2) {
		    // Only status 2 enables the go button with text 100152; onGo compares the button text
		    // to this same string to decide whether to accept the task.
		    this.btnGo.setText(LanUtil.getValue("100152"));
		    this.btnGo.enable = true;
		} else {
		    this.btnGo.setText(LanUtil.getValue("100153"));
		    this.btnGo.enable = false;
		}
		//描述
		FontConfig.changeNumLabel(this.lblTarget,"",20);
		// Example: task_id 1001 reads "1001.after_accept.desc" from the "routine" config, and
		// every "61df29" in the tracked text is replaced with "00ff00".
		this.lblTarget.text += (new TaskTrackVO(JsonUtil.getString(json,msg.routine_task.task_id+".after_accept.desc"))).trackText.Replace("61df29","00ff00");

		//奖励
		this.lblExpAward.text = msg.task_award_exp.ToString();
		FontConfig.changeNumLabel(this.lblCopperAward,"",20);
		this.lblCopperAward.text += msg.task_award_money.copper.ToString();


		//完成状态
		this.imgFinish.gameObject.SetActive(msg.routine_task.status == 4);

		// Status 4 shows the finish image and switches the in-progress controls for the claim
		// buttons.
		this.container1.SetActive(!this.imgFinish.gameObject.activeSelf);
		this.container2.SetActive(this.imgFinish.gameObject.activeSelf);
		// Reward icons are built only while container3 is empty, so later messages keep the icons
		// from the first one.
		if(this.container3.transform.childCount == 0){
			showAward1(msg);
			showAward2(msg);
		}
		// Refreshing is disabled at 5 stars, the maximum, and at status 3.
		if(msg.routine_task.task_star == 5 || msg.routine_task.status == 3)
			this.btnFresh.enable = false;
		else
			this.btnFresh.enable = true;
		this.refreshStar(msg.routine_task.task_star);
    }
	

	//一键完成
	private void onFinishAll(GameObject g) {
		// Only a white icon counts as enabled; InitUI tints it for low vipType values.
		if(g.transform.parent.GetComponent<UIAtlasSimpleBg>().color != Color.white) //按钮不是白色时不可用
			return;
		MyAlert.cancelEnable = true;
		// The prompt shows the gold cost from the last message, and onConfirm runs only if the
		// player confirms.
		MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100128"),this.data.fast_gold.gold), onConfirm);
	}

    //一键完成回调
    private void onConfirm() {
        AppFacade.getInstance().SendNotification("sTaskFinishAll");
    }
	
    //客户端刷星
    private void onRefreshStar(GameObject g) {
		// The button still gets clicks while disabled, so the flag is checked before asking for a
		// refresh.
		if(this.btnFresh.enable) {
			AppFacade.getInstance().SendNotification("sRefreshStar", data.routine_task.task_id );//刷新
		}
    }
	
	//刷星
	private void refreshStar(int starCount) {
		for(int i = 0; i < this.listStar.Count; i++) {
			if(i < starCount) {
				this.listStar[i].color = Color.white;
				// Example: going from 2 to 4 stars replays the effect on all four lit stars, not
				// just the two new ones; going up from 0 or lowering the count plays none.
				if(star != 0 && starCount > star) // 点亮一个加载一个特效
				{
					listStar[i].transform.GetChild(0).gameObject.SetActive(false);
					listStar[i].transform.GetChild(0).gameObject.SetActive(true);
				}
			}else
				this.listStar[i].color = new Color(0, 1, 1);
		}
		// Stored after the loop so the comparison above uses the previous count.
		star = starCount;

		//计算奖励
		if(star < 4)
			lblExpAward.color = new Color(100f/255,58f/255,31f/255);
		else if( star == 4)
			lblExpAward.color = new Color(1f,0f,1f);
		else
			lblExpAward.color = new Color(1f,0.5f,0f);
	}
	
  	public void awardResult() {
        // Asks for the task info again so setData redraws the window after a claim.
        AppFacade.getInstance().SendNotification("sLoopTaskInfo");//刷新
  	}

	//明天去做，去做那里
	//直接传递数据给主界面，让主界面处理
	private void onGo(GameObject g) {
		// Sends accept only when the button shows the accept text; the window closes either way.
		if(this.btnGo.getText() == LanUtil.getValue("100152")) {
			AppFacade.getInstance().SendNotification("sAcceptTask", this.data.routine_task.task_id);
		}
		this.destroy();
	}

    //领取奖励
	private void onAward(GameObject g) {
		AppFacade.getInstance().SendNotification("sDeliverTask", this.data.routine_task.task_id);
	}

    //二倍领取
	private void onDoubleAward(GameObject g) {
        // Double claim sends the task id with a trailing 1, while the single claim in onAward
        // sends the id alone.
        if (data != null) AppFacade.getInstance().SendNotification("sDeliverTask", new List<int> { this.data.routine_task.task_id, 1 });
	}

    private void showAward1(Proto51400344 msg)
    {
        for (int i = 0; i < msg.extra_item.Count; i++)
        {
			// Centres the row on 308 with integer division: for 3 items, 249 / 2 = 124, so x is
			// 184, 267 and 350.
			ToolImage item1 = UICreate.create<ToolImage>(this.container3, 308 - msg.extra_item.Count * 83 / 2 + i * 83,-180);//ItemCell
            item1.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			item1.showBind = true;
			item1.cellType = CellType.Cell_Prop;
			item1.setPackImageDepth(2);
            ToolVO vo = new ToolVO();
            // The new ToolVO is replaced at once by the one PackVo builds from the item id, then
            // given the bind flag and count.
            vo = MoreUtil.PackVo(msg.extra_item[i].id.ToString());
            vo.bind = msg.extra_item[i].bind;
            vo.counts = msg.extra_item[i].amount;
            item1.Value = vo;
        }
    }

    private void showAward2(Proto51400344 msg)
    {
        for (int i = 0; i < msg.task_award_item.Count; i++)
        {
			// Task rewards are left-aligned from x 588, 83 units apart, on a lower row than the
			// extra items.
			ToolImage item2 = UICreate.create<ToolImage>(this.container3, 588 + i * 83,-310);//ItemCell
            item2.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			item2.cellType = CellType.Cell_Prop;
			item2.setPackImageDepth(2);
            ToolVO vo = new ToolVO();
            vo = MoreUtil.PackVo(msg.task_award_item[i].id.ToString());
            vo.bind = msg.task_award_item[i].bind;
            vo.counts = msg.task_award_item[i].amount;
            item2.Value = vo;
        }
    }	
	
	protected override void OnUpdate() {
		//具体任务点击判断
		if(Input.GetMouseButton(0)){
			// While the left button is held, looks up the link in the target text under the last
			// UI hit point.
			string url =  this.lblTarget.GetUrlAtPosition(UICamera.lastHit.point);
			if(!string.IsNullOrEmpty(url)){
			}
		}
	}

    public override void destroy() {
		// Removes the mediator by name and releases the loopTask atlas loaded for this window.
		base.destroy();
		AppFacade.getInstance().RemoveMediator("LoopTaskMediaor");
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("loopTask", "uiatlas"));
    }
}
