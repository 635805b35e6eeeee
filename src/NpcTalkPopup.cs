/*
 * Runs the bottom-of-screen NPC dialogue panel. It builds its widgets over several frames and
 * takes its lines either straight from the drama popup or, after a task-list request, from the
 * taskTalk config or a one-line fallback. It then steps through the lines one at a time, swapping
 * and dimming 3D speaker models as the speaker changes. When the lines run out it acts on the
 * current task's state (accepting it, showing an award strip and then delivering it, or reporting
 * a drama finish). It then either hands control back to the drama callback or destroys itself. The
 * static instance and isOpen let other code reach and test the open panel; destroy clears both,
 * cancels pending frame timers and briefly turns off the UI camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;
using AssemblyCSharp;

/// <summary>
/// NPC对白面板
/// </summary>
public class NpcTalkPopup : Popup
{
    /// <summary>
    /// Assigned only at the end of initUI and cleared in destroy, so a non-null value means the
    /// widgets exist and the panel is live; Click, setTaskList, FlyGift and loadNpcComplete all
    /// rely on that.
    /// </summary>
    public static NpcTalkPopup instance;
    /// <summary>
    /// True from Awake until destroy; show sets it again when the panel is reopened.
    /// </summary>
    public static bool isOpen = false;
    private NpcTalkMediator mediator;

    private UISprite talkBg;        //对白框背景
    private UILabel talkTitle;      //对白标题
    private TypeWord lblNpcSpeak;   //对白内容
    
    private GameObject dragon;
    private GameObject mouse;
    private AssemblyCSharp.UsData modelData;
    private GameObject lastModel;			//上个角色
    private GameObject player;
    private GameObject npcPlayer;

    private TaskVO curTask;			        //当前任务
    /// <summary>
    /// Null means there is nothing left to play: no data yet, a COMPLETED task that has just been
    /// delivered, or a destroyed panel. In that state Click only closes the panel.
    /// </summary>
    private DramaVO[] speakList;	        //对白数据
    private GameObject award;               //对白结束后，显示的任务奖励
    private AssemblyCSharp.ThingData thingData;
    private UIEventListener.VoidDelegate onPlayEnd;
    /// <summary>
    /// Starts at -1 so that the first PlayNextTalking pre-increments it to 0; afterwards it always
    /// indexes the line currently shown.
    /// </summary>
    private int dramaIndex = -1;	        //当前第几句对白
    ModelPlayer playerModel;
    /// <summary>
    /// Set when initUI finishes and again when a task is delivered; while speakList is null, Click
    /// ignores taps that come within 2 seconds of it.
    /// </summary>
    private float time;
    private string lastPlayerID;
    private GameObject modelParent; //模型的父对象
    private Shader lightShader;
    

    /// <summary>
    /// Used both to size the background and to lift the panel so the bar sits along the bottom edge
    /// of the screen (see Start).
    /// </summary>
    private const int BG_HEIGHT = 145;      //背景高度
    /// <summary>
    /// These are local z values used to stack fog, box, models and the hint; LAYER_4 is also reused
    /// as the alert text height.
    /// </summary>
    private const int LAYER_1 = -470;               // 雾
    private const int LAYER_2 = -450;               //对白框
    private const int LAYER_3 = -100;               //模型
    private const int LAYER_4 = 200;                //对白框

    /// <summary>
    /// green is the starting title colour; ShowAward switches the title to yellow.
    /// </summary>
    private Color green = new Color32(58, 206, 13, 255);        //npc颜色
    private Color yellow = new Color32(255, 151, 17, 255);        //npc颜色
	
    /// <summary>
    /// Set as soon as data arrives, by setTaskList or by show during a drama. initUI checks it so
    /// that data which arrived before the widgets existed is still played once they do.
    /// </summary>
    private  bool isGotData = false;
    /// <summary>
    /// Set by ShowAward. The next EndTalking on a COMPLETED task then delivers the task instead of
    /// building the award again, which makes completion a two-step finish.
    /// </summary>
    private bool isShowAward = false;
    /// <summary>
    /// Copied from DramaPopup; destroy only sends the restoring hideAllMainPanel(1) when it is
    /// true.
    /// </summary>
    private bool isShowUI = true;

    /// <summary>
    /// npcId of the last non-player speaker. SwitchModel keeps and re-lights the existing model
    /// when the next line has the same id, and destroys it when the id changes.
    /// </summary>
    private string lastNpcID = "";
    /******************************************************
                      以下是显示界面的操作
    ******************************************************/
    /// <summary>
    /// 初始化，设置属
    /// </summary>
    void Awake()
    {
        // Setting the flag here makes the panel count as open before Start runs.
        isOpen = true;
    }

    protected void Start()
	{
        isOpen = true;
         // The widgets are created over the next frames, but the mediator below is registered now,
         // so task data can arrive before the labels exist; isGotData covers that gap.
         StartCoroutine(initUI());
        
        mediator = new NpcTalkMediator("NpcTalkMediator", this);
        AppFacade.getInstance().RegisterMediator(mediator);
        // Sends hideAllMainPanel with argument 2 when the dialogue opens; destroy sends the same
        // notification with 1 when isShowUI is set.
        AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
		
        OnLaterStart();
        transform.localScale = Vector3.one;
		// y = (-fullScreenHeight + BG_HEIGHT) / parentScaleY / 2. For example, a height of 640 at
		// scale 1 gives (-640 + 145) / 2 = -247.5, which puts the panel's centre 247.5 units below
		// the middle of the screen.
		transform.localPosition = new Vector3(0, (-AssemblyCSharp.GlobalVar.fullScreenHeight + BG_HEIGHT) / getParent().transform.localScale.y / 2 , 0);
		
		// When a drama script is running, the panel takes over its UI flag and end callback, gets
		// its own UIPanel under the anchor root with render queues starting at 3100, and is moved
		// 500 units further along z.
		if(DramaPopup.instance != null){
			isShowUI = DramaPopup.instance.isShowUI;
			
			//执行脚本时，直接盖在最前
			onPlayEnd = DramaPopup.instance.onPlayEnd;
			UIPanel panel = getParent().GetComponent<UIPanel>();
			// Adds a UIPanel only if the parent has none; the existing or new panel is then moved
			// under the anchor root.
			if (panel == null) panel = NGUITools.AddChild<UIPanel>(getParent().gameObject);
			panel.transform.parent = DataUtils.getAnchorUIGo.transform;
			panel.renderQueue = UIPanel.RenderQueue.StartAt;
			panel.startingRenderQueue = 3100;
			
			transform.localPosition += new Vector3(0 , 0, -500);
		}
        // Camera setup and the hint effect load run in their own coroutine, separately from the
        // widget creation.
        StartCoroutine(LaterLoad());
	}
    	
	
	/// <summary>
	/// Each yield return 0 pushes the next widget group to a later frame; instance is only set once
	/// all of them exist.
	/// </summary>
	IEnumerator initUI()
	{
		//背景
        talkBg = UICreate.createUISprite(gameObject, "talk_bg");
        talkBg.transform.localPosition = new Vector3(0, -2, LAYER_2);
        // Width is fullScreenWidth / winScale + 10 and height is BG_HEIGHT / winScale, both
        // truncated. For example, a width of 1280 at winScale 2 gives 650 × 72 (72.5 truncated).
        talkBg.SetDimensions((int)(AssemblyCSharp.GlobalVar.fullScreenWidth / AssemblyCSharp.GlobalVar.winScale + 10), (int)(BG_HEIGHT / AssemblyCSharp.GlobalVar.winScale));
        talkBg.depth = 1;
        
        //标题背景
        UICreate.createUISprite(gameObject,"talk_title_bg", -185, 53).depth = 2;
        yield return 0;
        
        //标题
        talkTitle = UICreate.createNormalLabel(gameObject, "", 0, 0, LAYER_2 + 20, 30, 20);
		talkTitle.pivot = UIWidget.Pivot.Left;
		talkTitle.transform.localPosition = new Vector3(-105,49, LAYER_2 - 1);
		talkTitle.fontSize = 20;
        talkTitle.color = green;
        talkTitle.depth = 3;
        yield return 0;
        
        //对话内容
        lblNpcSpeak = UICreate.create<TypeWord>(gameObject, 0, 0, 0);
        lblNpcSpeak.name = "TalkContent";
        lblNpcSpeak.transform.localPosition = new Vector3(-160, 10, LAYER_2 - 1);
        // TypeWord calls OnOver with its own object when it finishes typing a line.
        lblNpcSpeak.onOver = OnOver;
        lblNpcSpeak.setType(TypeWord.HORIZONTAL);
        yield return 0;
        
		time = Time.time;
		instance = this;
		lightShader = Shader.Find("Custom/TaskModel");
		// Plays data that arrived while the widgets were still being built; a null speakList at
		// this point means there is nothing to say, so the panel closes.
		if(isGotData)
		{
			if(speakList == null)
				destroy();
			else
				PlayNextTalking();
		}
		
		// In scene "60100" the tap handler is attached 0.5 s later through delay; in every other
		// scene it is attached at once.
		if(MapConfig.currSceneId == "60100")
			Invoke("delay",0.5f);
		else
			UIEventListener.Get(getParent().gameObject).onClick = Click;
        yield return 0;
	}
    
    /// <summary>
    /// Called by name through Invoke from initUI.
    /// </summary>
    void delay()
    {
        UIEventListener.Get(getParent().gameObject).onClick = Click;
    }
    
    void AddButton()
    {
        if (FuBenUtil.isInSelfDelivery())
        {
        }
    }
    
    /// <summary>
    /// Reached with the label's object when typing ends naturally, or with null from Click after a
    /// tap skipped the typing. It shows the tap hint and schedules, on the default frame timer,
    /// either the next line directly (null case) or check.
    /// </summary>
    public void OnOver(GameObject g)
    {
        if (mouse != null)
            mouse.SetActive(true);
        
        if(g == null)
           FrameTimerManager.getTimer("default").add(7, 1, PlayNextTalking, null);
        else
           FrameTimerManager.getTimer("default").add(7, 1, check, null);
    }
    
    /// <summary>
    /// Waits while the label is still playing and tries again after 1 s; CancelInvoke clears
    /// earlier pending Invokes so only one retry is queued.
    /// </summary>
    void check()
    {
        if (lblNpcSpeak.isPlaying())
        {
            CancelInvoke();
            Invoke("check", 1);
        }
        else
        {
            PlayNextTalking();
        }

    }
    
    /// <summary>
    /// There are three cases. With no lines, the panel closes only when more than 2 s have passed
    /// since time. With a finished line, scheduled advances are removed and the next line plays
    /// now, so a timer cannot skip a line. With a line still typing, its full text is shown and an
    /// advance is scheduled.
    /// </summary>
    public  void Click(GameObject go)
    {
        // Ignores taps before initUI finishes and after destroy.
        if (instance == null)
            return;
        
        if (speakList == null)
        {
            if (Time.time - time > 2.0f)
                destroy();
        }
        else if (lblNpcSpeak.isEnd)
        {
            FrameTimerManager.getTimer("default").remove(PlayNextTalking);
            FrameTimerManager.getTimer("default").remove(check);
            PlayNextTalking();
        }
        else
        {
            lblNpcSpeak.setText(speakList[dramaIndex].speak);
            lblNpcSpeak.isEnd = true;
            OnOver(null);
        }
    }

    /// <summary>
    /// 显示对白
    /// </summary>
    private void PlayNextTalking()
    {
        // Requires a non-null speakList. Example: with 3 lines and dramaIndex at 2, 2 + 1 == 3, so
        // the dialogue ends.
        if (dramaIndex + 1 == speakList.Length)
        {
            EndTalking();
        }
        else if (speakList[dramaIndex + 1].speak == "" && DramaPopup.instance != null)
        {
            dramaIndex++;
            SwitchModel();
            PlayNextTalking();
        }
        else
        {
            // Pre-increments dramaIndex before switching models so SwitchModel reads the new line.
            // The hint is hidden while typing, and OnOver shows it again.
            lblNpcSpeak.setData(speakList[++dramaIndex],true);
            SwitchModel();

            if (mouse != null)
                mouse.SetActive(false);

        }
    }

    /// <summary>
    /// 对白结束，显示奖励界面
    /// </summary>
    private void EndTalking()
    {
        // With no current task, only the quartet check and the close-or-callback step below run.
        if (curTask != null)
        {
            switch (curTask.state)
            {
                // Accepting falls through the switch to the quartet check and the close step, so
                // the panel then closes (or hands back to the drama callback).
                case TaskState.UNACCEPT:
                    AppFacade.getInstance().SendNotification(NotiConst.S_ACCEPT_TASK, curTask.id);
			
                     //修改音效
                    AudioUtil.playFinishTask(false);
                     
                    EffectAlert.show("System_TaskAccepted001");
                    break;
                // On the first end, ShowAward runs and the panel stays open. A later Click finds
                // isEnd set, PlayNextTalking calls EndTalking again, and this branch now delivers
                // the task and nulls speakList, so the next Click more than 2 s later closes the
                // panel.
                case TaskState.COMPLETED:
			
                    if (isShowAward)
                    {
                        time = Time.time;
                        speakList = null;
				
                        AppFacade.getInstance().SendNotification(NotiConst.S_DELIVER_TASK, curTask.id);
				
				
                        ShowQuartetAwardAlert(false);
				
                        //修改音效
                        AudioUtil.playFinishTask(true);
                    }
                    else
                    {
                        //清空lastnpcid
					if(!speakList[dramaIndex].npcId.Equals(lastNpcID))
					{
						lastNpcID = speakList[dramaIndex].npcId = "";
					}
					
					SwitchModel();
                    ShowAward();
                    }
                // Returning here skips the quartet check and the close step, leaving the award or
                // the delivery pause on screen.
                return;
                
            case TaskState.UN_COMPLETE:
                // The drama-finish notification is sent except during drama "10015" for tasks that
                // are not of the GUIDE subtype.
                if (DramaPopup.instance != null)
                {
                    if (DramaPopup.instance.dramaID == "10015" && curTask.subType != TaskSubType.GUIDE)
                        break;
				}
                AppFacade.getInstance().SendNotification(NotiConst.DRAMA_TASK_FINISH, curTask.id);
                break;
            }
        }
            
        //如果有修改，则发消息通知修行之路数量已经修改
        if (TaskUtil.quartetTask != null)
        {
            // Delivers the quartet task when its state is 6 and forces its alert, because curTask
            // may be null here.
            if (TaskUtil.quartetTask.state == 6)
            {
                AppFacade.getInstance().SendNotification(NotiConst.S_DELIVER_TASK, TaskUtil.quartetTask.id);
				
				ShowQuartetAwardAlert(true);

            }
        }
        
        
        //最后有心对白时，恢复UI显示、隐藏对白
        if (speakList[speakList.Length - 1].speak == "" && DramaPopup.instance != null && DramaPopup.instance.onPlayEnd != null)
        {
            lblNpcSpeak.label.text = "";
            talkTitle.text = "";
            if (mouse != null)
                mouse.SetActive(false);
            if (onPlayEnd != null)
            {
                onPlayEnd(null);
                onPlayEnd = null;
            }
        }
        else
            destroy();
    }

    /******************************************************
                      以下是具体内容的设置
     *****************************************************/
    /// <summary>
    /// 从npc身上接到的任务赋给npc面板中
    /// </summary>
    /// <param name="list"></param>
    public void setTaskList(List<TaskVO> list)
    {
        // Set before anything else so that initUI plays the data if the widgets are not ready yet.
        isGotData = true;
		
        if (list.Count != 0)
        {
            // Only the first task in the list drives the dialogue.
            curTask = list[0];
            TaskUtil.autoFill(curTask);
            
            // Picks the taskTalk section. CALL_LUIGUO tasks map unaccepted, in-progress and
            // completed to 1, 2 and 3; other tasks use 1 when unaccepted and 2 otherwise. For
            // example, an ordinary completed task reads key id + ".2".
            int stateIndex = 1;
            if (curTask.subType == TaskSubType.CALL_LUIGUO)
            {
                if (curTask.state == TaskState.UNACCEPT)
                {
                    stateIndex = 1;
                }
                else if (curTask.state == TaskState.UN_COMPLETE)
                {
                    stateIndex = 2;
                }
                else if (curTask.state == TaskState.COMPLETED)
                {
                    stateIndex = 3;
                }
            }
            else
            {
                stateIndex = curTask.state == TaskState.UNACCEPT ? 1 : 2;
            }
            // fillData keeps any lines already set, for example drama lines from show. It returns
            // null only when there are none and the config has no entry, in which case the task's
            // own talk text becomes a single line.
            if (null == fillData(curTask.id.ToString(), stateIndex))
            {   
                SetSingleSpeak(curTask.npcTalkText);
            }
            
        }
		else if (DramaPopup.instance != null)
		{
			if (DramaPopup.instance.dramaID == "10015")
				return;
		}
        else
        {//创建无任务UI层信息
          
            // With no tasks, the selected NPC's desc from the current scene's NPC config is spoken
            // as the only line.
            Dictionary<string, object> npcs = MapUtil.getNpcs(PlayerData.getInstance().data.sceneId) as Dictionary<string, object>;
            SetSingleSpeak(JsonUtil.getString(npcs, NpcTalkConfig.selectNpcId + ".desc"));
        }
        
        // Plays now only if the widgets exist; otherwise initUI starts playback through isGotData.
        if (instance != null)
        {
            PlayNextTalking();
        }
    }
    
    /// <summary>
    /// 设置单个npc的对话
    /// </summary>
    /// <param name="speakText">对话内容</param>
    private void SetSingleSpeak(string speakText)
    {
        int tNpcId = NpcTalkConfig.selectNpcId;
        // Falls back to NPC id 801010006 when no NPC is selected.
        if (tNpcId == 0) tNpcId = 801010006;
        speakList = new DramaVO[1];
        speakList[0] = new DramaVO();
        speakList[0].npcId = tNpcId.ToString();
        if (speakText == null)
            speakList[0].speak = "";
        else
            speakList[0].speak = speakText;
        speakList[0].npcName = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), tNpcId + ".name");
    }

    /// <summary>
    /// 在对白结束时，显示任务奖励
    /// </summary>
    private void ShowAward()
    {
        // Builds the award strip at most once per panel.
        if (award != null)
            return;
        
        isShowAward = true;
        talkTitle.text = LanUtil.getValue("101904");
        talkTitle.color = yellow;
        // Hides the spoken line and retitles the box with a localized yellow heading.
        lblNpcSpeak.gameObject.SetActive(false);
        award = UICreate.createGameObject(gameObject, -130, -20, LAYER_1+20);
        award.name = "award";
        // Gives the award its own UIPanel two depths above the parent so the cells draw over the
        // dialogue box.
        award.AddComponent<UIPanel>().depth = getParentDepth() + 2;
        
        int gap = 0;
        ToolImage toolImage;
        // Each non-zero reward amount adds one icon cell with its count; the goods loop below adds
        // one cell per goods entry, keeping its bind flag.
        if (curTask.award.experience != 0)
        {
            toolImage = UICreate.create<ToolImage>(award, 0, 0);
            toolImage.Value = MoreUtil.PackVo("207000006");
            toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            toolImage.counts = curTask.award.experience;
            toolImage.ShowSingleGrid = true;
            gap ++;
        }
        if (curTask.award.gold != 0)
        {
            toolImage = UICreate.create<ToolImage>(award, 0, 0);
            toolImage.Value =MoreUtil.PackVo("205910004");
            toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            toolImage.counts = curTask.award.gold;
            toolImage.ShowSingleGrid = true;
            gap ++;
        }
        if (curTask.award.gift != 0)
        {
            toolImage = UICreate.create<ToolImage>(award, 0, 0);
            toolImage.Value = MoreUtil.PackVo("205910003");
            toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            toolImage.counts = curTask.award.gift;
           toolImage.ShowSingleGrid = true;
            gap ++;
        }
        if (curTask.award.copper != 0)
        {
            toolImage = UICreate.create<ToolImage>(award, 0, 0);
            toolImage.Value = MoreUtil.PackVo("207000002");
            toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            toolImage.counts = curTask.award.copper;
            toolImage.ShowSingleGrid = true;
            gap ++;
        }
        if (curTask.award.b_copper != 0)
        {
            toolImage = UICreate.create<ToolImage>(award, 0, 0);
            toolImage.Value = MoreUtil.PackVo("207000001");
            toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            toolImage.counts = curTask.award.b_copper;
            toolImage.ShowSingleGrid = true;
            gap ++;
        }
        if (curTask.award.anima != 0)
        {
            toolImage = UICreate.create<ToolImage>(award, 0, 0);
            toolImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
            toolImage.counts = curTask.award.anima;
            toolImage.ShowSingleGrid = true;
            gap++;
        }

        int len = curTask.award.goods.Count;
        TaskGoodVO obj;
        for (int i = 0; i < len; ++i)
        {
            obj = curTask.award.goods[i];
            ToolVO vo = new ToolVO();
            vo = MoreUtil.PackVo(obj.cid.ToString());
            vo.bind = obj.bind;
            toolImage = UICreate.create<ToolImage>(award, 0, 0);
            
            toolImage.Value = vo;
            toolImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
            toolImage.counts = obj.count;
            toolImage.cellType = CellType.Cell_Prop;
            toolImage.ShowSingleGrid = true;
            gap ++;
        }

        // Lays the cells out horizontally 90 units apart, starting from the award's origin at x
        // -130. For example, experience plus two goods gives three cells at 0, 90 and 180.
        UIGrid grid = award.AddComponent<UIGrid>();
        grid.arrangement = UIGrid.Arrangement.Horizontal;
        grid.cellWidth = 90f;
    }
    
    /// <summary>
    /// Does nothing unless the panel and its award strip exist, and always destroys the panel
    /// otherwise.
    /// </summary>
    public static void FlyGift(bool isFly)
	{
		if(instance == null || instance.award == null)
			return;
		
		if(isFly)
		{
			Transform item;
			// Moves the award under the window root before the panel is destroyed, so it leaves
			// this panel's hierarchy. Each cell then tweens over 1.6 s to the main panel's
			// top-left corner offset by (55, -50, -1).
			instance.award.name = "GiftsPanel";
			instance.award.transform.parent = DataUtils.getWindowUIGo.transform;
			instance.award.transform.localScale = Vector3.one;
			instance.award.transform.localPosition = Vector3.zero;
			for (int i = 0; i < instance.award.transform.childCount; ++i)
			{
				item = instance.award.transform.GetChild(i);
				item.gameObject.AddComponent<VipItemFly>();
				iTween.MoveTo(item.gameObject, iTween.Hash("position", MainPanel.topLeft.transform.localPosition+ new Vector3(55, -50, -1), "time", 1.6, "islocal", true, "oncomplete", "SwithOutEnd"));
			}
			
			EffectAlert.show("System_Taskfinished001");
		}
		
		instance.destroy();
	}
    
    public override void show()
    {
        // The panel can be shown again after Start, so isOpen and the mediator registration are
        // restored here.
        isOpen = true;
        
        base.show();
        BoxCollider panelBox = getParent().GetComponent<BoxCollider>();
        // Enlarges the parent's collider to 2000 × 2000 so taps almost anywhere reach the Click
        // handler on the parent.
        panelBox.size = new Vector3(2000,2000);
        
        
        // mediator is null before Start has run; Start registers it the first time.
        if (mediator != null) AppFacade.getInstance().RegisterMediator(mediator);
        
        // A drama supplies its lines directly; drama "10015" also requests the selected NPC's task
        // list. With no drama and no NPC selected, the panel closes; otherwise the task list is
        // requested and setTaskList receives it later.
        if (DramaPopup.instance != null)
        {
            isShowUI = DramaPopup.instance.isShowUI;
            isGotData = true;
            //执行脚本时，要显示的对白
            speakList = DramaPopup.instance.getData();
            if (DramaPopup.instance.dramaID == "10015")
                AppFacade.getInstance().SendNotification(NotiConst.S_NPC_TASK_LIST, NpcTalkConfig.selectNpcId);
        }
        else if (NpcTalkConfig.selectNpcId == 0)
        {
            destroy();
        }
        else
        AppFacade.getInstance().SendNotification(NotiConst.S_NPC_TASK_LIST, NpcTalkConfig.selectNpcId);
    }
    
    
	
	/// <summary>
	/// The order matters. Statics and speakList are cleared first, the drama callback fires once
	/// and the drama popup is torn down, then pending PlayNextTalking and check timers are removed
	/// so none run on the null speakList.
	/// </summary>
	public override void destroy()
    {
        FECarChooseView.GetInstance().DistroySubviews();
        DeliveryNPCTalk.GetInstance().DistroySubviews();
        isOpen = false;
        instance = null;
        speakList = null;
        if (onPlayEnd != null)
        {
            onPlayEnd(null);
            DramaPopup.Destory();
            onPlayEnd = null;
        }
        DramaPopup.instance = null;

        FrameTimerManager.getTimer("default").remove(PlayNextTalking);
        FrameTimerManager.getTimer("default").remove(check);

        if (transform.parent != null)
            Destroy(getParent().GetComponent<UIEventListener>());

        base.destroy();

        if (isShowUI)
            AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
        
        AppFacade.getInstance().RemoveMediator("NpcTalkMediator");
        
        // Turns off the UI camera's input and schedules ActiveClick on the default frame timer to
        // turn it back on.
        if (uiCamera != null)
	 	{
	 		uiCamera.enabled = false;
	 		FrameTimerManager.getInstance("default").add(20,1,ActiveClick,null,-1);
	 	}
    }
    
    /// <summary>
    /// Static so the timer can re-enable the shared camera after this panel instance is gone.
    /// </summary>
    public static void ActiveClick()
	{
		if(uiCamera != null)uiCamera.enabled = true;
	}
	
	/*------------------------------------显示人物模型, NPC模型,鼠标*/
	
	private void LoadedMouse(LoadParam param)
	{
		// Unity's overloaded == makes this true once the panel has been destroyed, so a late load
		// callback does nothing.
		if(this == null)return;
        if (mouse == null)
            mouse = Instantiate(param.assetbundle.Load("GUI_xinshou_zhiyin", typeof(GameObject))) as GameObject;
        mouse.transform.parent = gameObject.transform;
        mouse.name = "direction";
        mouse.transform.localScale = Vector3.one;
        mouse.transform.localPosition = new Vector3(245, 2, LAYER_1);
        // Places the hint inside the panel at render queue 3800 and keeps it hidden until OnOver
        // shows it.
        mouse.transform.GetChild(0).renderer.material.renderQueue = 3800;
        EffectUitl.resetShader(mouse.transform);
        LoadManager.getInstance().removeResource(param.url);
        mouse.SetActive(false);
	}
    
    /// <summary>
    /// Shared between LaterLoad, destroy and ActiveClick.
    /// </summary>
    private static UICamera uiCamera;
	
	IEnumerator LaterLoad()
    {
        var go = DataUtils.getUIRootCamera;
        if (go != null)
        {
            uiCamera = go.GetComponent<UICamera>();
            Camera c = go.GetComponent<Camera>();
			// Sets the UI root camera's near clip plane to -5 before the hint effect loads in the
			// next frame.
			c.nearClipPlane = -5;
        }
        yield return 0;
        
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xinshou_zhiyin", "effects"), LoadedMouse, null, null, null, 2);
        yield return 1;
    }
    
    /// <summary>
    /// 加载玩家模型
    /// </summary>
    /// <returns></returns>
    private GameObject LoadPlayer()
    {
        // Defaults to the local player's data. For "u2" lines it looks for a scene user whose
        // nickname matches the line's npcName and keeps the local data if none matches.
        UsData usder = PlayerData.getInstance().data;
        
        DramaVO dramaVO = speakList[dramaIndex];
        if (dramaVO.npcId == "u2")
        {
            Dictionary<string, ThingPlayer> dic = ThingUtil.things();
            foreach (var item in dic)
            {
                UserPlayer userPlayer = item.Value as UserPlayer;
                if (userPlayer != null && userPlayer.data.nickname == dramaVO.npcName)
                {
                    usder = userPlayer.usData;
                    break;
                }

            }
        }
        
        // Only appearance fields are copied into a fresh UI-only record with a blank name and 1
        // hp.
        UsData data = new UsData();
        data.career = usder.career;
        data.cid = usder.cid;
        data.srcCid = usder.srcCid;
        data.category = usder.category;
        data.nickname = "";
        data.hp = 1;
        data.kind = AnKind.USER;
        data.fashionList = usder.fashionList;
        data.equipList = usder.equipList;
        data.wingId = usder.wingId;
        data.wingLvl = usder.wingLvl;
        data.IsUI = true;
        data.dir = 0;

 	    playerModel = new ModelPlayer();
        // The position on the right side of the screen depends on career 1, 2 or 3, with scale 2.2
        // and a 180° turn.
        if (usder.career == 1)
            playerModel.init(gameObject, new Vector3(312, -136 , LAYER_3), new Vector3(10, 180, 0), data, null, 2.2f);
        if (usder.career == 2)
            playerModel.init(gameObject, new Vector3(320, -150  , LAYER_3), new Vector3(10, 180, 0), data, null, 2.2f);
        if (usder.career == 3)
            playerModel.init(gameObject, new Vector3(325, -156 , LAYER_3), new Vector3(10, 180, 0), data, null, 2.2f);
 	    
        playerModel.updateBody(data);
      
           return playerModel.Avatar.gameObject;
    }

    /// <summary>
    /// 加载npc模型
    /// </summary>
    /// <param name="npcId"></param>
    private void loadNpc(string npcId)
    {
        // Reads the material and model source from the robot config, with the model source falling
        // back to srcCid. The bundle load is asynchronous and loadNpcComplete finishes the model.
        thingData = new ThingData();
        thingData.cid = npcId;
        object d = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("robot"), thingData.cid + ".material");
        if (d != null)
            thingData.material = d.ToString();
        d = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("robot"), thingData.cid + ".model_src");
        thingData.modelSrc = d != null? d.ToString(): thingData.srcCid;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(thingData.srcCid, thingData.category), loadNpcComplete, null, null, null, 2);
    }
    
    
    private void loadEffect(string effectSrc)
    {   
        if (string.IsNullOrEmpty(effectSrc))
           return;
        // Requires at least one '/' in the path. The part after the last slash is the effect name
        // and the part before it is the folder; for example, "fx/a" gives name "a" in folder "fx".
        string tempStr = effectSrc.Substring(effectSrc.LastIndexOf("/")+1);
        string tempStr1 = effectSrc.Substring(0,effectSrc.LastIndexOf("/"));
        npcPlayer = UICreate.createEffect(gameObject, UrlManager.ModelPath(tempStr, tempStr1)).gameObject;
        npcPlayer.transform.localPosition = modelOffset(tempStr);
    }
    
    private void loadNpcComplete(LoadParam param)
    {
      //NPC对话框关闭后继续加载，会发生错误
      if (instance == null ||thingData == null || thingData.modelSrc == null || !param.assetbundle.Contains(thingData.modelSrc))
      {
        LoadManager.Instance.RemoveResource(param.url, loadNpcComplete);
        return;
      }
      npcPlayer = Instantiate(param.assetbundle.Load(thingData.modelSrc, typeof(GameObject))) as GameObject;
	  
      if (thingData.material != null)
      {
        // Applies the configured texture to the first child's material when a material is set.
        npcPlayer.transform.GetChild(0).renderer.material.mainTexture = (param.assetbundle.Load(thingData.material, typeof(Texture))) as Texture;
      }
	  npcPlayer.transform.parent = transform;
	  // Scale, rotation and offset come from the taskModel config keyed by the model source, with
	  // defaults.
	  npcPlayer.transform.localScale = Vector3.one * modelScale(thingData.modelSrc);
      npcPlayer.transform.localEulerAngles = modelRotate(thingData.modelSrc);
	  npcPlayer.transform.localPosition = modelOffset(thingData.modelSrc);
      // Hides specific child parts for these two model ids.
      if (thingData.srcCid == "801040025")
      {
        npcPlayer.transform.Find("root/FZ").gameObject.SetActive(false);
      }
      if (thingData.srcCid == "506000133")
      {
        Transform[] transs = npcPlayer.GetComponentsInChildren<Transform>();
        for (int i = 0; i < transs.Length; i++)
        {
          Transform trans = transs[i];
          if (trans.name == "boss_wp")
          {
            trans.gameObject.SetActive(false);
          }
        }
      }
      LoadManager.Instance.RemoveResource(param.url, loadNpcComplete);
      // On the Test platform a TestModel is attached to the NPC model with the configured
      // rotation.
      if (SDKPlatform.CUR_PLATFORM == SDKPlatformType.Test)
      {
        TestModel testModel = TestModel.get(npcPlayer);
        testModel.setRotation(modelRotate(thingData.modelSrc));
      }
    }
    
    private float modelScale(string name)
    {
        Dictionary<string, object> temp = ConfigManager.getInstance().getMiniJson("taskModel");
        // A missing entry or a scale of 0 falls back to 2.
        if (temp.ContainsKey(name) && JsonUtil.getFloat(temp, name + ".scale") != 0)
           return JsonUtil.getFloat(temp, name + ".scale");
        return 2;
    }
    
    private Vector3 modelOffset(string name)
    {
        Dictionary<string, object> temp = ConfigManager.getInstance().getMiniJson("taskModel");
        // The default places the NPC at the left side of the screen; a config entry replaces all
        // three axes.
        Vector3 offset = new Vector3(-388, -200, LAYER_3);
        if (temp.ContainsKey(name))
            offset = new Vector3(JsonUtil.getInt(temp, name + ".x"), JsonUtil.getInt(temp, name + ".y"), JsonUtil.getInt(temp, name + ".z"));
        return offset;
    }
    
    private Vector3 modelRotate(string name)
    {
        Dictionary<string, object> temp = ConfigManager.getInstance().getMiniJson("taskModel");
        Vector3 rotate = Vector3.zero;
        if (temp.ContainsKey(name))
            rotate = new Vector3(JsonUtil.getInt(temp, name + ".rotate_x"), JsonUtil.getInt(temp, name + ".rotate_y"), JsonUtil.getInt(temp, name + ".rotate_z"));
        // A rotation of zero on every axis is treated as unset and becomes (15, 180, 0).
        if(rotate != Vector3.zero)
            return rotate;
        return new Vector3(15, 180, 0);
    }
    
    /// <summary>
    /// 填充具体数据
    /// </summary>
    /// <param name="id"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    private DramaVO[] fillData(string id, int index)
    {
        // Builds lines only when none exist and otherwise returns the current list unchanged. It
        // returns null only when there are no lines and no taskTalk entry exists for the key
        // id.index.
        if (speakList == null)
        {
            List<object> content = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("taskTalk"), id + "." + index) as List<object>;
            if (content == null) return null;
            speakList = new DramaVO[content.Count];
            for (int i = 0; i < content.Count; ++i)
            {
                speakList[i] = new DramaVO();
                speakList[i].npcId = JsonUtil.getString(content, i + ".npcId");
                speakList[i].npcName = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), speakList[i].npcId + ".name");
                speakList[i].speak = JsonUtil.getString(content, i + ".speak.0");
				// Replaces the "(u)" placeholder with the player's nickname; for example, "Hi (u)"
				// becomes "Hi Hero" for the nickname Hero.
				speakList[i].speak = speakList[i].speak.Replace("(u)", PlayerData.getInstance().data.nickname);
                List<object> mixAudio = JsonUtil.getMiniObject(content, i + ".audio") as List<object>;
                if (mixAudio != null)
                {
                    int count = mixAudio.Count;
                    // With two audio entries, one is chosen by gender: gender 1 picks index 0 and
                    // gender 2 picks index 1. Otherwise the first entry is used.
                    if (count == 2)
                        speakList[i].audio = mixAudio[PlayerData.getInstance().data.gender - 1].ToString();
                    else
                        speakList[i].audio = mixAudio[0].ToString();
                }
                
            }
        }

        return speakList;
    }

    /// <summary>
    /// 获取对白数据
    /// </summary>
    /// <returns></returns>
    public DramaVO[] getSpeakList()
    {
        return speakList;
    }
    
    private void SwitchModel()
    {
		// Does nothing when the running drama has models turned off.
		if(DramaPopup.instance != null && !DramaPopup.instance.isShowModel)
			return;
		
        DramaVO dramaVO = speakList[dramaIndex];
        // Lines with npcId "u" are the local player. The player model is created on first use and
        // re-lit afterwards, while the NPC model is dimmed.
        if (dramaVO.npcId.Equals("u"))
        {
            talkTitle.text = PlayerData.getInstance().data.nickname;
            if (player == null)
            {
                player = LoadPlayer();
                //加载主角
            }
            else
			{
				Darken(player, false);
            }
            if (npcPlayer != null)
                Darken(npcPlayer,true);
        }
        else
        {
            talkTitle.text = dramaVO.npcName;
           	// A new speaker id destroys the old NPC model; the replacement from loadNpc arrives
           	// asynchronously, so npcPlayer stays null until then.
           	if(npcPlayer != null && dramaVO.npcId != lastNpcID)
			{
				//移除上个npc 因为有特效的npc id一样
				Destroy(npcPlayer);
				npcPlayer = null;
			}
				
            if (dramaVO.npcId == lastNpcID)
                Darken(npcPlayer,false);
			else if(dramaVO.npcId == "u2")
			{
				npcPlayer = LoadPlayer();
                npcPlayer.transform.localPosition =new Vector3(-388, -172, LAYER_3);
			}
            else
            {
                if (dramaVO.effectSrc != null)
                    loadEffect(dramaVO.effectSrc);
                else
                    loadNpc(dramaVO.npcId);
            }
                
            // The player model is dimmed whenever a non-player line is shown.
            if (player != null)
			{
				Darken(player, true);
			}
            lastNpcID = dramaVO.npcId;
        }
    }
    
    /// <summary>
    /// 高亮人物模型
    /// </summary>
    private void Darken (GameObject model, bool isDark)
    {
        if (model == null)
            return;

        // Models named "0" find their main renderer through GetMainRender; all others use their
        // first child.
        if (model.name == "0")
        {
            SetShader(GetMainRender(model), isDark);
        }
        else
        {
            SetShader(model.transform.GetChild(0), isDark);

        }

        string[] _weapon_hand_path = GlobalVar.player._weapon_hand_path;
        // Scans the weapon hand paths starting at index career - 1 of the local player, tints the
        // first one that holds a child, and stops. For example, career 2 starts at index 1.
        for (int i = PlayerData.getInstance().data.career - 1; i < _weapon_hand_path.Length; ++i)
        {
            Transform temp = model.transform.Find("avatar/" + _weapon_hand_path[i]);
            if (temp != null && temp.transform.childCount != 0)
            {
                SetShader(temp.transform.GetChild(0), isDark);
                return;
            }
        }
        
    }

    private void SetShader(Transform t, bool isDark)
    {
        if (t.renderer != null && t.renderer.material != null)
        {
            Material mat = t.renderer.material;
            // Dimming sets a grey tint and swaps to lightShader while keeping the texture.
            // Lighting only resets the colour to white, and the shader stays swapped.
            if (isDark)
            {
                mat.color = new Color(0.5f, 0.5f, 0.5f, 1);
                Texture tex = mat.mainTexture;
                mat.shader = lightShader;
                mat.mainTexture = tex;
            }
            else
            {
                mat.color = Color.white;
            }
        }
    }

    public Transform GetMainRender(GameObject obj)
    {
        // Without an "avatar" child the object itself is used. Otherwise the first avatar child
        // not named "root" is returned, or null if every child is named root.
        Transform importantObj = obj.transform.FindChild("avatar");
        if (importantObj == null)
            return obj.transform;
        else
        {
            for (int i = 0; i < importantObj.childCount; i++)
            {

                if (importantObj.GetChild(i).name != "root")
                    return importantObj.GetChild(i);
            }
        }
        return null;
    }
    
    //如果修行之路任务完成 就会有弹框提示 forceShow正常是系统强制关闭面板时强制弹出，屏蔽弹出框的话也是要做的 比如剧情NPC面板
    private void ShowQuartetAwardAlert(bool forceShow = false)
    {
        if (curTask != null)
        {
            if (curTask.type == TaskType.MONTAGE)
            {
                // Shows only when quartet progress is full and above zero.
                if (TaskUtil.quartetCurrProgress == TaskUtil.quartetTotalProgress && TaskUtil.quartetCurrProgress > 0)
                {
                    string itemAts = "";
                    string monentAts = "";
                    
                    List<object> iAts = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("suppress"), "item.award") as List<object>;
                    for (int i = 0; i < iAts.Count; ++i)
                    {
                        // Each item.award entry adds "name*count" and a newline, using the item id
                        // at position 0 and the count at position 1.
                        itemAts = itemAts + MoreUtil.getVoById(JsonUtil.getInt(iAts, i + ".0").ToString()).name + "*" + JsonUtil.getInt(iAts, i + ".1") + "\n";
                    }
                    
                    List<object> mAts = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("suppress"), "money.award") as List<object>;
                    for (int i = 0; i < mAts.Count; ++i)
                    {
                        // Each money.award row is checked in four columns, and every positive
                        // amount adds "label*amount," with the label chosen by column. For
                        // example, [0, 500, 0, 20] adds entries for columns 1 and 3.
                        for (int j = 0; j < 4; ++j)
                        {
                            if (JsonUtil.getInt(mAts, i + "." + j) > 0)
                            {
                                var monentName = "";
                                switch (j)
                                {
                                    case 0:
                                        monentName = LanUtil.getValue(107025);
                                        break;
                                    case 1:
                                        monentName = LanUtil.getValue(107024);
                                        break;
                                    case 2:
                                        monentName = LanUtil.getValue(107023);
                                        break;
                                    case 3:
                                        monentName = LanUtil.getValue(107022);
                                        break;
                                    default: ;
                                        break;
                                }
                                monentAts = monentAts + monentName + "*" + JsonUtil.getInt(mAts, i + "." + j) + ",";
                            }
                        }
                    }
                    
                    MyAlert.align = NGUIText.Alignment.Center;
                    MyAlert.txtHeight = LAYER_4;
                    MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(112527), monentAts, itemAts),
                     null, LanUtil.getValue(112528), null, 0, false, 24, 400, 250,null);
                }
            }
        }
        else if (forceShow)
        {
            if (TaskUtil.quartetCurrProgress == TaskUtil.quartetTotalProgress && TaskUtil.quartetCurrProgress > 0)
                {
                    string itemAts = "";
                    string monentAts = "";
                    
                    List<object> iAts = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("suppress"), "item.award") as List<object>;
                    for (int i = 0; i < iAts.Count; ++i)
                    {
                        itemAts = itemAts + MoreUtil.getVoById(JsonUtil.getInt(iAts, i + ".0").ToString()).name + "*" + JsonUtil.getInt(iAts, i + ".1") + "\n";
                    }
                    
                    List<object> mAts = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("suppress"), "money.award") as List<object>;
                    for (int i = 0; i < mAts.Count; ++i)
                    {
                        for (int j = 0; j < 4; ++j)
                        {
                            if (JsonUtil.getInt(mAts, i + "." + j) > 0)
                            {
                                var monentName = "";
                                switch (j)
                                {
                                    case 0:
                                        monentName = LanUtil.getValue(107025);
                                        break;
                                    case 1:
                                        monentName = LanUtil.getValue(107024);
                                        break;
                                    case 2:
                                        monentName = LanUtil.getValue(107023);
                                        break;
                                    case 3:
                                        monentName = LanUtil.getValue(107022);
                                        break;
                                    default: ;
                                        break;
                                }
                                monentAts = monentAts + monentName + "*" + JsonUtil.getInt(mAts, i + "." + j) + ",";
                            }
                        }
                    }
                    
                    MyAlert.align = NGUIText.Alignment.Center;
                    MyAlert.txtHeight = LAYER_4;
                    MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(112527), monentAts, itemAts),
                     null, LanUtil.getValue(112528), null, 0, false, 24, 400, 250,null);
                }
        }
        // Always clears the quartet task, whether or not an alert was shown.
        TaskUtil.quartetTask = null;

    }
}
