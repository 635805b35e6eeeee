/*
 * Builds a settings panel for sound, display and player-visibility options, and writes each change
 * into the shared VoData held by SettingData.getInstance(). OnStart calls CreateChildren, which
 * builds the backgrounds, the audio checkboxes, two volume sliders and a scroll container. That
 * container's onComplete callback, onContainerComplete, then adds the shielding and player-count
 * checkboxes. setData reads every one of those checkboxes, so it needs onContainerComplete to have
 * run first. Each click handler updates VoData, applies it through SettingControl or SettingUtil,
 * and sends "sEditSetting" with it; the four player-count boxes act as one exclusive group.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using System.Collections.Generic;
using com.game.vo;
using com.game;
using AssemblyCSharp;




/// <summary>
/// Panel subclass whose whole control tree is built in code, not loaded from a prefab. Each
/// checkbox is identified by the GameObject name set right after it is created, and the click
/// handlers switch on those names.
/// </summary>
public class PerformancePanel : BasePanel
{
	private UIPanel PerPanel;
	/// <summary>
	/// The two audio checkboxes and both sliders are static, so every instance of this panel shares
	/// them. dispose destroys and clears the sliders but leaves these two checkboxes set.
	/// </summary>
	private static CheckBox isMusic; //开启音乐
	private static CheckBox isSound_Effect; //开启音效
	private CheckBox isShowAttack; //显示玻璃特效
	private static VolumeSlider volumeS; //音量滑动调
	private static VolumeSlider sound_EffectSlider; //音效滑动条

	private object data;
	/// <summary>
	/// Holds only the four player-count checkboxes added in onContainerComplete. EffectGruopClick
	/// clears all of them before selecting the clicked one, and dispose destroys each.
	/// </summary>
	private List<CheckBox> CheckList;//组选择列表

	private UILabel soundShake; //声音标签
	private UISprite topBg; //顶部背景

	private UILabel gameEffect; //游戏表现标签
	private UISprite middleBg; //中间背景
	private UILabel activitySetting; //活动设置标签
	private UISprite bottomBg; //底部背景

	private CheckBox openNotice; //开启消息提示

	private UISprite Bg;

	/** 智能调整游戏级别或流程 */
	private CheckBox isAutoAdjust;
	/** 战斗表现流畅*/
	private CheckBox isFluency;

	private ScrollContainer shieldContainer;	//滚动容器对象
	private CheckBox isShieldWing;//屏蔽其他人的坐骑
	private CheckBox isShieldEffect;//屏蔽其他人的技能特效
	private CheckBox isShieldPet;//屏蔽其他人的宠物的显示
	private CheckBox isShieldTalisman;//屏蔽其他人的符印显示
	private CheckBox isShieldIntensifyRing;//屏蔽其他人的顶戒显示
	private CheckBox isShieldSelfEffect;//屏蔽自己的技能光效特效
	private CheckBox isShieldMap;//屏蔽地图模型特效
	private CheckBox isShieldRoleTitle;//屏蔽人物称谓显示
	private CheckBox isShieldMonsterName;//屏蔽玩家名称
	private CheckBox isShieldToolName;//屏蔽物品名称
	private CheckBox isShieldMasterpiece;//屏蔽大师之作名称
	private CheckBox isShieldPiFeng;//屏蔽霹雳
	private CheckBox isShieldSpoor;//屏蔽踪迹
	private CheckBox isShieldSoulWeapon; //屏蔽武魂

	private CheckBox isShieldAllPlayer;		//只显示用户	
	private CheckBox isShowFivePlayer;		//只显示5人
	private CheckBox isShowTenPlayer;		//只显示10人
	private CheckBox isShowTwentyPlayer;	//只显示20人
	/// <summary>
	/// Calls the base dispose first, then drops references. The sliders go through their own
	/// destroy method, while the group checkboxes are passed to UnityEngine.Object.Destroy.
	/// </summary>
	public override void dispose()
	{
		base.dispose ();
		if (PerPanel != null)
			PerPanel = null;
		if (soundShake != null) {
			soundShake = null;
		}
		
		if (gameEffect != null) {
			gameEffect = null;
		}
		
		if (activitySetting != null) {
			activitySetting = null;
		}
		
		if (volumeS != null) {
			volumeS.destroy ();
			volumeS = null;
		}
		
		if (sound_EffectSlider != null) {
			sound_EffectSlider.destroy ();
			sound_EffectSlider = null;
		}

		// The null check covers a panel that is disposed before CreateChildren has run, since the
		// list is only created there.
		if (CheckList != null)
		{

			CheckBox item;
			int len = CheckList.Count;
			for (int i = 0; i < len; i++)
			{
				item = CheckList[i];
				UnityEngine.Object.Destroy(item);
			}
			// Clearing after the loop keeps the list from holding references to components that
			// Destroy has already marked for removal.
			CheckList.Clear();
		}
		Bg = null;
		topBg = null;
		middleBg = null;
		bottomBg = null;
	}

	protected override void OnStart ()
	{
		// Raises the panel 15 local units before any children are built.
		this.transform.localPosition = new Vector3 (0, 15, 0);
		CreateChildren ();
	}

	private void CreateChildren()
	{
		// Created here, before the scroll container's callback can add the player-count boxes to
		// it.
		CheckList = new List<CheckBox>();

		//主窗体的根
		PerPanel = this.gameObject.AddComponent<UIPanel> ();
		// The added UIPanel takes this panel's depth, so the widgets below sort with it.
		PerPanel.depth = this.depth;

		//所有格子的父类
		GameObject world = new GameObject ("Items");
		// All backgrounds, labels and controls hang under one "Items" object, so their coordinates
		// are local to it.
		world.transform.parent = this.PerPanel.transform;		
		world.transform.localPosition = new Vector3 (0, 0, -0.2f);
		world.transform.localScale = Vector3.one;

		Bg = UICreate.createUISprite(world.gameObject, "defaultBaseboard10", 570, -296);
		Bg.SetDimensions(803, 487);
		Bg.depth = 0;
		Bg.name = "PerformanceBg";

		soundShake = UICreate.createYellowLabel(world,"声音", 180, -78, 101, 28, 24);
		soundShake.depth = 1;

		topBg = UICreate.createUISprite (world, "defaultBaseboard6", 570, -144);
		topBg.depth = 1;
		topBg.SetDimensions (782, 97);
		topBg.name = "TopBg";

		isMusic = UICreate.createCheckBox (world, LanUtil.getValue (107102), 208, -125);
		isMusic.name = "openMusic";
		isMusic.onClick = OnClickManager;
		// The slider starts at the stored Volume, not at the value setData receives, so later
		// changes must keep SettingData current.
		volumeS = UICreate.CreateVolume (world, LanUtil.getValue (107103), "Volume", 730, -130, 0);
		volumeS.depth = 5;
		volumeS.value = SettingData.getInstance().VoData.Volume;

		// A 160 by 45 collider centred at (20, 6) makes the slider take clicks, and the listener
		// sends them to OnVolumeClick. That handler tells the two sliders apart by the names
		// "Volume" and "Sound_EffectSlider" given here.
		BoxCollider box = volumeS.gameObject.AddComponent<BoxCollider>();//设置碰撞区域
		box.center = new Vector3(20, 6);
		box.size = new Vector3(160, 45);
		volumeS.gameObject.AddComponent<UIEventListener>().onClick = OnVolumeClick;

		isSound_Effect = UICreate.createCheckBox (world, LanUtil.getValue (107104), 208, -168);
		isSound_Effect.name = "openSound_Effect";
		isSound_Effect.onClick = OnClickManager;
		sound_EffectSlider = UICreate.CreateVolume (world, LanUtil.getValue (107105), "Sound_EffectSlider", 730, -172, 0);
		sound_EffectSlider.depth = 5;
		sound_EffectSlider.value = SettingData.getInstance().VoData.Effect_Volume;

		// Same collider and click routing as the music slider, so OnVolumeClick serves both
		// sliders.
		box = sound_EffectSlider.gameObject.AddComponent<BoxCollider>();//设置碰撞区域
		box.center = new Vector3(20, 6);
		box.size = new Vector3(160, 45);
		sound_EffectSlider.gameObject.AddComponent<UIEventListener>().onClick = OnVolumeClick;
		
		gameEffect = UICreate.createYellowLabel (world, "游戏表现", 180, -211, 102, 28, 24);
		gameEffect.depth = 1;

		middleBg = UICreate.createUISprite (world, "defaultBaseboard6", 570, -255);
		middleBg.SetDimensions (782, 52);
		middleBg.name = "MiddleBg";
		middleBg.depth = 1;

		//游戏表现
		GameObject effectGropu = new GameObject ("EffectGroup");
		effectGropu.transform.parent = world.transform;
		effectGropu.transform.localPosition = new Vector3 (373, -335, -0.1f);
		effectGropu.transform.localScale = Vector3.one;	

		// isAutoAdjust and isFluency share the row at y -255, the centre of middleBg.
		isAutoAdjust = UICreate.createCheckBox(world, LanUtil.getValue(107109), 208, -255);
		isAutoAdjust.name= "isAutoAdjust";
		isAutoAdjust.onClick = OnClickManager;
		isFluency = UICreate.createCheckBox(world, LanUtil.getValue(107127), 770, -255);
		isFluency.name= "isFluency";
		isFluency.onClick = OnClickManager;

		activitySetting = UICreate.createYellowLabel (world, "活动设置", 180, -299, 102, 27, 24);
		activitySetting.depth = 1;

		bottomBg = UICreate.createUISprite (world, "defaultBaseboard6", 570, -423);
		bottomBg.name = "BottomBg";
		bottomBg.depth = 1;
		bottomBg.SetDimensions (782, 225);



		//屏蔽他人显示初始化
		shieldContainer = UICreate.createScrollContainer(world);
		shieldContainer.setSize(782, 223);
		shieldContainer.setLocation(0, 12, 0);
		shieldContainer.dragable = true;
		shieldContainer.depth = 110;
		shieldContainer.onComplete = onContainerComplete;

		// Sent last, after the static controls exist. The shielding checkboxes that setData also
		// writes appear only when onContainerComplete runs.
		AppFacade.getInstance().SendNotification("sSettingInfo");
	}

	/// <summary>
	/// Lays out the remaining checkboxes in three columns at x 201, 484 and 769, with rows stepping
	/// down from y -340. The four player-count boxes use EffectGruopClick and join CheckList; every
	/// other box uses OnClickManager.
	/// </summary>
	private void onContainerComplete(GameObject obj)
	{
		// NGUI clip ranges are centre x, centre y, width and height, so content is clipped to a
		// 782 by 223 window centred at (570, -435).
		shieldContainer.content.clipRange  = new Vector4(570f, -435f, 782, 223);//排除
		isShieldWing = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107116), 201, -340);		
		isShieldWing.name = "isShieldWing";
		isShieldWing.onClick = OnClickManager;
		isShieldEffect = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107117), 201, -379);
		isShieldEffect.name = "isShieldEffect";
		isShieldEffect.onClick = OnClickManager;

		isShieldPet = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107119), 201, -418);
		isShieldPet.name = "isShieldPet";
		isShieldPet.onClick = OnClickManager;
		isShieldRoleTitle = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107118), 201, -458);
		isShieldRoleTitle.name = "isShieldRoleTitle";
		isShieldRoleTitle.onClick = OnClickManager;

		isShieldTalisman = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107130), 201, -497);
		isShieldTalisman.name = "isShieldTalisman";
		isShieldTalisman.onClick = OnClickManager;

		isShieldIntensifyRing = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue("107131"), 201, -530);
		isShieldIntensifyRing.name = "isShieldIntensifyRing";
		isShieldIntensifyRing.onClick = OnClickManager;

		isShieldAllPlayer = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107122), 484, -340);
		isShieldAllPlayer.name = "isShieldAllPlayer";
		isShieldAllPlayer.onClick = EffectGruopClick;
		CheckList.Add(isShieldAllPlayer);
		isShowFivePlayer = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107124), 484, -379);
		isShowFivePlayer.name = "isShowFivePlayer";
		isShowFivePlayer.onClick = EffectGruopClick;
		CheckList.Add(isShowFivePlayer);
		
		isShowTenPlayer = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107125), 484, -418);
		isShowTenPlayer.name = "isShowTenPlayer";
		isShowTenPlayer.onClick = EffectGruopClick;
		CheckList.Add(isShowTenPlayer);

		isShowTwentyPlayer = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107126), 484, -458);
		isShowTwentyPlayer.name = "isShowTwentyPlayer";
		isShowTwentyPlayer.onClick = EffectGruopClick;
		CheckList.Add(isShowTwentyPlayer);

		isShowAttack = UICreate.createCheckBox (shieldContainer.content.gameObject, LanUtil.getValue(107111), 484, -497);
		isShowAttack.name = "isShowAttack";
		isShowAttack.onClick = OnClickManager;
		isShieldToolName = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107121), 769, -340);		
		isShieldToolName.name = "isShieldToolName";
		isShieldToolName.onClick = OnClickManager;
		isShieldMonsterName = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107120), 769, -379);		
		isShieldMonsterName.name = "isShieldMonsterName";
		isShieldMonsterName.onClick = OnClickManager;
		isShieldSelfEffect = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107128), 769, -418);
		isShieldSelfEffect.name = "isShieldSelfEffect";
		isShieldSelfEffect.onClick = OnClickManager;

		isShieldMap = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107129), 769, -458);
		isShieldMap.name = "isShieldMap";
		isShieldMap.onClick = OnClickManager;
		isShieldMasterpiece = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue("107132"), 484, -530);		
		isShieldMasterpiece.name = "isShieldMasterpiece";
		isShieldMasterpiece.onClick = OnClickManager;
		// Visibility follows feature flags: masterpiece and soul weapon both use
		// isOpenMasterpiece, and PiFeng uses isOpenPiFeng. Hidden boxes are still written by
		// setData and by the isFluency branch.
		isShieldMasterpiece.gameObject.SetActive(MainWinUtil.isOpenMasterpiece);//大师之作开启屏蔽关闭功能
		isShieldSpoor = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107133), 769, -530);		
		isShieldSpoor.name = "isShieldSpoor";
		isShieldSpoor.onClick = OnClickManager;

		isShieldSoulWeapon = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107134), 201, -563);
		isShieldSoulWeapon.name = "isShieldSoulWeapon";
		isShieldSoulWeapon.onClick = OnClickManager;
		isShieldSoulWeapon.gameObject.SetActive(MainWinUtil.isOpenMasterpiece);//武魂开启屏蔽关闭功能

		isShieldPiFeng = UICreate.createCheckBox(shieldContainer.content.gameObject, LanUtil.getValue(107135), 484, -563);
		isShieldPiFeng.name = "isShieldPiFeng";
		isShieldPiFeng.onClick = OnClickManager;
		isShieldPiFeng.gameObject.SetActive(MainWinUtil.isOpenPiFeng);//霹雳开启屏蔽关闭功能


		// The content collider is off while the boxes are added and comes back through
		// setBoxCollider after 0.5 seconds. Invoke finds that method by its string name, so
		// renaming it breaks the call without a compile error.
		shieldContainer.content.GetComponent<BoxCollider>().enabled = false;
		Invoke("setBoxCollider", 0.5f);
	}

	//颜色控制
	public void setColor(CheckBox go)
	{
		if(go.Selected)
			go.setLabelColor(Color.white);
		else
			go.setLabelColor(new Color(104/255.0f, 64/255.0f, (float)37/255));
	}

	private void setBoxCollider()
	{
		shieldContainer.content.GetComponent<BoxCollider>().enabled = true;
	}
	//选择按钮回调
	private void OnClickManager(GameObject go)
	{
		setColor(go.GetComponent<CheckBox>());
		switch(go.name)
		{
		case "openMusic":
			// Unchecking music passes true to setAllMute, so the check state is the inverse of the
			// mute flag.
			AudioUtil.setAllMute(!go.GetComponent<CheckBox>().Selected);
			SettingData.getInstance().VoData.IsMusic = isMusic.Selected;
			// Turning music on while the stored volume is 0 resets it to 0.6 in both VoData and
			// the slider, so enabling music never leaves it silent. For example, volume 0 plus a
			// check gives 0.6.
			if(SettingData.getInstance().VoData.Volume == 0 && isMusic.Selected == true)
			{
				SettingData.getInstance().VoData.Volume = (float)0.6;
				volumeS.value = (float)0.6;
				volumeS.SetValue(false);
			}
			volumeS.SetIconEnable(isMusic.Selected);
			break;
		case "openSound_Effect":
			SettingData.getInstance().VoData.IsSound_Effect = isSound_Effect.Selected;
			// Same rule as music: enabling effects at volume 0 raises Effect_Volume and its slider
			// to 0.6.
			if(SettingData.getInstance().VoData.Effect_Volume == 0 && isSound_Effect.Selected == true)
			{
				SettingData.getInstance().VoData.Effect_Volume = (float)0.6;
				sound_EffectSlider.value = (float)0.6;
				sound_EffectSlider.SetValue(false);
			}
			sound_EffectSlider.SetIconEnable(isSound_Effect.Selected);
			break;
		case "isAutoAdjust":
			SettingData.getInstance().VoData.IsAutoAdjustExpress = isAutoAdjust.Selected;
			setAllC();
			break;
		// Only the checked state forces anything. It selects most shield boxes and the all-player
		// box at level 1, but leaves map, monster name, tool name and isShowAttack alone.
		// Unchecking stores only the flag.
		case "isFluency"://战斗表现流畅（优先流畅）
			SettingData.getInstance().VoData.isFluency = isFluency.Selected;
			if(SettingData.getInstance().VoData.isFluency)
			{
				isShieldWing.Selected = true;
				SettingData.getInstance().VoData.isShieldWing = true;

				isShieldEffect.Selected = true;
				SettingData.getInstance().VoData.isShieldEffect = true;

				isShieldPet.Selected = true;
				SettingData.getInstance().VoData.isShieldPet = true;

				isShieldRoleTitle.Selected = true;//屏蔽他人称谓
				SettingData.getInstance().VoData.isShieldRoleTitle = true;

				isShieldAllPlayer.Selected = true;
				isShowFivePlayer.Selected = false;
				isShowTenPlayer.Selected = false;
				isShowTwentyPlayer.Selected = false;

				SettingData.getInstance().VoData.isShieldAllPlayer = true;//屏蔽所有玩家，显示怪物
				SettingData.getInstance().VoData.isShowFivePlayer = false;
				SettingData.getInstance().VoData.isShowTenPlayer = false;
				SettingData.getInstance().VoData.isShowTwentyPlayer = false;
				// Level 1 is the same level EffectGruopClick sets for isShieldAllPlayer, keeping
				// the group and the level in step.
				SettingControl.getInstance().perpormance_level = 1;


				isShieldSelfEffect.Selected = true;//屏蔽自己光效
				SettingData.getInstance().VoData.isShieldSelfEffect = true;

				isShieldTalisman.Selected = true;//屏蔽符印
				SettingData.getInstance().VoData.isShieldTalisman = true;

				isShieldIntensifyRing.Selected = true;//屏蔽顶戒
				SettingData.getInstance().VoData.isShieldIntensifyRing = true;

				isShieldMasterpiece.Selected = true;//屏蔽大师之作
				SettingData.getInstance().VoData.isShieldMasterpiece = true;

				isShieldPiFeng.Selected = true;//屏蔽霹雳
				SettingData.getInstance().VoData.isShieldPiFeng = true;

				isShieldSpoor.Selected = true;//屏蔽踪迹
				SettingData.getInstance().VoData.isShieldSpoor = true;

				isShieldSoulWeapon.Selected = true;//屏蔽武魂
				SettingData.getInstance().VoData.isShieldSoulWeapon = true;
			}

			// The branch above changed Selected values without recoloring, so every label is
			// repainted here.
			setAllC();

			break;
		case "isShieldWing":
			SettingData.getInstance().VoData.isShieldWing = isShieldWing.Selected;
			// Changing any of these shield options in either direction clears isFluency through
			// changeFluency. Monster name, tool name, map, masterpiece, PiFeng, spoor and soul
			// weapon do not.
			changeFluency();
			break;
		case "isShieldEffect":
			SettingData.getInstance().VoData.isShieldEffect = isShieldEffect.Selected;
			changeFluency();
			break;
		case "isShieldPet":
			SettingData.getInstance().VoData.isShieldPet = isShieldPet.Selected;
			changeFluency();
			break;
		case "isShieldRoleTitle":
			SettingData.getInstance().VoData.isShieldRoleTitle = isShieldRoleTitle.Selected;
			changeFluency();
			break;
		case "isShieldMonsterName":
			SettingData.getInstance().VoData.isShieldMonsterName = isShieldMonsterName.Selected;
			break;
		case "isShieldToolName":
			SettingData.getInstance().VoData.isShieldToolName = isShieldToolName.Selected;
			break;
		case "isShieldTalisman":
			SettingData.getInstance().VoData.isShieldTalisman = isShieldTalisman.Selected;
			changeFluency();
			break;
		case "isShieldIntensifyRing":
			SettingData.getInstance().VoData.isShieldIntensifyRing = isShieldIntensifyRing.Selected;
			changeFluency();
			break;
		case "isShieldMap":
			SettingData.getInstance().VoData.isShieldMap = isShieldMap.Selected;
			// Map shielding is applied to the current map at once through fluencyMap, beyond the
			// common updates at the end.
			GlobalVar.map.fluencyMap();
			break;
		case "isShieldSelfEffect":
			SettingData.getInstance().VoData.isShieldSelfEffect = isShieldSelfEffect.Selected;
			changeFluency();
			break;
		case "isShowAttack":
			SettingData.getInstance().VoData.ShowAttack = isShowAttack.Selected;
			// ShowAttack is also mirrored into SettingControl.activities_perpormance.
			SettingControl.getInstance().activities_perpormance = isShowAttack.Selected;
			break;
		case "isShieldMasterpiece":
			SettingData.getInstance().VoData.isShieldMasterpiece = isShieldMasterpiece.Selected;
			break;
		case "isShieldPiFeng":
			SettingData.getInstance().VoData.isShieldPiFeng = isShieldPiFeng.Selected;
			break;
		case "isShieldSpoor":
			SettingData.getInstance().VoData.isShieldSpoor = isShieldSpoor.Selected;
			break;
		case "isShieldSoulWeapon":
			SettingData.getInstance().VoData.isShieldSoulWeapon = isShieldSoulWeapon.Selected;
			break;
		default :
			break;
		}
		SettingControl.getInstance().setUserVisible();
		SettingUtil.rSetting();
		AppFacade.getInstance ().SendNotification("sEditSetting", SettingData.getInstance ().VoData);
	}

	//修改战斗表现流畅
	private void changeFluency()
	{
		if(isFluency.Selected)
		{
			isFluency.Selected = false;
			SettingData.getInstance().VoData.isFluency = false;
		}
	}

	//初始化数据调用
	public override void setData (object obj)
	{
		data = obj;
		SettingVO temp = data as SettingVO;
		// Each slider icon follows its checkbox straight away, the same pairing OnClickManager
		// keeps.
		isMusic.Selected = temp.IsMusic;	//开启音乐
		volumeS.SetIconEnable(isMusic.Selected);	
		isSound_Effect.Selected = temp.IsSound_Effect; //开启音效
		sound_EffectSlider.SetIconEnable(isSound_Effect.Selected);
		isAutoAdjust.Selected = temp.IsAutoAdjustExpress;		//智能调整
		isFluency.Selected = temp.isFluency;		//战斗优先流畅

		isShieldWing.Selected = temp.isShieldWing;
		isShieldEffect.Selected = temp.isShieldEffect;
		isShieldPet.Selected = temp.isShieldPet;
		
		isShieldRoleTitle.Selected = temp.isShieldRoleTitle;
		isShieldMonsterName.Selected = temp.isShieldMonsterName;
		isShieldToolName.Selected = temp.isShieldToolName;

		isShieldAllPlayer.Selected = temp.isShieldAllPlayer;
		isShowFivePlayer.Selected = temp.isShowFivePlayer;
		isShowTenPlayer.Selected = temp.isShowTenPlayer;
		isShowTwentyPlayer.Selected = temp.isShowTwentyPlayer;


		isShowAttack.Selected = temp.ShowAttack;
		isShieldMap.Selected = temp.isShieldMap;
		isShieldSelfEffect.Selected = temp.isShieldSelfEffect;
		isShieldTalisman.Selected = temp.isShieldTalisman;
		isShieldIntensifyRing.Selected = temp.isShieldIntensifyRing;
		isShieldMasterpiece.Selected = temp.isShieldMasterpiece;
		isShieldPiFeng.Selected = temp.isShieldPiFeng;
		isShieldSpoor.Selected = temp.isShieldSpoor;
		isShieldSoulWeapon.Selected = temp.isShieldSoulWeapon;

		// Assigning Selected does not recolor, so one setAllC pass repaints everything after
		// loading.
		setAllC();
	}

	/**
	 *颜色控制 
	 */
	public void setAllC()
	{
		setColor(isMusic);
		setColor(isSound_Effect);

		setColor(isAutoAdjust);
		setColor(isFluency);

		setColor(isShieldWing);
		setColor(isShieldEffect);
		setColor(isShieldPet);
		setColor(isShieldRoleTitle);
		setColor(isShieldTalisman);

		setColor(isShowTenPlayer);
		setColor(isShowTwentyPlayer);
		setColor(isShieldAllPlayer);
		setColor(isShowFivePlayer);

		setColor(isShowAttack);
		setColor(isShieldMap);
		setColor(isShieldToolName);
		setColor(isShieldMonsterName);
		setColor(isShieldSelfEffect);
		setColor(isShieldIntensifyRing);
		setColor(isShieldMasterpiece);
		setColor(isShieldPiFeng);
		setColor(isShieldSpoor);
		setColor(isShieldSoulWeapon);
	}

	//组选择点击回调
	private void EffectGruopClick (GameObject go)
	{
		CheckBox item;
		int len = CheckList.Count;
		for (int i = 0; i < len; i++)
		{
			item = CheckList[i];
			item.Selected =false;
		}
		CheckBox checkbox = go.GetComponent<CheckBox>();
		checkbox.Selected = true;
		switch (go.name) {
		case "isShieldAllPlayer":
			SettingControl.getInstance().perpormance_level = 1;
			break;
		// Any limited count clears isFluency, while choosing all-player leaves it unchanged. For
		// example, picking isShowTenPlayer sets level 3, turns off isFluency and stores only
		// isShowTenPlayer as true.
		case "isShowFivePlayer":
			SettingControl.getInstance().perpormance_level = 2;

			isFluency.Selected = false;//优先流畅
			SettingData.getInstance().VoData.isFluency = false;
			break;
		case "isShowTenPlayer":
			SettingControl.getInstance().perpormance_level = 3;

			isFluency.Selected = false;//优先流畅
			SettingData.getInstance().VoData.isFluency = false;
			break;
		case "isShowTwentyPlayer":
			SettingControl.getInstance().perpormance_level = 4;

			isFluency.Selected = false;//优先流畅
			SettingData.getInstance().VoData.isFluency = false;
			break;
		default:
			break;
		}

		setColor(isShowTenPlayer);
		setColor(isShowFivePlayer);
		setColor(isShowTwentyPlayer);
		setColor(isShieldAllPlayer);

		// All four flags are copied from the boxes after selection, so exactly one is true in
		// VoData. Unlike OnClickManager, this handler skips SettingUtil.rSetting.
		SettingData.getInstance().VoData.isShieldAllPlayer = isShieldAllPlayer.Selected;//用户角色将全屏幕显示。
		SettingData.getInstance().VoData.isShowFivePlayer = isShowFivePlayer.Selected;//只显示5个玩家角色，5个宠物、5个镖车和排名前两位的玩家采集宝物、武将、藏宝图等。
		SettingData.getInstance().VoData.isShowTenPlayer = isShowTenPlayer.Selected;//显示的玩家角色数量上限为10个，其它玩家将不再显示。
		SettingData.getInstance().VoData.isShowTwentyPlayer = isShowTwentyPlayer.Selected;//显示的玩家角色数量上限为20个，其它玩家将不再显示。
		SettingControl.getInstance().setUserVisible();
		AppFacade.getInstance ().SendNotification("sEditSetting", SettingData.getInstance().VoData);
	}
	
	/**  音量按钮回调 */
	private void OnVolumeClick (GameObject go)
	{
		go.transform.GetComponent<VolumeSlider>().SetValue(true);
		SettingData.getInstance().VoData.Volume = volumeS.value;
		SettingData.getInstance().VoData.Effect_Volume = sound_EffectSlider.value;
		switch (go.transform.name) {
		case "Volume":
			// The clicked slider's checkbox follows its value: at 0 it is unchecked, and above 0
			// it is checked. For example, dropping the music slider to 0 stores IsMusic false.
			isMusic.Selected = SettingData.getInstance().VoData.Volume > 0;
			break;
		case "Sound_EffectSlider":
			isSound_Effect.Selected = SettingData.getInstance().VoData.Effect_Volume > 0;
			break;
		default:
			break;
		}
		// Both flags are written back even when only one could have changed, keeping VoData in
		// line with the checkboxes.
		SettingData.getInstance().VoData.IsMusic = isMusic.Selected;
		SettingData.getInstance().VoData.IsSound_Effect = isSound_Effect.Selected;

		SettingUtil.rSetting();

		AppFacade.getInstance ().SendNotification("sEditSetting", SettingData.getInstance().VoData);
	}
}
