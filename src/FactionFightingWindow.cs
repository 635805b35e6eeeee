/*
 * Window for the faction fight, created lazily as a singleton MonoBehaviour. OnStart builds the
 * controls, registers a FactionFightingMediator and sends sOpenFactionFightingWindow. The public
 * methods then fill the player ranking, the broadcast list, the enter button and the countdown.
 * The player list pages through personCurrentPage and personTotalPage, and each list reply resets
 * both. destroy stops the timers, disposes the lists, removes the mediator and unloads the atlas.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using System.Collections;
using System.Collections.Generic;
using Proto;

public class FactionFightingWindow : Window
{
	/// <summary>
	/// Singleton set by getInstance; FactionFightingUtil checks it for null before destroying the
	/// window.
	/// </summary>
	public static FactionFightingWindow instance;

	private FactionFightingMediator mediator;

	//参与者信息
	private DragList personList;
	//参战帮派信息
	private DragList factionList;
	//活动播报
	private DragList infoList;
	//报名按钮
	private Button enterBtn;
	//倒计时文本框
	private UILabel countdownText;

	private FactionFightingItemCell cell;

    //开始倒计时
    private UILabel beginingLeftTimeLbl;

    /// <summary>
    /// 1-based page of the player ranking; each rGetFactionFightingPlayerList call overwrites it
    /// from the reply.
    /// </summary>
    private int personCurrentPage = 1;
    private int personTotalPage = 1;

	private GameObject freeEffect;

	protected override void OnStart()
	{
		initUI();
		mediator = new FactionFightingMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		// initUI has to run first, because setUIData and the list methods use the controls it
		// creates.
		AppFacade.getInstance().SendNotification("sOpenFactionFightingWindow");
	}

	public override void destroy()
	{
		// beginingLeftTime is static, so it is zeroed here together with removing the timer that
		// counts it down.
		beginingLeftTime = 0;
		FrameTimerManager.getTimer("default").remove(beginingCountDown);
		if (factionList != null)
		{
			factionList.dispose();
			factionList = null;
		}
		personList.dispose();
		personList = null;
		infoList.dispose();
		infoList = null;
		base.destroy();
		AppFacade.getInstance().SendNotification("sCloseFactionFightingWindow");
		AppFacade.getInstance().RemoveMediator("FactionFightingMediator");
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("factionfighting", "uiatlas"));
    }

	private void initUI()
	{
		setSize(978, 510);
        
		UISprite bg = UICreate.createUISprite(content, "defaultBaseboard10");
		bg.name = "bg";
        bg.transform.localPosition = new Vector3(500, -280);
        bg.SetDimensions(930, 482);
		bg.depth = -1;
		
		UISprite leftBg = UICreate.createUISprite(content, "defaultBaseboard6");
		leftBg.name = "bgImage1";
		leftBg.pivot = UIWidget.Pivot.Top;
        leftBg.transform.localPosition = new Vector3(268, -88);
		leftBg.SetDimensions(447, 335);
		leftBg.depth = 0;

		UISprite titleBg = UICreate.createUISprite(leftBg.gameObject, "titleBg7", 0, 24);
		titleBg.SetDimensions(279, 30);
		titleBg.depth = 1;
		titleBg.name = "titleBg1";

		UILabel titleLabel = UICreate.createLabel(titleBg.gameObject, LanUtil.getValue(100815));
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(0, 0);
		titleLabel.depth = 2;
        titleLabel.color = FontConfig.WordColor;
        titleLabel.fontSize = 20;

		// Broadcast list, filled from FactionFightingUtil.resultList at the end of initUI.
		infoList = new DragList(leftBg.gameObject, new Vector4(150, -143, 440, 310), DragList.Horizontal, "dragList");
		infoList.setCell<FactionFightingInfoListItem>(50, 310, 1, 1, 175, -20);
		infoList.setBarVisible(false);
		infoList.setLocation(-150, -19,-1);
		infoList.isHorizontalPage = false;
		infoList.depth = getParentDepth() + 1;

		enterBtn = UICreate.createButton(leftBg.gameObject,"button", 0,0,125,60,24);
		enterBtn.setText(LanUtil.getValue("100803"));
		enterBtn.name = "enterBtn";
		enterBtn.setSize(100, 40);
		enterBtn.setLocation(120, -365, -10);
		enterBtn.onClick = onEnterClick;
		enterBtn.effectStyle(UILabel.Effect.None, new Color(0.3764706f, 0.14117648f, 0));

		
		UISprite rightBg = UICreate.createUISprite(content, "defaultBaseboard6");
		rightBg.name = "bgImage2";
		rightBg.SetDimensions(457, 425);
		rightBg.pivot = UIWidget.Pivot.Top;
        rightBg.transform.localPosition = new Vector3(727, -88);
		rightBg.depth = 0;

		titleBg = UICreate.createUISprite(rightBg.gameObject, "titleBg7", 0, 24);
		titleBg.SetDimensions(279, 30);
		titleBg.depth = 1;
		titleBg.name = "titleBg7";
		
		titleLabel = UICreate.createLabel(titleBg.gameObject, LanUtil.getValue(100690));
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(0, 0);
		titleLabel.depth = 2;
        titleLabel.color = FontConfig.WordColor;
        titleLabel.fontSize = 20;

		UISprite titleBaseBg = UICreate.createUISprite(rightBg.gameObject, "titleBg1", 0, -25);
		titleBaseBg.depth = 1;
		titleBaseBg.SetDimensions(441, 30);

		titleLabel = UICreate.createLabel(rightBg.gameObject, LanUtil.getValue(100813), -210, -25);
		titleLabel.depth = 2;
		titleLabel.name = "titleLabel1";
		LanUtil.ChangeToLabel(base.pTitleLable, rightBg.gameObject);

		// Player ranking with paging callbacks at both ends of the drag.
		personList = new DragList(rightBg.gameObject, new Vector4(210, -166, 460, 340), DragList.Horizontal, "dragList");
		personList.setCell<FactionFightingPersonListItem>(35, 450, 1, 1, 210, -10);
		personList.setLocation(-210, -50,-1);
		personList.setBarVisible(false);
		personList.isHorizontalPage = false;
		personList.depth = getParentDepth() +1;
		personList.isNeedToLoadNextData = true;
        personList.isNeedToLoadLastData = true;
        personList.autoRefreshNextPageCallBack = nextPagepersonListCallBack;
		personList.autoRefreshLastPageCallBack = lastPagepersonListCallBack;

		//倒计时文本框
		countdownText = UICreate.createLabel(content, "", 40, -400);
		countdownText.name = "countdownText";
		countdownText.pivot = UIWidget.Pivot.TopLeft;
        countdownText.transform.localPosition = new Vector3(55, -400, 0);
		countdownText.color = HtmlUtil.fontBule;

		UICreate.createHyLabel(content, LanUtil.getValue("100811"), 96, -500, onRoleTipClick);
		UICreate.createHyLabel(content, LanUtil.getValue("100812"), 206, -500, onRewardTipClick);

        // The start countdown label is created only while ImageOperaAlert has at least two seconds
        // left. It starts one below that value, so _time 5 gives 4.
        if (ImageOperaAlert.instance != null && ImageOperaAlert.instance._time - 1 > 0)
        {
            beginingLeftTimeLbl = UICreate.createLabel(content, "", 0, 0);
            beginingLeftTimeLbl.fontSize = 25;
            beginingLeftTimeLbl.pivot = UIWidget.Pivot.Center;
            beginingLeftTimeLbl.color = new Color(1f, 0.8235294f, 0.09019608f);
            beginingLeftTimeLbl.effectStyle = UILabel.Effect.None;
            beginingLeftTimeLbl.spacingY = 10;
            beginingLeftTimeLbl.transform.localPosition = new Vector3(200, -200);
            beginingLeftTime = ImageOperaAlert.instance._time - 1;
            FrameTimerManager.getTimer("default").add(1, 0, beginingCountDown);
        }

		GameObject tt = UICreate.createGameObject(content, 0, 0, 0);
		tt.transform.localPosition = new Vector3(519, -480, 0f);
        cell = tt.AddComponent<FactionFightingItemCell>();

		// Shows the results gathered before the window opened, since resultList is static.
		onFactionFightingResultListNoti();
	}

    private void beginingCountDown()
    {
        beginingLeftTimeLbl.text = string.Format(LanUtil.getValue(100814), beginingLeftTime + "\n");
        // Shows the value and then decrements it. Starting at 3, the label shows 3, 2 and 1; after
        // the third tick the label is destroyed and the timer removed.
        if (--beginingLeftTime <= 0)
        {
            beginingLeftTime = 0;
            GameObject.Destroy(beginingLeftTimeLbl.gameObject);
            beginingLeftTimeLbl = null;
            FrameTimerManager.getTimer("default").remove(beginingCountDown);
        }
    }

	private void nextPagepersonListCallBack() 
	{
		// Increments before the bound check. At page 2 of 2 it becomes 3, no request is sent and
		// an alert is shown; the next reply's currPage sets the counter again.
		personCurrentPage++;
		if (personCurrentPage <= personTotalPage)
		{
			AppFacade.getInstance().SendNotification("sGetFactionFightingPlayerList", personCurrentPage);
		}
		else
		{
			OperateAlert.getInstance().show(LanUtil.getValue(100715));
		}
	}

	private void lastPagepersonListCallBack() 
	{
		// At the first page nothing is sent.
		if (personCurrentPage <= 1)
			return;
		
		personCurrentPage--;
		if (personCurrentPage <= 1) personCurrentPage = 1;
		AppFacade.getInstance().SendNotification("sGetFactionFightingPlayerList", personCurrentPage);
	}

    private void onRoleTipClick(GameObject go)
    {
        IntroduceWindow.getInstance(FactionUtil.config["factionFightingRuleDesc"].ToString(), -1L).show();
    }

    private void onRewardTipClick(GameObject go)
    {
        IntroduceWindow.getInstance(FactionUtil.config["factionFightingRewardDesc"].ToString(), -1L).show();
    }

	private void sendNoti()
	{
		AppFacade.getInstance().SendNotification("sGetFactionFightingPlayerList", personCurrentPage);
	}

	private void delaySet() 
	{
		List<object> data = new List<object>();
		for (int i = 0; i < 10; i++)
		{
			data.Add(i);
		}
		personList.setListData(data);
		factionList.setListData(data);
		infoList.setListData(data);
	}

	private void onEnterClick(GameObject gameObject)
	{
		AppFacade.getInstance().SendNotification("sRegisterFactionFighting");
		if (freeEffect != null)
		{
			UnityEngine.Object.Destroy(freeEffect);
			freeEffect = null;
		}
	}

	//领取奖励
	private void onAwardClick(GameObject gameObject)
	{
		AppFacade.getInstance().SendNotification("sGetFactionFightingAward");
	}

	public void rRegisterFactionFighting()
	{
		enterBtn.enable = false;
	}

	public void rGetFactionFightingAward()
	{
		OperateAlert.getInstance().show(LanUtil.getValue("100810"));
	}

	public void rGetFactionFightingPlayerList(object data)
	{
		if (data == null) return;

        Hashtable evtData = data as Hashtable;
        personCurrentPage = (int)evtData["currPage"];
		personTotalPage = (int)evtData["totalPage"];
		
		personList.setListData(evtData["itemList"] as List<object>);
		personList.refresh();
        FactionFightingPersonListItemVO item = evtData["myInfo"] as FactionFightingPersonListItemVO;
        // The own-row cell shows only when myInfo exists with a non-empty player name; otherwise
        // it is hidden, so an earlier row does not linger.
        if (item != null && item.playerName != "")
        {
            cell.gameObject.SetActive(true);
            cell.setData(evtData["myInfo"]);
        }
        else cell.gameObject.SetActive(false);
	}

	public void rGetFactionFightingFactionList(object data)
	{
	}
	
	//帮派争霸结果广播，接到此消息时需要增加广播到广播列表中
	public void onFactionFightingResultListNoti()
	{
		//现在广播列表中所有广播数据
		infoList.setListData(FactionFightingUtil.resultList);
        // Dragging is enabled only above six entries, so with exactly six results the list stays
        // fixed.
        if (FactionFightingUtil.resultList.Count > 6)
            infoList.dragable(true);
        else infoList.dragable(false);
		infoList.setBarValue(1);
	}

	//求帮派争霸界面数据返回
	public void setUIData(object data)
	{
		Hashtable evtData = data as Hashtable;
		
		// hadSign 0 hides the enter button. Any other value shows it and loads the effect that
		// freeLoad attaches.
		if ((int)evtData["hadSign"] == 0)
		{
			enterBtn.gameObject.SetActive(false);
		}
		else
		{
			enterBtn.gameObject.SetActive(true);
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_tianDiBaoKu", "effects"), freeLoad, null, null, null, 2);
		}

		setCountDown((int)evtData["leftTime"]);
		// Then requests the player list at the current page, which is 1 on a fresh window.
		sendNoti();
	}

	public void freeLoad(LoadParam param)
	{
		freeEffect = GameObject.Instantiate(param.assetbundle.Load("GUI_tianDiBaoKu")) as GameObject;
		freeEffect.transform.parent = this.gameObject.transform;
		freeEffect.transform.localPosition = new Vector3(532, -388, -10);
		freeEffect.transform.localScale = new Vector3(0.8f, 1, 1);
		EffectUitl.resetShader(freeEffect.transform);
		// Every child gets the same render queue, then the first child is repositioned; the loaded
		// resource is released once the instance exists.
		int childCount = freeEffect.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			freeEffect.transform.GetChild(i).renderer.material.renderQueue = 3400;
		}
		Transform child = freeEffect.transform.GetChild(0);
		child.localPosition = new Vector3(-180, -114,0);
		child.localScale = new Vector3(130, 100, 100);
		LoadManager.getInstance().removeResource(param.url);
	}

	private int time = 0;
	public void setCountDown(int sec) 
	{
		time = sec;
		if (time > 0) setText(TimeTransform.getInstance().transSeconds6(time));
		// The IsInvoking guard stops a second call from starting a second repeating invoke; a new
		// value only resets time.
		if (time > 0 && !IsInvoking("countDown")) 
		{
			
			InvokeRepeating("countDown", 1, 1);
		}
		
	}
	
	private void countDown()
	{
		// Trace for sec 2: the initial set shows 2, tick one shows 1 and tick two shows 0. Tick
		// three finds 0 and calls stopCountDown, which cancels every invoke on this component.
		if (time <= 0) stopCountDown();
		else time--;
		setText(TimeTransform.getInstance().transSeconds6(time));
		
	}
	
	private void stopCountDown()
	{
		CancelInvoke();
	}

	public void setText(String str)
	{
		countdownText.text = str;
	}

	/// <summary>
	/// Static, so destroy can reset it; initUI sets it from ImageOperaAlert.
	/// </summary>
	public static int beginingLeftTime = 0;
	public void showWindow()
	{
		show();
    }
	
	public static FactionFightingWindow getInstance()
	{
		// Creates the window on a new GameObject the first time; later calls return the same
		// component.
		if (instance == null) 
		{
			GameObject container = new GameObject();
			instance = container.AddComponent<FactionFightingWindow>();
			container.name = "FactionFightingWindow";
		}
		return instance;
	}
}
