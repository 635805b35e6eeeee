/*
 * Runs the achievement window: OnStart builds the widgets, registers an AchievementMediator and
 * sends the sGetAchievementInfo request. setTypeData takes the reply, fills the overall progress
 * bar and texts, counts done achievements per type, creates one AchievementListBall per type in a
 * clipped horizontal strip, and picks a type whose achievements setListData shows in a drag list.
 * The arrow buttons page the strip six types at a time through the static currentPage. A chain of
 * effect callbacks plays a flying effect, then a burst, then removes both, and destroy releases
 * widgets, tiles, list, mediator and module resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 成就window 
/// </summary>
public class AchievementWindow : Window
{
	/// <summary>
	/// 类型按钮prefab
	/// </summary>
	private const string NAME_CELL = "Cell";
	/// <summary>
	/// mediator对象
	/// </summary>
	private AchievementMediator mediator;
	/// <summary>
	/// 奖励List 
	/// </summary>
	private DragList achieveList;
	/// <summary>
	/// Achievement config; setTypeData and setListData read its "achieve_type", "show_prop_amount"
	/// and "show_prop_name" entries.
	/// </summary>
	private Dictionary<string, object> objData;
	/// <summary>
	/// All achievement items from the latest reply, each an AchievementListItemVO; setListData
	/// filters it by type and award_status.
	/// </summary>
	private List<object> currList;
	private UILabel proText;
	/// <summary>
	/// 当前成就
	/// </summary>
	private UILabel currproText;
	/// <summary>
	/// 提示文字
	/// </summary>
	private UILabel proTipText;
	private UISprite expBg;
	private UISprite leftBg;
	/// <summary>
	/// 右面背景图片
	/// </summary>
	private UISprite bgImage;
	private UIAtlasSimpleBg processBgImage;
	private UIAtlasSimpleBg processBgKuangImage;
	
	private UIAtlasSimpleBg processImage;
	/// <summary>
	/// 列表下拉箭头
	/// </summary>
	private UISprite rightArrowsIcon;
	private UISprite leftArrowsIcon;
	/// <summary>
	/// Clip rectangle of the tile strip as centre x, centre y, width and height; SetBallListPage
	/// shifts its x when paging.
	/// </summary>
	private Vector4 ballListVec;
	/// <summary>
	/// 成就成就
	/// </summary>
	private List<AchievementListBall> ballList;

	private GameObject BallPanel;
	private UIPanel uiPanel;
	/// <summary>
	/// Static, so it outlives the window; destroy and setTypeData reset it to 1, and setListData
	/// moves it to the page holding the chosen type.
	/// </summary>
	public  static int currentPage = 1;

	/// <summary>
	/// Set in the constructor; the effect callbacks reach effectParent through it.
	/// </summary>
	public  static AchievementWindow instance;

	/// <summary>
	/// Number of six-tile pages, set in setTypeData: 7 types give ceil(7/6.0) = 2.
	/// </summary>
	private int pageCount;
	public GameObject effectParent;
	
	private GameObject flyEffect;
	private GameObject pengEffect;
	//资源数组
	public List<string> UrlList = new List<string>();

	public AchievementWindow ()
	{
		instance = this;
	}
	
	
	/// <summary>
	/// The widgets are built before the mediator is registered and the info request is sent, so
	/// they already exist when the reply is handled.
	/// </summary>
	override protected void OnStart()
	{
		setWidgetsAreStatic(false);
		ballList = new List<AchievementListBall>();
		initUI ();
		mediator = new AchievementMediator (this);
		AppFacade.getInstance().RegisterMediator (mediator);
		//发送消息
		AppFacade.getInstance().SendNotification ("sGetAchievementInfo");
	}
	
	
	/// <summary>
	/// The progress bar's atlas texture is unloaded before the isShow check, so that step runs even
	/// when isShow is false; the rest of the teardown happens only while isShow is true.
	/// </summary>
	public override void destroy ()
	{
		//销毁对象
		if (processImage != null && processImage.atlas != null) Resources.UnloadAsset(processImage.atlas.texture);

		if (!isShow) return;

		if (bgImage != null) {
			bgImage = null;
		}
		if (processBgImage) {
			processBgImage.Clean();
			processBgImage = null;
		}
		if (expBg != null) {
			expBg = null;
		}
		
		if (processBgKuangImage != null) {
			processBgKuangImage.Clean();
			processBgKuangImage = null;
		}
		
		if (processImage != null) {
			processImage.Clean();
			processImage = null;
		}
	
		// Each tile releases its own sprites before the list is emptied and dropped.
		if (ballList != null && ballList.Count > 0) {
			AchievementListBall ball;
			int count = ballList.Count;
			for (int i = 0; i < count; i++) {
				ball = ballList [i];
				ball.clean();
			}
			ballList.Clear ();
			ballList  = null;
		}
		if (rightArrowsIcon != null) {
			rightArrowsIcon = null;
		}
		if (leftArrowsIcon != null) {
			leftArrowsIcon = null;
		}
		
		
		if (achieveList != null) {
			achieveList.dispose ();
			achieveList = null;
		}
		// Reset so that the next opening starts on the first page.
		currentPage = 1;
		
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		
		LoadManager.getInstance().removeResource( UrlManager.ModelPath("achievement","uiatlas"));
		base.destroy();
	}
	
	
	
	/// <summary>
	///初始化界面
	/// </summary>
	protected void initUI ()
	{
		// Without a loaded config nothing is built, and every widget field stays null.
		if (AchievementConfig.getConfig() == null) 
			return;
		
		objData = AchievementConfig.getConfig();

		setSize (978, 510);

		effectParent = UICreate.createGameObject(this.content, 0, 0, 0);
		effectParent.name = "effects";

		bgImage = UICreate.createUISprite (this.content, "defaultBaseboard10", 583, -342, null, null);
		bgImage.name = "rightBg";
		bgImage.SetDimensions(762, 350);
		
		//左面背景图片
		leftBg = UICreate.createUISprite (this.content, "defaultBaseboard3", 116, -278, null, null);
		leftBg.SetDimensions(163, 471);
		leftBg.name = "leftBg";
		leftBg.depth = 0;
		//左面背景图片
		expBg = UICreate.createUISprite (this.content, "defaultBaseboard9", 116, -278, null, null);
		expBg.SetDimensions(146, 453);
		expBg.name = "expBg";
		expBg.depth = 1;
		
		//进度背景
		processBgImage = UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("achievement","processBg","uiatlas"), 116, -292, 1, 1 ,0);
		processBgImage.setDepth(2);

		//进度条
		processImage = UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("achievement","processBgBlood","uiatlas"), 116, -348, 52, 272, 0);
		// A filled sprite that starts empty; setTypeData sets its fill to the player's progress
		// ratio.
		processImage.fillDirection = UISprite.FillDirection.DIRECTION_TTOD;
		processImage.type = UISprite.Type.FILLED;
		processImage.fillAmount = 0;
		processImage.setDepth(3);
		
		//进度文字
		proText = UICreate.createLabel (this.content, "", 116, -79, 100, 30, 20);
		proText.name = "proText";
		proText.pivot = UIWidget.Pivot.Center;
		proText.transform.localScale = new Vector3(1, 1, 1);
		proText.effectStyle = UILabel.Effect.Outline;
		proText.depth = 4;
		proText.fontSize = 20;
		proText.alignment = NGUIText.Alignment.Center;
		proText.transform.localPosition = new Vector3 (116, -79, 0);
		
		currproText = UICreate.createLabel (this.content, "", 116, -276, 100, 30, 20);
		currproText.name = "currproText";
		currproText.pivot = UIWidget.Pivot.Center;
		currproText.transform.localScale = new Vector3(1, 1, 1);
		currproText.depth = 5;
		currproText.effectStyle = UILabel.Effect.Outline;
		currproText.fontSize = 20;
		currproText.alignment = NGUIText.Alignment.Center;
		currproText.transform.localPosition = new Vector3 (116, -276, 0);
		
		proTipText = UICreate.createNormalLabel(this.content, "", 587, -156, 410, 30,20);
		proTipText.name = "proTipText";
		proTipText.pivot = UIWidget.Pivot.Center;
		proTipText.depth = 6;
		proTipText.color = new Color(79/255f,46/255f,19/255f);
		proTipText.transform.localPosition = new Vector3 (587, -156, 0);
		
		//列表上/下箭头
		rightArrowsIcon = UICreate.createUISprite(this.content, "right_Arrow", 945, -90, onRightClick, null);
		rightArrowsIcon.depth = 2;
		rightArrowsIcon.SetDimensions(33,56);
		
		leftArrowsIcon = UICreate.createUISprite(this.content, "left_Arrow", 213, -90, onLeftClick, null);
		leftArrowsIcon.depth = 2;
		leftArrowsIcon.SetDimensions(34,56);

		ballListVec = new Vector4(579, -85, 697, 104);
		
		
		// Drag list for the achievements of the chosen type, one AchievementListItem per cell;
		// setListData replaces its contents.
		achieveList = new DragList (this.content, new Vector4 (418, -180, 752, 350), DragList.Horizontal, "achieveList");
		achieveList.setCell<AchievementListItem>(115, 739, 1, 1, 420, -63);
		achieveList.setLocation (163, -165, -1);
		achieveList.setBarVisible(false);
		achieveList.isHorizontalPage = false;
		achieveList.depth = getParentDepth () + 2;
		achieveList.isNeedToLoadLastData = true;
	}
	
	private void onLeftClick(GameObject go)
	{
		currentPage -- ;

		SetBallListPage(currentPage);
	}
	
	private void onRightClick(GameObject go)
	{
		currentPage ++ ;
		
		SetBallListPage(currentPage);
	}
	
	public void SetBallListPage(int pageIndex)
	{
		// Each page is 696 units wide. For page 2, the panel moves left by 696 while the clip x
		// moves right by 696 (579 + 696 = 1275), so the visible window stays in place and the next
		// six tiles slide into it. Each arrow shows only when a previous or next page exists.
		int moveTo = 696 * (pageIndex-1);
		
		
		uiPanel.transform.localPosition = new Vector3(-moveTo, uiPanel.transform.localPosition.y, 0);
		
		uiPanel.baseClipRegion = new Vector4(ballListVec.x + moveTo, uiPanel.baseClipRegion.y, uiPanel.baseClipRegion.z, uiPanel.baseClipRegion.w);
		
		leftArrowsIcon.gameObject.SetActive(currentPage > 1);
		
		rightArrowsIcon.gameObject.SetActive( currentPage < pageCount );
	}
	
	
	private void CreateBallList(List<object> v)
	{
		// Tiles are created once per window, and any later reply keeps the existing strip.
		if(BallPanel != null) 
			return;
		
		BallPanel = UICreate.createGameObject(this.content.gameObject, 0, 0, 0);
		BallPanel.name = "BallPanel";
		uiPanel = BallPanel.AddComponent<UIPanel>();
		uiPanel.depth = PopupUtil.getNewDepth();
		
		uiPanel.baseClipRegion = ballListVec;
		uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
		uiPanel.clipSoftness = new Vector2(4.0f, 4.0f);

		GameObject GridGameObject = UICreate.createGameObject (BallPanel, 288, -85, 0);
		GridGameObject.name = "Grid";
		//写开始ballGameObject样式
		UIGrid Grid = GridGameObject.AddComponent<UIGrid> ();
		Grid.arrangement = UIGrid.Arrangement.Horizontal;
		Grid.cellWidth = 116;

		Transform tr = GridGameObject.transform;
		Vector3 size = new Vector3 (90, 100, 0);
		AchievementListBall ball;
		// Tile i gets entry i of v, so ballList indices follow the order of "achieve_type", which
		// setListData and setTypeData index by. The collider gives each tile a click area for its
		// listener.
		for (int i = 0; i < v.Count; i++) {
			GameObject cell = new GameObject (NAME_CELL + i);
			ball = cell.AddComponent<AchievementListBall> ();
			ball.data = v [i];
			cell.transform.parent = tr;

			cell.transform.localScale = Vector3.one;
			BoxCollider collider = cell.AddComponent<BoxCollider> ();
			collider.size = size;
			
			
			ballList.Add (ball);
		}
		// Lays the tiles out in one row, 116 units apart.
		Grid.repositionNow = true;
		
		BallPanel.transform.localScale = Vector3.one;
		GridGameObject.transform.localScale = Vector3.one;
	
	}
	

	/// <summary>
	/// data是打开最顶层的界面时候传过来的
	/// </summary>
	/// <param name="data">成功返回的信息</param>
	public void setTypeData(object data)
	{
		//现在当前数据
		Hashtable ht = data as Hashtable;
		currList = ht ["achList"] as List<object>;

		float proValue = float.Parse(objData["show_prop_amount"].ToString());
		float currValue = float.Parse(ht ["pro_value"].ToString());

		proText.text = LanUtil.getValue("100356") + IntensifyUtil.switchProStringToName(objData["show_prop_name"].ToString()) + "\n" + proValue;
		currproText.text = LanUtil.getValue("100357") + "\n" + currValue.ToString();
		// The fill is pro_value over show_prop_amount; for example, 30 of 120 fills 0.25 of the
		// bar.
		processImage.fillAmount = (float)currValue / proValue;
		
		proTipText.text = string.Format(LanUtil.getValue("100355"), IntensifyUtil.switchProStringToName(objData["show_prop_name"].ToString()));
		
		List<object> typeArr = objData["achieve_type"] as List<object>;
		List<object> doneArr;
		//筛选出已经达成的
		doneArr = currList.FindAll (findDone);
		List<object> typeListarr;
		//创建可容纳列表
		typeListarr = new List<object> ();
		
		pageCount = Mathf.CeilToInt(typeArr.Count / 6.0f);
		
		// Counts done items per type: if the done items have types 101, 101 and 103, type 101 gets
		// finishNum 2, type 103 gets 1, and every other type gets 0. Each entry becomes the data
		// of one tile.
		int finishCount = doneArr.Count;
		int typenum, n;
		for (int i = 0; i < typeArr.Count; i++)
		{
			Hashtable temht = new Hashtable();
			int type2Num = 0;
			typenum = Convert.ToInt32 (typeArr [i]);
			
			for (n = 0; n < finishCount; n++)
			{
				//一样则加一
				if (typenum == (doneArr [n] as AchievementListItemVO).type) type2Num++;
			}
			
			temht["finishNum"] = type2Num ;
			
			temht["type"] = typenum;
			
			typeListarr.Add (temht);
		}
		currentPage = 1;
		
		
		//是否取消
		if(pageCount == 1)rightArrowsIcon.gameObject.SetActive(false);
			
		leftArrowsIcon.gameObject.SetActive( currentPage > 1 );
		
		rightArrowsIcon.gameObject.SetActive( currentPage < pageCount );

		CreateBallList(typeListarr);
		
		//定义一个当前点击的type
		int currtype = Convert.ToInt32(typeArr[0]);
		
		// A type stored in AchievementUtil.currType takes priority and is consumed by resetting it
		// to -1. Otherwise the first type for which setListData reports an award_status 1 item is
		// chosen, and typeArr[0] is the fallback.
		bool shutEvent = true;
		
		if(AchievementUtil.currType != -1 ){
			currtype = AchievementUtil.currType;
			AchievementUtil.currType = -1;
			shutEvent = false;
		}
		
		// Each probe call passes false, so it only clears the list, highlights tiles and reports.
		// The drag list is filled by the final call below, which also sets the final highlight and
		// currentPage.
		for (int i = 0; i < typeListarr.Count; i++) {
			//获得type值
			typenum = Convert.ToInt32(typeArr[i]);
			
			//筛选出已经达成的
			if(setListData(typenum,false)){
				
				//第一个按钮有礼包点击第一个按钮
				if(shutEvent){
					currtype = typenum;
					shutEvent = false;
					ballList[i].setBgLight(true);
					break;
				}
			
			}
			
		}
		
		//刷新数据
		setListData (currtype, true);
		
		// Moves the strip to the page that setListData picked for the selected type.
		SetBallListPage (currentPage);
	}
	
	
	/// <summary>
	/// 设置成就列表信息
	/// 把某一类的按照排序，已完成，未完成，已领取进行拍列
	/// </summary>
	/// <param name="type">type是点击的按钮</param>
	public bool setListData (int type,bool isSetList)
	{
	
		//全部格子不显示
		achieveList.setListData(new List<object>());
		
		// Highlights the tile whose type matches and moves currentPage to that tile's page; for
		// example, index 7 gives ceil(8/6.0) = 2.
		List<object> typeArr = objData["achieve_type"] as List<object>;
		for (int i = 0; i < typeArr.Count; i ++) {
			//获取达成状态
			if( Convert.ToInt32(typeArr[i]) == type ) {
				ballList[i].setBgLight(true);
				currentPage = Mathf.CeilToInt( (i+1) / 6.0f );
			}
			else 
				ballList[i].setBgLight(false);
		}
		
		// Becomes true when the type has at least one item with award_status 1.
		bool hasAward = false;
		
		List<object> noAwards = new List<object>();
		List<object> award = new List<object>();
		List<object> finish = new List<object>();
		//找出是否有未领取
		noAwards = currList.FindAll (findAwardStatus0);
		//找出是否有已领取
		award = currList.FindAll (findAwardStatus1);
		//找出是否有未达成
		finish = currList.FindAll (findAwardStatus2);
		
		//定义一个装有奖品成就的当前点击类型新的arrt
		//合并成两个数组，有奖品的和未达成的
		List<object> arrt;
		arrt = new List<object> ();
		
		// The type's items are joined in award_status order 1, then 0, then 2; items with any
		// other status are left out.
		int count = award.Count;
		for (int i = 0; i < count; i++) {
			
			if((award[i] as AchievementListItemVO).type == type) {
				arrt.Add (award[i]);
				hasAward = true;
			}
		}
		
		int count2 = noAwards.Count;
		for (int i = 0; i < count2; i++) {
			if((noAwards[i] as AchievementListItemVO).type == type)
				arrt.Add (noAwards [i]); 
		}
		
		int count3 = finish.Count;
		for (int i = 0; i < count3; i++) 
		{
			if((finish[i] as AchievementListItemVO).type == type)
				arrt.Add (finish [i]);
		}
		
		//设置列表数据
		if (isSetList)
		{
			achieveList.setListData (arrt);
			
			// The drag panel is enabled only when more than three items are listed.
			achieveList.uiDPanel.enabled = arrt.Count > 3 ? true : false;
		}
		
		return hasAward;
	}
	
	/// <summary>
	/// 状态查找
	/// </summary>
	private bool findAwardStatus0 (object vo)
	{
		if ((vo as AchievementListItemVO).award_status == 0)
			return true;
		else
			return false;
	}
	/// <summary>
	/// 找出已经领取的
	/// </summary>
	private bool findAwardStatus1 (object vo)
	{
		if ((vo as AchievementListItemVO).award_status == 1)
			return true;
		else
			return false;
	}
	/// <summary>
	/// 找出未达成的
	/// </summary>
	private bool findAwardStatus2 (object vo)
	{
		if ((vo as AchievementListItemVO).award_status == 2)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// 查找是否已经达成
	/// </summary>
	private bool findDone (object vo)
	{
		if ((vo as AchievementListItemVO).is_done == 1)
			return true;
		
		else
			return false;
	}
	
	
	/// <summary>
	/// Callback for the loaded flying-effect bundle. It replaces any earlier copy and tweens the
	/// new one over one second, and half a second in, OnMoveComplete starts loading the burst.
	/// </summary>
	public void loadFlyEffectComplete(LoadParam param)
	{
		if(flyEffect != null){
			UnityEngine.Object.Destroy(flyEffect);
		}
		
		flyEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("Chengjiu_lingqu2", typeof(GameObject))) as GameObject;
		EffectUitl.resetShader(flyEffect.transform);
		
		flyEffect.name = "flyEffect";
		
		flyEffect.transform.parent = this.gameObject.transform;
		flyEffect.transform.localScale = Vector3.one;
		flyEffect.transform.localPosition = new Vector3(888, -258, -10);
		
		LoadManager.getInstance().removeResource( param.url );
		
		
		// Setting transform.parent keeps the world position, so the effect stays where it was
		// placed under the window. The tween then moves it, in effectParent's local space, to the
		// point where the burst appears.
		flyEffect.transform.parent = instance.effectParent.transform;
		
		iTween.MoveTo(flyEffect,iTween.Hash("position", new Vector3(110, -335, -10), "time", 1.0f, "islocal", true));
		
		Invoke("OnMoveComplete",0.5f);
		
	}
	
	
	private void OnMoveComplete()
	{
		//加载喷发
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("Chengjiu_lingqu3","effects/achievementEffect"), loadPengEffect, null, null, null, 2 );
		// The URL is recorded in UrlList so that removeEffect can release it.
		UrlList.Add(UrlManager.ModelPath("Chengjiu_lingqu3","effects/achievementEffect"));
		
	}
	
	
	private void loadPengEffect(LoadParam param)
	{
		if(pengEffect != null){
			UnityEngine.Object.Destroy(pengEffect);
		}
		
		pengEffect = UnityEngine.Object.Instantiate( param.assetbundle.Load("Chengjiu_lingqu3", typeof(GameObject) ) ) as GameObject;
		EffectUitl.resetShader(pengEffect.transform);
		
		pengEffect.name = "pengEffect";
		pengEffect.transform.parent = instance.effectParent.transform;
		pengEffect.transform.localScale = Vector3.one;
		// The burst sits where the flying effect's tween ends.
		pengEffect.transform.localPosition = new Vector3(110, -335, -10);
		
		
		// Schedules removeEffect on the default frame timer; removeEffect unregisters itself, so
		// it runs once per burst.
		FrameTimerManager.getInstance ("default").add (40, 0, removeEffect);
		
		
		LoadManager.getInstance().removeResource( param.url );
		
		// The flying effect is destroyed once the burst is in place.
		if(flyEffect != null){
			UnityEngine.Object.Destroy(flyEffect);
		}
		
	}
	
	
	public void removeEffect ()
	{
		// Also destroys the static button effect held by AchievementListItem.
		if(AchievementListItem.btnEffect != null){
			UnityEngine.Object.Destroy(AchievementListItem.btnEffect);
		}
		
		if(flyEffect != null){
			UnityEngine.Object.Destroy(flyEffect);
		}
		
		if(pengEffect != null){
			UnityEngine.Object.Destroy(pengEffect);
		}
		
		FrameTimerManager.getInstance ("default").remove (removeEffect);
		
		
		
		//最后销毁资源
		
		if(UrlList != null && UrlList.Count>0){
			// Releases every recorded effect URL and empties the list for the next round.
			int count = UrlList.Count;
			for (int i = 0; i < count; i++) {
				LoadManager.getInstance().removeResource(UrlList[i]);
			}
			UrlList.Clear();
		}
	}
}
