/*
 * Popup that shows details for one dungeon stage and lets the player enter it. getInstance lazily
 * creates one shared window. showWindow copies values from the stage dictionary into strings and
 * builds two reward icons. Start then builds the labels and buttons, applies the strings and,
 * during the newbie tutorial, points the guide at the enter button. Pressing enter either reports
 * that the stage is already passed or records the chapter and level and sends a challenge request,
 * and both paths close the window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;
/**
 * 关卡详情
 */ 
public class LevelDetail : BasePanel {

	private string titleStr;
	private string explainStr;
	private string awardStr;
	private UILabel lblTitle;
	private UILabel lblExplain;
	private UILabel lblAward;
	private UISprite bg;
	private UISprite titleBg;
	private UISprite fillBg;
	private UISprite frame;
	private Button btnEnter;
	
    private Button btnClose;
	
    private List<ToolImage> imageList = new List<ToolImage>();
	
	/// <summary>
	/// Stage dictionary from showWindow. enter unboxes "is_passed", "chapter" and "level" with
	/// (int) casts, so those values must be boxed ints, or the cast throws InvalidCastException.
	/// </summary>
	private Dictionary<string,System.Object> currChapterData;
	private static LevelDetail instance;
	private void Start() {
		initUI();
	}

	private void initUI() {
		name = "LevelDetail";
		bg = UICreate.createUISprite(gameObject,"defaultBaseboard0");
		bg.depth = -1;
		bg.name = "Background";
		bg.SetDimensions(360,320);
		
		lblTitle = UICreate.createLabel(gameObject,"",-54,116,100,30,20);
		lblTitle.name = "lblTitle";
		lblTitle.effectStyle = UILabel.Effect.None;
		lblTitle.depth = 2;
		
		lblExplain = UICreate.createYellowLabel(gameObject,"",-135,38,100,30,20);
		lblExplain.effectStyle = UILabel.Effect.None;
		lblExplain.spacingY = 2;
		lblExplain.depth = 2;
		
        lblAward = UICreate.createYellowLabel(gameObject,"",-145,-36,100,30,20);
        lblAward.effectStyle = UILabel.Effect.None;
		lblAward.depth = 2;
		
		titleBg = UICreate.createUISprite(gameObject,"titleBg1",0,116);
		titleBg.SetDimensions(284,33);
		titleBg.depth = 1;
		
		fillBg = UICreate.createUISprite(gameObject,"defaultBaseboard10");
		fillBg.SetDimensions(320,280);
		
		frame = UICreate.createUISprite(gameObject,"defaultBaseboard6",0,38);
		frame.SetDimensions(288,114);
		
		
		btnEnter = UICreate.createButton(gameObject,LanUtil.getValue(107813),100,-100,125,60,24);
		btnEnter.setSize(105,50);
		btnEnter.onClick = enter;
		
		
		btnClose = UICreate.createButton(gameObject, "", 185,160,125,60);
		btnClose.gameObject.name = "closeButton";
		btnClose.setSize(73,72);
		btnClose.isClickSound = false;
		btnClose.styleName = "closeButton";
		btnClose.setDepth(2);
		UIEventListener lisClose = UIEventListener.Get(btnClose.gameObject);
		lisClose.onClick = delegate(GameObject go) {
			dispose();
		};
		
		updateLabel();
		
		// Runs after the enter button exists, because the tutorial highlight needs that button.
		CheckNewbie();
	}

	//检查主界面引导
	private void CheckNewbie(){

		if(NewBieUtil.IsGuiding())
        {
			NewBieUtil.ShowGuiding(btnEnter,NewBieUtil.GuideOver,1,0.01f);
			// Sets a follow-up step that the tutorial runs after this dungeon.
			NewBieUtil.callBackAfterFuben = NewBieUtil.GuideUpgradeSkill;
		}
	}

	private void enter(GameObject go) {
		
		// A stage that is already passed only shows a notice. Otherwise FuBenUtil keeps the
		// chapter and level before the request goes out.
		if ((int)currChapterData["is_passed"]==1) {
			OperateAlert.getInstance().show(LanUtil.getValue("102349"));
			dispose();
		} else {
			
			FuBenUtil.chapter = (int)currChapterData["chapter"];
			FuBenUtil.piece = (int)currChapterData["level"];
			// The request payload is [20300, chapter, level].
			AppFacade.getInstance().SendNotification("sExchallengeFuben",new List<int>() {20300,(int)currChapterData["chapter"],(int)currChapterData["level"]});
			dispose();
		}
	}

