/*
 * Shows one floor's bosses in a tabbed boss window: a horizontal drag list of boss entries, a 3D
 * model of the selected boss, a details column, six reward icons and a countdown. rEnterBossPage
 * reads the floor's entries from InfoVO.Instance.AllList, fills proto_boss_list and object_list in
 * the same order, selects the first entry and creates the reward slots that rBossData later reuses
 * when another boss is picked. Models load asynchronously per boss id into boss_hs, and at most
 * one of them is left active. The countdown shares the "default" FrameTimerManager timer with
 * OnSecondTimer as its callback. The action button's behaviour is chosen by the selected entry's
 * color value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using AssemblyCSharp;
using Proto;

/// <summary>
/// Subclasses override the virtual hooks at the end (getIndex, getRefresh, SetRefresh,
/// getBossIDList); init uses getRefresh, SetRefresh and getIndex to decide whether to rebuild the
/// page.
/// </summary>
public class BossBasePanel : MonoBehaviour,ITabbed
{
	public bool isInitOver = false;
	private int currentPage = 1;
	/// <summary>
	/// Set to true by OnLoadedBoss after the first model arrives; init only recomputes the
	/// countdown once this is true, because before that now_id and object_list may not be filled
	/// yet.
	/// </summary>
	private bool is_load = false;//是否单例加载
	/// <summary>
	/// Makes createChildren run only once per instance, even when init is called every time the tab
	/// is shown.
	/// </summary>
	private bool is_init = false;
    public UILabel my_label;//test
	public DragList dragList;//加载boss图标
	private int te = 0;
	private int totalPages;//测试翻页

	private List<int> is_true_point = new List<int>();//是否显示任务点
	/// <summary>
	/// Set by LoadBoss and reset to 0 by clean and OnDestroy; OnLoadedBoss throws away any load
	/// that finishes while this is 0.
	/// </summary>
	protected long chooseid = 0L;//选中的boss编号
	private List<GameObject> boss_list = new List<GameObject>();
	/// <summary>
	/// Maps a boss id (long, boxed) to its instantiated model; Refresh replaces the whole table, so
	/// every model is loaded again afterwards.
	/// </summary>
	private Hashtable boss_hs = new Hashtable();

    private UISprite bottomBg;//左侧列表背景板
    private UISprite bottomBg1;//左侧列表背景板–1
    private UISprite rightBg;//右侧信息背景板

    protected Button m_button;//挑战按钮
	private UILabel lbl_location;//发生地点
    private UILabel lbl_tip;//每日挑战提示
    private UILabel lbl_boss_level;//boss等级
	private UILabel lbl_boss_need;//boss消耗
	private UILabel lbl_boss_time;//出现时间
	private UILabel lbl_time;//有效时长
    private UILabel lbl_shutdown;//上回终结者
    private UISprite line;//x线
    private UISprite line1;//y线
    
    private UIAtlasSimpleBg title;//标题样式
    private UIAtlasSimpleBg title2;//标题样式
    private UILabel T1;//标题1
    private UILabel T2;//标题2
    private UISprite back1;//标题1背景
    private UISprite back2;//标题2背景
    private int m_id;//boss编号

    protected List<int> id_list;

	private object configRoot;
	private ThingData[] thingData;//model资源
	/// <summary>
	/// Maps a boss id to the asset name inside its loaded bundle; OnLoadedBoss looks it up with the
	/// id passed back as the load's custom parameter.
	/// </summary>
	private Hashtable modelSrc_hs = new Hashtable();
	private GameObject boss;
	private UILabel nextrewardTimeText; //下次奖励时间  label
	private UILabel lbl_need;
	private UILabel lbl_cishu;

	private Hashtable enterdata;

	/// <summary>
	/// Kept in the same order as proto_boss_list, so the index returned by GetNowIndex is valid for
	/// both lists.
	/// </summary>
	public List<object> object_list;//boss list

	private List<ProtoBossVO> proto_boss_list;

	private TileList tempTileList;

	/// <summary>
	/// Updated only when GetNowIndex finds a match; otherwise it keeps its previous value.
	/// </summary>
	public int now_index;
	
	/// <summary>
	/// BossSort of the entry shown on the right; rBossData sets it from the id of the clicked list
	/// item.
	/// </summary>
	public long now_id;

	/// <summary>
	/// Remaining countdown seconds, set by SetCountDown and decreased by OnSecondTimer.
	/// </summary>
	private int time;

	private UILabel noBossTip;

	/// <summary>
	/// Built by OnClickHandler and read later by the open and buy confirm callbacks, so those
	/// callbacks send the request from the most recent click.
	/// </summary>
	private Hashtable hs;

	/// <summary>
	/// The floor last passed to rEnterBossPage; DelaySetAgain uses it to retry the same floor.
	/// </summary>
	private int floor;
    private int[] tool = new int[6];
    /// <summary>
    /// Six reward slots laid out as 2 rows by 3 columns; rEnterBossPage creates them and rBossData
    /// only changes their Value.
    /// </summary>
    private ToolImage[] toolimage=new ToolImage[6];

    /// <summary>
    /// Its order must match the columns of active: level, drop, appear time, duration, need, count,
    /// countdown.
    /// </summary>
    private List<UILabel> lbl_list = new List<UILabel>();
    /// <summary>
    /// 存放要显示的控件
    /// 0,1,2,3,固定，4,6,5,nextrewardTimeText的顺序排
    /// </summary>
    private bool[,] active = new bool[,] { { true, true, true, true, false, false, false }, { true, false, false, false, false, false, true }, { true, false, false, false, true, true, true }, { true, false, false, false, false, false, true }, { true, false, false, false, false, false, true } };

    private int scene_id = -1;

    /// <summary>
    /// Static, so the routed target position for color 3 entries can be read without a panel
    /// reference.
    /// </summary>
    public static  Vector2 Target = new Vector2(0, 0);

    /// <summary>
    /// Becomes true in DelaySetAgain, so an empty floor is retried only once and not on every empty
    /// result.
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// Last id shown by rBossData, used to skip repeated clicks; rEnterBossPage resets it to 0 so
    /// the first click after a page rebuild is rendered again.
    /// </summary>
    private int bossSingle = 0;

    /// <summary>
    /// On every tab show, builds the widgets if needed; once a model exists it restarts the
    /// countdown for the current boss, then rebuilds the page if the subclass asks for it through
    /// getRefresh.
    /// </summary>
    public virtual void init () {
		if (!is_init) createChildren ();
		if (is_load) {
			//重新计算时间
            GameObject boss = boss_hs[now_id] as GameObject;

            // GetNowIndex falls back to 0 when now_id is not in the list, so the first entry is
            // used in that case.
            ProtoBossVO pbv = object_list[GetNowIndex(now_id)] as ProtoBossVO;
            // The old handler is removed before SetCountDown adds it again, so only one callback
            // registration stays active.
            FrameTimerManager.getTimer("default").remove(OnSecondTimer);
            // Remaining time is the stored tick plus the boss's born_time minus the current tick;
            // for example 1000 + 300 - 1200 gives 100 seconds, while a result of 0 or less shows
            // the expired text.
            int seconds = InfoVO.Instance.time_tick + pbv.born_time - GlobalVar.cur_tick;
          


            SetCountDown(seconds,pbv.BossId);
		
		    // The refresh flag is cleared before Refresh so the next init does not rebuild again.
		    if (getRefresh()) {
				SetRefresh (false);
				Refresh (getIndex ());
			}
		}
	}

    /// <summary>
    /// Builds every widget at fixed local coordinates under this GameObject and registers the
    /// details labels in lbl_list; it must run before any method that writes to these fields.
    /// </summary>
    protected virtual void createChildren()
    {
        base.gameObject.transform.localScale = Vector3.one;
        my_label = UICreate.createLabel(base.gameObject, "", 318, -163, 100, 30, 20);
        my_label.name = "a";
        dragList = new DragList(gameObject, new Vector4(0, -206, 183, 485), DragList.Horizontal, "dragList");
        // Cells are 72 by 168, one row and one column per page, for the horizontal list.
        dragList.setCell<DragItem>(72, 168, 1, 1, 0, 0);
        dragList.setLocation(90, -52, -1);
        dragList.setBarVisible(false);
        // Matches the list depth to the parent window so the list draws on that window's layer.
        dragList.depth = BossMainWindow.depth;
        //        点击后转换界面显示信息，并在右侧显示属性
        //右侧
        nextrewardTimeText = UICreate.createYellowLabel1(gameObject, "", 0, 0, 100, 30, 20);
        nextrewardTimeText.name = "nextrewardTimeText"; //倒计时
        nextrewardTimeText.pivot = UIWidget.Pivot.TopLeft;
        nextrewardTimeText.transform.localPosition = new Vector3(716, -57, 0);
        nextrewardTimeText.depth = 3;
        nextrewardTimeText.overflowMethod = UILabel.Overflow.ResizeFreely;
        nextrewardTimeText.text = "";
        //背景板
        bottomBg = UICreate.createUISprite(gameObject, "defaultBaseboard12", 432, -256);
        bottomBg.name = "bottomBg";
        bottomBg.SetDimensions(497, 485);
        bottomBg.depth = 1;
        //背景板-1
        bottomBg1 = UICreate.createUISprite(gameObject, "defaultBaseboard3", 432, -210);
        bottomBg1.name = "bottomBg1";
        bottomBg1.SetDimensions(482, 377);
        bottomBg1.depth = 2;
        //右侧背景板
        rightBg = UICreate.createUISprite(gameObject, "defaultBaseboard11", 848, -256);
        rightBg.name = "rightBg";
        rightBg.SetDimensions(328, 485);
        rightBg.depth = 2;

        //挑战按钮
        m_button = UICreate.createButton(gameObject, LanUtil.getValue(107813), 0, 0, 103, 60, 22);
        m_button.gameObject.name = "m_button";
        m_button.transform.localPosition = new Vector3(618, -440);
        // The challenge button and the location label both call OnClickHandler, so clicking the
        // location does the same action as the button.
        m_button.onClick = OnClickHandler;
        m_button.effectStyle(UILabel.Effect.None, new Color(0f, 0, 0, 0));
        m_button.setDepth(1);
        //部分消耗
        lbl_need = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
        lbl_need.name = "lbl_need";
        lbl_need.transform.localPosition = new Vector3(716, -98);
        lbl_need.depth = 3;

        //剩余次数
        lbl_cishu = UICreate.createYellowLabel1(gameObject, "", 0, 0, 100, 30, 20);
        lbl_cishu.name = "lbl_cishu";
        lbl_cishu.transform.localPosition = new Vector3(716, -129);
        lbl_cishu.effectStyle = UILabel.Effect.None;
        lbl_cishu.depth = 3;

        //等级要求
        lbl_boss_level = UICreate.createYellowLabel1(gameObject, "", 0, 0, 100, 30, 20);
        lbl_boss_level.name = "lbl_boss_level";
        lbl_boss_level.transform.localPosition = new Vector3(716, -36);
        lbl_boss_level.effectStyle = UILabel.Effect.None;
        lbl_boss_level.depth = 3;

        //部分掉落
        lbl_boss_need = UICreate.createYellowLabel1(gameObject, "", 0, 0, 100, 30, 20);
        lbl_boss_need.name = "lbl_boss_need";
        lbl_boss_need.transform.localPosition = new Vector3(716, -125);
        lbl_boss_need.effectStyle = UILabel.Effect.None;
        lbl_boss_need.depth = 3;
        // A collider is needed so the label can receive clicks; the centre is shifted 70 to the
        // right to cover the text, which extends from the label's left side.
        lbl_boss_need.gameObject.AddComponent<BoxCollider>().size = new Vector3(138, 40, 0);
        lbl_boss_need.gameObject.GetComponent<BoxCollider>().center = new Vector3(70,0,0);      
		lbl_boss_need.gameObject.AddComponent<UIEventListener>().onClick = ClickDetail;

        //发生时间
        lbl_boss_time = UICreate.createYellowLabel1(gameObject, "", 0, 0, 100, 30, 20);
        lbl_boss_time.name = "lbl_boss_time";
        lbl_boss_time.transform.localPosition = new Vector3(716, -67);
        lbl_boss_time.effectStyle = UILabel.Effect.None;
        lbl_boss_time.overflowMethod = UILabel.Overflow.ResizeHeight;
        lbl_boss_time.SetDimensions(251, 40);
        lbl_boss_time.depth = 3;
        //有效时长
        lbl_time = UICreate.createYellowLabel1(gameObject, "", 0, 0, 100, 30, 20);
        lbl_time.name = "lbl_time";
        lbl_time.pivot = UIWidget.Pivot.TopLeft;
        lbl_time.transform.localPosition = new Vector3(816, -58);
        lbl_time.effectStyle = UILabel.Effect.None;
        lbl_time.overflowMethod = UILabel.Overflow.ResizeHeight;
        lbl_time.SetDimensions(134, 40);
        lbl_time.depth = 3;
        //没有boss时
        noBossTip = UICreate.createYellowLabel1(gameObject, "", 0, 0, 100, 30, 20);
        noBossTip.name = "noBossTip";
        noBossTip.pivot = UIWidget.Pivot.Center;
        noBossTip.transform.localPosition = new Vector3(447, -201);
        noBossTip.effectStyle = UILabel.Effect.None;
        noBossTip.overflowMethod = UILabel.Overflow.ResizeFreely;
        noBossTip.depth = 3;
        noBossTip.gameObject.SetActive(false);
        //上回终结者
        lbl_shutdown = UICreate.createYellowLabel1(gameObject, "", 0, 0, 100, 30, 20);
        lbl_shutdown.name = "lbl_shutdown";
        lbl_shutdown.transform.localPosition = new Vector3(820, -227);
        lbl_shutdown.depth = 3;
        // A collider makes the last-finisher label clickable; ShowWinerInfo ignores the click when
        // no player is recorded.
        BoxCollider collider=lbl_shutdown.gameObject.AddComponent<BoxCollider>();
        collider.size=new Vector3(200,30,0);
        lbl_shutdown.fontSize = 24;
        UIEventListener.Get(lbl_shutdown.gameObject).onClick = ShowWinerInfo;
        //发生地点
        lbl_location = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lbl_location.name = "lbl_location";
        lbl_location.transform.localPosition = new Vector3(335, -440);
        lbl_location.effectStyle = UILabel.Effect.None;
        lbl_location.depth = 3;
        // The collider follows the text size, so the clickable area changes with the location
        // text.
        lbl_location.autoResizeBoxCollider = true;
        lbl_location.gameObject.AddComponent<BoxCollider>();
        UIEventListener.Get(lbl_location.gameObject).onClick = OnClickHandler;

        //每天挑战
        lbl_tip = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lbl_tip.name = "lbl_tip";
        lbl_tip.transform.localPosition = new Vector3(193, -480);
        lbl_tip.effectStyle = UILabel.Effect.None;
        lbl_tip.depth = 3;

        //单边线x
        line = UICreate.createUISprite(gameObject, "cutoffRule", 848, -148);
        line.SetDimensions(306, 2);
        line.depth = 3;

        //单边线
        line1 = UICreate.createUISprite(gameObject, "cutoffRule", 848, -276);
        line1.SetDimensions(306, 2);
        line1.depth = 3;
        //默认名字
        T1 = UICreate.createLabel(gameObject, "掉落奖励", 848, -300, 84, 24, 20);
        T1.pivot = UIWidget.Pivot.Center;
        T1.depth = 3;
        //默认名字-1
        T2 = UICreate.createLabel(gameObject, "上回终结者", 848, -170, 104, 24, 20);
        T2.pivot = UIWidget.Pivot.Center;
        T2.depth = 3;
        // Positions are set again after pivot is changed to Center, so the titles stay centred on
        // x 848.
        T1.transform.localPosition = new Vector2(848, -300);
        T2.transform.localPosition = new Vector2(848, -170);
        //背景-1
        back1 = UICreate.createUISprite(gameObject, "titleBg1", 848, -300);
        back1.name = "back1";
        back1.SetDimensions(298, 30);
        back1.depth = 2;

        back2 = UICreate.createUISprite(gameObject, "titleBg1", 848, -170);
        back2.name = "back2";
        back2.SetDimensions(298, 30);
        back2.depth = 2;

        // This order defines the column meaning in active; adding or reordering labels needs the
        // same change in every row of that array.
        lbl_list.Add(lbl_boss_level);
        lbl_list.Add(lbl_boss_need);
        lbl_list.Add(lbl_boss_time);
        lbl_list.Add(lbl_time);
        lbl_list.Add(lbl_need);
        lbl_list.Add(lbl_cishu);
        lbl_list.Add(nextrewardTimeText);

        // Set only after all widgets exist, so init calls this method once.
        is_init = true;


    }

	/// <summary>
	/// Opens another player's info window for the recorded last finisher; the boss model is hidden
	/// first and showBossModel shows it again later.
	/// </summary>
	private void ShowWinerInfo(GameObject go)
	{
		ProtoBossVO pbv = object_list[GetNowIndex(now_id)] as ProtoBossVO;
		if (pbv.last_role_id != 0)
		{
			OtherPlayerData.currentWantLookRoleID = pbv.last_role_id;
			OtherPlayerData.lookType = 2;
			GameObject boss = boss_hs[now_id] as GameObject;
			boss.gameObject.SetActive(false);
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo"));
		}
	}

	/// <summary>
	/// Shows the current boss's model again after another window hid it; logs instead when no model
	/// is stored for now_id.
	/// </summary>
	public void showBossModel()
	{
		if(boss_hs[now_id] as GameObject != null)
			(boss_hs[now_id] as GameObject).gameObject.SetActive(true);
		else
			DebugManager.Log("Boss model is null");
	}

	#region 当没有选中boss时，直接设置选中boss


	//当没有选中boss时，直接设置选中boss
	public void LoadBoss(long id)
	{
		// OnLoadedBoss checks this value, so a non-zero id here allows the pending load to be
		// instantiated.
		chooseid = id;

		configRoot=ConfigManager.getInstance().getMiniJson("robot");
		// Only one slot is kept; the model source is also saved per boss id for OnLoadedBoss.
		thingData=new ThingData[1];
		LoadBossId(0,id);
	}
	/// <summary>
	/// Fills slot i from the "robot" config: material and model_src are looked up under
	/// "&lt;id&gt;.material" and "&lt;id&gt;.model_src", and model_src falls back to srcCid when
	/// missing. The load is asynchronous, and the boss id travels as the custom parameter so the
	/// callback can find the matching asset name.
	/// </summary>
	private void LoadBossId(int i,long bossID)
	{
		thingData[i]=new ThingData();
		thingData[i].cid = bossID.ToString();
		object mat=JsonUtil.getMiniObject(configRoot,bossID.ToString()+".material");
		if (mat!=null)
			thingData[i].material=mat.ToString();
        object modelSrc=JsonUtil.getMiniObject(configRoot,bossID.ToString()+".model_src");
		thingData[i].modelSrc=modelSrc!=null?modelSrc.ToString():thingData[i].srcCid;
		modelSrc_hs[bossID]=thingData[i].modelSrc;
        LoadManager.getInstance ().LoadSceneUnity3d(UrlManager.ModelPath(thingData[i].srcCid,thingData[i].category),OnLoadedBoss, bossID);
    }

	/// <summary>
	/// Instantiates the loaded model, places it from the "boss" config under "&lt;id&gt;.position",
	/// "&lt;id&gt;.rotation" and "&lt;id&gt;.scale", stores it in boss_hs and shows it as the only
	/// active model.
	/// </summary>
	private void OnLoadedBoss(LoadParam param)
	{
        // The panel was cleaned or destroyed while loading, so the result is dropped instead of
        // creating a model under a closed panel.
        if(chooseid==0)
        {
            return;
        }
        long key=(long)param.customParam;
		boss=Instantiate(param.assetbundle.Load(modelSrc_hs[key] as string, typeof(GameObject))) as GameObject;
		boss.transform.parent = gameObject.transform;
		boss.transform.localScale = Vector3.one;
		boss.transform.localPosition = new Vector3(432, -364, -200);

		Dictionary<string,object> bossInfo = ConfigManager.getInstance().getMiniJson("boss");
		
		//设置位置信息
		string position = JsonUtil.getString(bossInfo,key.ToString()+".position");
		
		// Position is a "x,y,z" string of integers, e.g. "400,-350,-200"; without it the default
		// (432, -364, -200) above remains.
		if (position != null)
		{
			boss.transform.localPosition = new Vector3 (int.Parse (position.Split (',') [0]), 
			                                            int.Parse (position.Split (',') [1]), int.Parse (position.Split (',') [2]));
		}
		
		//设置旋转信息
		string rotation = JsonUtil.getString(bossInfo,key.ToString()+".rotation");
		
		if (rotation != null)
		{
			boss.transform.localEulerAngles = new Vector3 (int.Parse (rotation.Split (',') [0]) , 
			                                               int.Parse (rotation.Split (',') [1]) , int.Parse (rotation.Split (',') [2]));
		}
		else
		{
			// Default orientation when no rotation is configured.
			boss.transform.localEulerAngles = new Vector3 (15 , 180 , 0);
		}
        //设置缩放信息
		if(JsonUtil.getFloat(bossInfo,key.ToString()+".scale")!=0f)
		boss.transform.localScale = Vector3.one * JsonUtil.getFloat(bossInfo,key.ToString()+".scale");

        //给模型0层转动添加拖拽效果
        TestModel com = TestModel.get(boss);
        // Passes the final orientation to the drag-rotate component, so dragging starts from the
        // configured angle.
        com.setRotation(boss.transform.localEulerAngles);

		// When two loads for the same id return, the earlier model is replaced by the later one.
		if (boss_hs.ContainsKey(key))
			Destroy(boss_hs[key] as GameObject);
		boss_hs[key] = boss;

		is_load = true;
		//每次load新boss 将之前boss都隐藏
		foreach(GameObject g1 in boss_hs.Values)
		{
			g1.SetActive(false);
		}
		
        GameObject boss_now=boss_hs[key] as GameObject;
		boss_now.SetActive(true);
	}

	//新增选中boss 	
	public void SelectBoss(long id)
	{
		if (!boss_hs.ContainsKey(id)){
			LoadBoss(id);}
		else{
			foreach(GameObject g1 in boss_hs.Values)
			{
				g1.SetActive(false);
			}
			GameObject boss_now=boss_hs[id] as GameObject;
			boss_now.SetActive(true);
		}
	}
    #endregion

    /// <summary>
    /// Acts on the selected entry by its color: 0 asks for confirmation and then sends the enter
    /// request, 1 and 3 move the player to the boss's scene position, 2 and 4 send the enter
    /// request only when their checks pass.
    /// </summary>
    private void OnClickHandler (GameObject go)
	{
		ProtoBossVO data = object_list[GetNowIndex(now_id)] as ProtoBossVO;

		//记录当前层数
        InfoVO.now_floor = data.color;
        // The color is saved as the floor, while the request's floor is color + 1; for example
        // color 2 stores 2 and sends floor 3.
        PlayerPrefs.SetInt("floor",data.color);

		//向服务端发送协议 请求进入场景
		hs = new Hashtable();
		hs.Add("boss_sort" , data.BossSort);
		hs.Add("floor" , data.color+1);

		Dictionary<string,object> bossInfo = ConfigManager.getInstance().getMiniJson("boss");
        
        if (data.color == 0)
        {
            // The confirm callback depends on the count of this pack item: a count of 0 leads to
            // buy, which checks gold, and any other count leads to open.
            if (PackListUtil.getInstance().getDragInfoVO("204000001").counts == 0)
            {
                MyAlert.getInstance().showWindow(LanUtil.getValue("107802"), new MyAlert.ConfirmCallback(buy), "");
            }
            else
            {
                MyAlert.getInstance().showWindow(LanUtil.getValue("107800"), new MyAlert.ConfirmCallback(open), "");
            }
        }

        if (data.color == 1)
        {
            AutoRouteVO target = new AutoRouteVO();
            target.action = RolePlayer.SCENE;
            target.sceneId = data.scene_id;
            target.absolute = new Vector2(data.vec2pos.pixel_x, data.vec2pos.pixel_y);

            WorldMapUtil.endPoint = target;

            WorldMapUtil.moveTo(WorldMapUtil.endPoint);
        }

        if (data.color == 2)
        {
            // Entering needs State not equal to 2, lefttime above 0 and packenough equal to 0;
            // each failed check shows its own alert.
            if (data.State != 2)
            {
                if (data.lefttime > 0)
                {
                    if (data.packenough == 0)
                    {
						string needLevel = JsonUtil.getString(bossInfo ,string.Format("{0}.needLevel",data.BossSort));

                        AppFacade.getInstance().SendNotification("sEnterScene", hs);
                    }
                    else
                    {
                        OperateAlert.getInstance().show(LanUtil.getValue(110510));
                    }
                }
                else
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(110511));
                }

            }
            else
            {
                OperateAlert.getInstance().show(LanUtil.getValue(110512));
            }
        }

        if (data.color == 3)
        {
            AutoRouteVO target = new AutoRouteVO();
            target.action = RolePlayer.SCENE;
            target.sceneId = data.scene_id;
            target.absolute = new Vector2(data.vec2pos.pixel_x, data.vec2pos.pixel_y);
			// Only color 3 records the target in the static Target; color 1 routes to the same
			// kind of point without storing it.
			Target = new Vector2(data.vec2pos.pixel_x, data.vec2pos.pixel_y);
            WorldMapUtil.endPoint = target;

            WorldMapUtil.moveTo(WorldMapUtil.endPoint);
        }

        if (data.color == 4)
        {
            // Entering needs a vipType of at least 101; on success the boss window is also closed.
            if (PlayerData.getInstance().data.vipType >= 101)
            {
                AppFacade.getInstance().SendNotification("sEnterScene", hs);
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", -1, ModuleParam.ACTION_CLOSE));
            }
            else
            {
                OperateAlert.getInstance().show(LanUtil.getValue(110513));
            }
        }
	}

	/// <summary>
	/// Confirm callback for color 0 when the item count is not zero; sends the request built by the
	/// latest click.
	/// </summary>
	private void open()
    {
        AppFacade.getInstance().SendNotification("sEnterScene", hs);
	}

    /// <summary>
    /// Confirm callback for color 0 when the item count is 0; sends the request only when gold is
    /// at least 10.
    /// </summary>
    private void buy()
    {
        if (PlayerData.getInstance().data.moneyData.gold >= 10)
        {
            AppFacade.getInstance().SendNotification("sEnterScene", hs);
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue(110514));
        }
    }

	private void close()
    {
        
	}

	/// <summary>
	/// Destroys all loaded models and replaces the table so each boss loads again, then rebuilds
	/// the page for the given floor.
	/// </summary>
	public void Refresh (int floor)
	{
		foreach(GameObject b1 in boss_hs.Values)
		{
			Destroy(b1);
		}
		boss_hs = new Hashtable();
		Hashtable hs = new Hashtable();
		hs.Add("floor" , floor);
		rEnterBossPage( hs);
    }

    /// <summary>
    /// Runs once, 0.5 s after an empty floor result; it hides the tip and reads the same floor
    /// again, and isInit stops any further retries.
    /// </summary>
    public void DelaySetAgain()
    {
        isInit = true; 
        noBossTip.gameObject.SetActive(false);
        Hashtable h = new Hashtable();
        h.Add("floor" ,floor);
        rEnterBossPage(h);
    }

	/// <summary>
	/// Rebuilds the page from InfoVO.Instance.AllList[floor]. hs must hold a boxed int under
	/// "floor", and the list for that floor must exist. It attaches awards to every entry, fills
	/// the details for the first entry, fills the drag list, selects the first model, lays out six
	/// reward icons and starts the countdown.
	/// </summary>
	public void rEnterBossPage(Hashtable hs)
    {
        floor = (int)hs["floor"];
        bossSingle = 0;

		proto_boss_list = InfoVO.Instance.AllList[floor];

		//boss 列表为空
		if(proto_boss_list.Count == 0)
		{
			noBossTip.gameObject.SetActive(true);
			FontConfig.changeNumLabel(noBossTip,"");				
			noBossTip.text = LanUtil.getValue(110515);

			//没有boss时红点提示关
			BossMainWindow.instance.point_list[3].gameObject.SetActive(false);

            if (isInit)
                return;

            base.Invoke("DelaySetAgain", 0.5f);
			return;
		}
		//获取奖励物品
		Dictionary<string,object> bossInfo = ConfigManager.getInstance().getMiniJson("boss");
		
		// Each entry stores its award list in PresentList so rBossData can show rewards without
		// reading the config again; only index 0 fills the details labels here.
		for (int i = 0; i < proto_boss_list.Count; i++)
		{
			ProtoBossVO data = proto_boss_list[i];

            List<object> award = JsonUtil.getMiniObject(bossInfo, string.Format("{0}.award", data.BossSort)) as List<object>;
			data.PresentList = award;

            //设置右侧信息
            if (i == 0)
            {
                string needLevel;
                if(JsonUtil.getString(bossInfo ,string.Format("{0}.needLevel",data.BossSort))!="")
                {
                    // The level config value packs two numbers: lv / 1000 and lv % 1000. For
                    // example 2045 gives 2 and 45, formatted with text 110516, while 80 gives 0
                    // and 80 and shows just "80". An empty value shows "0".
                    int lv = Convert.ToInt32(JsonUtil.getString(bossInfo ,string.Format("{0}.needLevel",data.BossSort)));
                    int zhuan = lv / 1000;
                    int les = lv % 1000;
                    if (zhuan == 0)
                        needLevel = les.ToString();
                    else
                        needLevel = string.Format(LanUtil.getValue(110516), zhuan, les);
                }
                else
                {
                    needLevel = "0";
                }

				FontConfig.changeNumLabel(lbl_location,"");
				FontConfig.changeNumLabel(lbl_boss_level,"");
				FontConfig.changeNumLabel(lbl_time,"");
				FontConfig.changeNumLabel(lbl_boss_need,"");
				FontConfig.changeNumLabel(lbl_cishu,"");
				FontConfig.changeNumLabel(lbl_shutdown,"");


                lbl_location.text += string.Format(LanUtil.getValue(107803), JsonUtil.getString(bossInfo, string.Format("{0}.location", data.BossSort)));
                lbl_boss_level.text += string.Format(LanUtil.getValue(107804), JsonUtil.getString(bossInfo, string.Format("{0}.level", data.BossSort)));
                lbl_time.text += JsonUtil.getString(bossInfo, string.Format("{0}.time", data.BossSort));

                lbl_boss_need.text += string.Format(LanUtil.getValue(107805), JsonUtil.getString(bossInfo, string.Format("{0}.need", data.BossSort)));
                lbl_need.text = string.Format(LanUtil.getValue(107806), needLevel);
                
                // State 2 colors the need text red; the same state blocks entry for color 2 in
                // OnClickHandler.
                if (data.State == 2)
                    lbl_need.color = Color.red;
                else
                    lbl_need.color = new Color32(97,53,14,255);
                
                lbl_cishu.text += string.Format(LanUtil.getValue(107807), data.lefttime, JsonUtil.getString(bossInfo, string.Format("{0}.leftTime", data.BossSort)));
                lbl_shutdown.text += data.last_role_name;
            }
            
		}

		// The first entry is the default selection, so now_id starts at its BossSort.
		ProtoBossVO vo = proto_boss_list[0];
		now_id = vo.BossSort;

        //设置Label
        SetLabel(vo.color);
		//设置信息
		object_list = new List<object>();
		
		for (int i = 0; i < proto_boss_list.Count; i++)
        {
            ProtoBossVO temp = proto_boss_list[i];
			// Every entry records the initially selected id before being handed to the drag list.
			temp.now_id = vo.BossSort;
			object_list.Add(temp);	

		}
		dragList.setListData(object_list);
		dragList.refresh();

        // With fewer than 7 entries the list is not draggable; 7 or more enable dragging.
        if (proto_boss_list.Count < 7)
        {
            dragList.dragable(false);
        }
        else
        {
            dragList.dragable(true);
        }

		SelectBoss(vo.BossSort);//model选择显示

        // The first boss's award list must hold at least six entries, because the loops below read
        // indexes 0 to 5.
        List<object> awards = JsonUtil.getMiniObject(bossInfo, string.Format("{0}.award", vo.BossSort)) as List<object>;
        int aid = 0;

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                string str = JsonUtil.getString(awards[aid], "id");
                ToolVO tool = new ToolVO();
                tool = MoreUtil.PackVo(str);
                tool.packType = (int)PackIndex.Material;
                ProtoSuit xilian = new ProtoSuit();
                xilian.color = tool.color;
                xilian.count = 1;
                xilian.is_active = 0;
                xilian.level = tool.use_lvl;
                xilian.suit_type = IntensifyUtil.GetPropertyType(tool.id.ToString());
                tool.suitInfo = xilian;
                // A ToolImage is made the first time the page is entered and reused after that;
                // rBossData reuses these slots and expects them to exist already.
                if (toolimage[aid] == null)
                    toolimage[aid] = UICreate.create<ToolImage>(gameObject);
                toolimage[aid].Value = tool;
                toolimage[aid].cellType = CellType.Cell_Prop;
                toolimage[aid].setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                // Column step 88 and row step 86; for example i=1, j=2 places the icon at (936,
                // -449).
                toolimage[aid].setLocation(760 + 88 * j, -345 - 86 * i - 18, 0);
                toolimage[aid].setPackImageDepth(3);
                aid++;
            }
        }


        // The handler is removed before SetCountDown adds it, so only one registration stays
        // active for the new boss.
        FrameTimerManager.getTimer("default").remove(OnSecondTimer);
        int seconds = InfoVO.Instance.time_tick + vo.born_time - GlobalVar.cur_tick;
        SetCountDown(seconds, vo.BossId);
    }

    /// <summary>
    /// Opens the detail window for one fixed pack item, whichever boss is selected.
    /// </summary>
    public void ClickDetail(UnityEngine.GameObject go)//测试
    {
        ToolVO tool = new ToolVO();
        tool = MoreUtil.PackVo("204000001");
        tool.packType = (int)PackIndex.Material;
        ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, tool);
    }
    /// <summary>
    /// Switches the right side to the clicked boss: shows its model, highlights only the matching
    /// list item, refills the details, restarts the countdown and refreshes the six reward icons.
    /// </summary>
    public void rBossData(int id)
	{
        // A repeated click on the id already shown returns early; rEnterBossPage resets bossSingle
        // so a rebuilt page accepts it.
        if (bossSingle != id)
            bossSingle = id;
        else
            return;

		now_id = id;

		SelectBoss(id);//model选择显示
		
		tempTileList = dragList.getTileList;
		for (int i=0; i<tempTileList.cellList.Count; i++) {
			DragItem d_item = tempTileList.cellList[i] as DragItem;
			if (id != d_item.id) {
				d_item.ShowLight (false);
			} else {
				d_item.ShowLight (true);

			}
		}

		ProtoBossVO pbv = object_list[GetNowIndex(now_id)] as ProtoBossVO;

        //设置右侧信息
        Dictionary<string, object> bossInfo = ConfigManager.getInstance().getMiniJson("boss");
        string needLevel;
        // Same packed level split as in rEnterBossPage; for example 1100 gives 1 and 100.
        if (JsonUtil.getString(bossInfo, string.Format("{0}.needLevel", pbv.BossSort)) != "")
        {
            int lv = Convert.ToInt32(JsonUtil.getString(bossInfo, string.Format("{0}.needLevel", pbv.BossSort)));
            int zhuan = lv / 1000;
            int les = lv % 1000;
            if (zhuan == 0)
                needLevel = les.ToString();
            else
                needLevel = string.Format(LanUtil.getValue("110516"), zhuan, les);
        }
        else
        {
            needLevel="0";
        }

        FontConfig.changeNumLabel(lbl_location, "");
        FontConfig.changeNumLabel(lbl_boss_level, "");
        FontConfig.changeNumLabel(lbl_time, "");
        FontConfig.changeNumLabel(lbl_boss_need, "");
        FontConfig.changeNumLabel(lbl_cishu, "");
        FontConfig.changeNumLabel(lbl_shutdown, "");

        lbl_location.text += string.Format(LanUtil.getValue(107803), JsonUtil.getString(bossInfo ,string.Format("{0}.location",pbv.BossSort)));
        lbl_boss_level.text += string.Format(LanUtil.getValue(107804), JsonUtil.getString(bossInfo ,string.Format("{0}.level",pbv.BossSort)));
        lbl_time.text += JsonUtil.getString(bossInfo ,string.Format("{0}.time",pbv.BossSort));

		lbl_boss_need.text += string.Format(LanUtil.getValue(107805), JsonUtil.getString(bossInfo ,string.Format("{0}.need",pbv.BossSort)));
        lbl_need.text=string.Format(LanUtil.getValue(107806), needLevel);

		if (pbv.State == 2)
			lbl_need.color = Color.red;
		else
            lbl_need.color = new Color32(97, 53, 14, 255); 
        lbl_cishu.text += string.Format(LanUtil.getValue(107807), pbv.lefttime, JsonUtil.getString(bossInfo, string.Format("{0}.leftTime", pbv.BossSort)));
        lbl_shutdown.text += pbv.last_role_name;

        //设置Label
        SetLabel(pbv.color);

        FrameTimerManager.getTimer("default").remove(OnSecondTimer);
        int seconds = InfoVO.Instance.time_tick + pbv.born_time - GlobalVar.cur_tick;
        SetCountDown(seconds, pbv.BossId);
      
        //设置信息

        List<object> awards = pbv.PresentList;
        int aid = 0;

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                string str = JsonUtil.getString(awards[aid], "id");
                ToolVO tool = new ToolVO();
                tool = MoreUtil.PackVo(str);
                tool.packType = (int)PackIndex.Material;
                ProtoSuit xilian = new ProtoSuit();
                xilian.color = tool.color;
                xilian.count = 1;
                xilian.is_active = 0;
                xilian.level = tool.use_lvl;
                xilian.suit_type = IntensifyUtil.GetPropertyType(tool.id.ToString());
                tool.suitInfo = xilian;
                // Needs the slots created by rEnterBossPage; only the value changes here, so
                // position and size stay the same.
                toolimage[aid].Value = tool;
                aid++;
            }
        }

	}

	/// <summary>
	/// 设置Label
	/// </summary>
	private void SetLabel(int index)
	{
		// index is the entry's color, 0 to 4; it picks the visible labels, the tip text and the
		// button caption.
		LabelActive(index);
		//time为持续时间
		FontConfig.changeNumLabel(lbl_boss_time,"");
        lbl_boss_time.text += LanUtil.getValue(110517);

        // Colors 1 and 3 share one button caption, and colors 0 and 4 share another.
        switch (index)
        {
            case 0:
                lbl_tip.text = LanUtil.getValue(107808);
                m_button.setText(LanUtil.getValue(107813));
                break;
            case 1:
                lbl_tip.text = LanUtil.getValue(107809);
                m_button.setText(LanUtil.getValue(107814));
                break;
            case 2:
                lbl_tip.text = LanUtil.getValue(107810);
                m_button.setText(LanUtil.getValue(107815));
                break;
            case 3:
                lbl_tip.text = LanUtil.getValue(107811);
                m_button.setText(LanUtil.getValue(107814));
                break;
			case 4:
				lbl_tip.text = LanUtil.getValue(107812);
				m_button.setText(LanUtil.getValue(107813));
				break;
        }
    }

    /// <summary>
    /// 设置对应场景中的Label是否可用
    /// </summary>
    private void LabelActive(int scene_id)
    {
        for (int i = 0; i < lbl_list.Count; i++)
        {
            lbl_list[i].gameObject.SetActive(active[scene_id,i]);
        }
    }
    
    /// <summary>
    /// A positive time shows the formatted remaining time and adds OnSecondTimer to the shared
    /// timer. Otherwise no timer is added, and the text depends on whether bossId is non-zero.
    /// </summary>
    private void SetCountDown(int seconds,long bossId) {
       
        time = seconds;
		if (time > 0)
        {
            nextrewardTimeText.text = string.Format(LanUtil.getValue("106104"), TimeTransform.getInstance().transSeconds6(time));
          
            FrameTimerManager.getTimer("default").add(1, 0, OnSecondTimer);
           
        }
        else
        {
			if(bossId!=0)
              nextrewardTimeText.text = LanUtil.getValue("107801");
			else
			  nextrewardTimeText.text = LanUtil.getValue(110518);
		}
    }

    /// <summary>
    /// Decreases time on each timer callback; for example at time 1 the next call shows 0, and the
    /// call after that reaches -1, shows the expired text and unregisters itself.
    /// </summary>
    void OnSecondTimer()
    {

        if ((--time) < 0)
        {
            nextrewardTimeText.text = LanUtil.getValue("107801");
			
            FrameTimerManager.getTimer("default").remove(OnSecondTimer);
        }
        else
            nextrewardTimeText.text = string.Format(LanUtil.getValue("106104"), TimeTransform.getInstance().transSeconds6(time));
    }

    /// <summary>
    /// Finds the position of now_id in proto_boss_list and caches it in now_index; when there is no
    /// match it returns 0 and leaves now_index unchanged.
    /// </summary>
    public int GetNowIndex(long now_id)
    {
        for (int n = 0; n < proto_boss_list.Count; n++)
        {
            ProtoBossVO pbv = proto_boss_list[n];
            if (pbv.BossSort == now_id)
            {
                now_index = n;
                return n;
            }
        }
        return 0;
    }

    /// <summary>
    /// Moves to the next page and requests it while currentPage is still within totalPages; past
    /// the end it only shows an alert.
    /// </summary>
    private void callBack()
    {
        currentPage++;
        if (currentPage <= totalPages)
        {
            AppFacade.getInstance().SendNotification("sMemberManager", currentPage);
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue(100715));
        }
    }

    public virtual List<int> getBossIDList() {
        return null;
    }

    /// <summary>
    /// Stops the countdown callback so the shared timer does not keep updating this panel.
    /// </summary>
    public virtual void dispose () {
        FrameTimerManager.getTimer("default").remove(OnSecondTimer);
    }
    public virtual bool isCreated() {
        return true;
    }
    public virtual string getTitle() {
        return "";
    }
    public virtual string getEnglishTitle() {
        return "";
    }
    /// <summary>
    /// Resets chooseid so loads still in progress are dropped by OnLoadedBoss, disposes the drag
    /// list, drops sprite references and releases the atlas resource.
    /// </summary>
    public virtual void clean()
    {
        chooseid = 0L;
        if (dragList != null)
            dragList.dispose();
        if (line) line = null;
        if(line1) line1 = null;
        if (title) title = null;
        if (title2) title2 = null;

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("BossSystem", "uiatlas"));
	}

	
	/// <summary>
	/// Also resets chooseid, so a load that finishes after destruction is ignored.
	/// </summary>
	void OnDestroy()
    {
        chooseid = 0L;
	}

	
    public void Start()
    {
    }
	
    /// <summary>
    /// Default of -1 is the floor init passes to Refresh when a subclass asks to refresh without
    /// overriding this.
    /// </summary>
    public virtual int getIndex()
    {
        return -1;
    }
	
    /// <summary>
    /// init rebuilds the page only when an override returns true here.
    /// </summary>
    public virtual bool getRefresh()
    {
        return false;
    }
	
    /// <summary>
    /// init calls this with false before Refreshing; the base version keeps no flag.
    /// </summary>
    protected virtual void SetRefresh(bool fresh)
    {
		
    }
}