	private void updateLabel() {
		if (lblTitle != null) {
			lblTitle.text = titleStr;
		}
		if (lblExplain != null) {
			lblExplain.text = explainStr;
		}
		if (lblAward != null) {
			lblAward.text = awardStr;
		}
	}

	/**
	 * 显示数据
	 * @param _currChapterData 当前关卡数据
	 */ 
	public void showWindow(GameObject p, Dictionary<string,System.Object> _currChapterData){
		currChapterData = _currChapterData;
		titleStr = (string)_currChapterData["guanka"];

		int bestTick = 0;
		string lvlUribu = "{0}";
		// The required level turns red through color markup when the player's level is below it.
		if (PlayerData.getInstance().data.lvl < Convert.ToInt32(_currChapterData["lvl"]))
			lvlUribu = "[ff0000]{0}[-]";

		// "best_tick" is optional. If the key is missing, bestTick stays 0.
		if (_currChapterData.ContainsKey("best_tick"))
			bestTick = Convert.ToInt32(_currChapterData["best_tick"]);
		
		// Three cases: the stage is not passed, the stage is passed with no recorded time, or the
		// time in seconds is shown as a "0"-prefixed minute count, a colon and two-digit seconds.
		// For example, 125 gives "02:05".
		string bestTickStr = (int)_currChapterData["is_passed"] == 0 ? LanUtil.getValue(108030) :
			bestTick == 0 ? LanUtil.getValue("102351") : 
							("0" + bestTick/60 + ":" + (bestTick%60 > 9 ? "" + bestTick%60 : "0" + bestTick%60));


		explainStr = string.Format(LanUtil.getValue(108025),_currChapterData["battle"],string.Format(lvlUribu,_currChapterData["lvl"]),bestTickStr);
		awardStr = LanUtil.getValue(108026) + LanUtil.getValue(108027);

		// Clears icons left from an earlier call before adding new ones.
		foreach (ToolImage image in imageList) {
			Destroy(image.gameObject);
		}
		imageList.Clear();
		// Exactly two rewards are read, from the keys "award0"/"bind0" and "award1"/"bind1". They
		// are placed at x = -104 and x = -8.
		for (int i = 0;i < 2;i ++){
			ToolVO _vo = MoreUtil.getVoById((string)currChapterData["award"+i]);
			_vo.bind = Convert.ToInt32(currChapterData["bind"+i]);
			ToolImage image = UICreate.create<ToolImage>(gameObject,0f,0f,0f);
			image.name = "image"+i;
			image.isCountLabelShow = false;
			image.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
			image.setLocation(-104 + i*96,-90f,0f);
			image.setPackImageDepth(3);
			image.cellType = (int)ToolCustomizeCell.cCellType.TYPE_ITEM;
			image.Value = _vo;
			imageList.Add(image);
		}

		updateLabel();
	}


	/**
	 * 销毁
	 */ 
	public override void dispose() {
		if (this != null) Destroy(gameObject);
		base.dispose();
	}
	public static LevelDetail getInstance() {
		if (instance == null) {
			instance = UICreate.create<LevelDetail>(DataUtils.getWindowUIGo,0f,0f,0f);
			instance.name = "LevelDetail";
			UIPanel up = instance.gameObject.AddComponent<UIPanel>();
			// Placed 10 above a new popup depth.
			up.depth = PopupUtil.getNewDepth()+10;
		}
		return instance;
	}
}

/// <summary>
/// Plain holder for a stage's chapter, level, force, role level and finished flag, all set through
/// the constructor.
/// </summary>
public class LevelDetailData {
	public int chapter;
	public int level;
	public int force;
	public int roleLv;
	public bool isFinish;
	public LevelDetailData(int chapter,int level,int force,int roleLv,bool isFinish) {
		this.chapter = chapter;
		this.level = level;
		this.force = force;
		this.roleLv = roleLv;
		this.isFinish = isFinish;
	}
}
