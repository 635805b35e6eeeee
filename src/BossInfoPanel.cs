/*
 * Builds a side panel that, on floors 3 and 4, shows a scrolling list of special bosses and a
 * strip of four tab buttons. The tabs switch between that list and the task, nearby and team
 * panels, which the panel borrows by reparenting them into its own content object. InitUI picks
 * the floor, moves the panels and fills the list. The strip's completion callback then runs
 * InitBtn, which creates the tabs and selects the boss tab. updateBossInfo rebuilds the list from
 * InfoVO.SpecialList when a boss kind gets a new id, and a shared frame timer updates each row's
 * time label.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class BossInfoPanel : MonoBehaviour
{
	/// <summary>
	/// Read by InitBtn to decide whether the tips icon starts visible on the task tab; ShowTips
	/// changes the icon afterwards.
	/// </summary>
	public static bool isTip = false;

	private bool isInit = false;

	/// <summary>
	/// Set in Start only after InitUI has run, and cleared by Clean and OnDestroy.
	/// </summary>
	public static BossInfoPanel instance;

	private NpcHeadPanel headPanel;

	private UISprite bossBg;

	private UISprite openCloseBtn;

	/// <summary>
	/// Starts true so that the first updateBossInfo call rebuilds the list, since Judge is skipped
	/// while cacheList is empty.
	/// </summary>
	private bool isRefresh = true;

	private TaskTabButton bossBtn;

	private TaskTabButton teamBtn;

	private TaskTabButton taskBtn;

	private TaskTabButton peopleBtn;

	private UISprite exitSprite;

	private UISprite tipsSprite;

	/// <summary>
	/// Special-boss list seen by the last updateBossInfo call; Judge compares the next list against
	/// it.
	/// </summary>
	private List<ProtoBossVO> cacheList = new List<ProtoBossVO>();

	public TaskPanel taskPanel;

	public GameObject teamPanel;

	public NearUserPanel peoplePanel;

	/// <summary>
	/// Saved parent and local position of each borrowed panel, written when GetTeam, GetTask or
	/// GetPeople is called with true and restored when called with false.
	/// </summary>
	private Transform teamTransfer;

	private Vector3 teamPosttion;

	private Transform taskTransform;

	private Vector3 taskPosition;

	private Transform peopleTransform;

	private Vector3 peoplePosition;

	/// <summary>
	/// Parent of everything that slides: the boss background, tab strip, list and borrowed panels.
	/// Its x is -473 when open and -746 when folded.
	/// </summary>
	private GameObject content;

	private ScrollContainer btnContainer;

	private List<ProtoBossVO> updateList;

	private DragList dragList;

	private List<object> objList;

	private List<TaskBossVO> taskBossList;

	private bool isCreate = false;

	/// <summary>
	/// Scroll offset of the tab strip, saved when the panel folds; Finish springs the strip back to
	/// it after unfolding.
	/// </summary>
	private Vector3 containerPos = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// Call counter for RefreshBtn, whose parity picks one of two button layouts.
	/// </summary>
	private int i = 0;

	private void Start()
	{
		// InitUI runs before instance is published, so code reaching the panel through instance
		// finds it built. isCreate stops the timer from being registered twice.
		this.InitUI();
		BossInfoPanel.instance = this;
		if (this.isCreate)
		{
			return;
		}
		this.isCreate = true;
		FrameTimerManager.getTimer("default").add(
			1, 0,
			OnSecondTimer, null
		);
	}

	private void OnSecondTimer()
	{
		// dragList is created only on floors 3 and 4, so on other floors the tick does nothing.
		if (this.dragList == null)
		{
			return;
		}
		for (int i = 0; i < this.dragList.getTileList.cellList.Count; i++)
		{
			// Each row is labelled with its own time minus one; for example, a row whose time is
			// 30 shows 29.
			TaskItem taskItem = this.dragList.getTileList.cellList[i] as
			                    TaskItem;
			int secondsLeft = taskItem.time;
			secondsLeft--;
			taskItem.SetTimeLabel(secondsLeft);
		}
	}

	private void InitUI()
	{
		this.taskBossList = new List<TaskBossVO>();
		this.objList = new List<object>();
		// The floor comes from the saved "floor" preference unless the scene id overrides it. The
		// two exit-button scenes force floor 3, and one more scene forces floor 4.
		InfoVO.now_floor = PlayerPrefs.GetInt("floor");
		if (PlayerData.getInstance().data.sceneId == 40103 ||
		    PlayerData.getInstance().data.sceneId == 40113)
		{
			InfoVO.now_floor = 3;
			this.exitSprite = UICreate.createUISprite(MainPanel.topRight,
			                                          "btn_exit", -44f,
			                                          -184f, this.ClickExitBtn,
			                                          null);
			this.exitSprite.depth = 7;
		}
		if (PlayerData.getInstance().data.sceneId == 40104)
		{
			InfoVO.now_floor = 4;
		}
		this.content = UICreate.createGameObject(base.gameObject, 0f, 0f, 0f);
		this.content.name = "content";
		// The three panels are taken from their static holders and moved under content before the
		// tab callbacks start showing and hiding them.
		this.taskPanel = TaskPanel.instance;
		this.peoplePanel = NearUserPanel.instance;
		this.teamPanel = TeamPanel.content;
		this.GetTask(true);
		this.GetPeople(true);
		this.GetTeam(true);
		// Only floors 3 and 4 get the background, tab strip, fold arrow and list. On other floors
		// the task panel is hidden, btnContainer is never made, InitBtn never runs and the tab
		// buttons stay null.
		if (InfoVO.now_floor == 3 || InfoVO.now_floor == 4)
		{
			this.bossBg = UICreate.createUISprite(this.content, "task_bg", -5f,
			                                      0f, null, null);
			this.bossBg.gameObject.transform.localPosition = new Vector3(48f,
			                                                             -25f,
			                                                             0f);
			this.bossBg.depth = -10;
			this.bossBg.SetDimensions(276, 224);
			this.btnContainer = UICreate.createScrollContainer(this.content);
			this.btnContainer.setSize(228, 100);
			this.btnContainer.setLocation(20f, 103f, 0f);
			this.btnContainer.dragable = true;
			this.btnContainer.setDepth(0);
			// InitBtn is hooked to the strip's completion callback, and it is what creates the tab
			// buttons.
			this.btnContainer.onComplete = this.InitBtn;
			this.openCloseBtn = UICreate.createUISprite(base.gameObject,
			                                            "arrow2_1", -320f,
			                                            85f, null, null);
			this.openCloseBtn.SetDimensions(24, 42);
			this.openCloseBtn.depth = 3;
			this.openCloseBtn.type = UISprite.Type.Sliced;
			BoxCollider boxCollider =
				this.openCloseBtn.gameObject.AddComponent<BoxCollider>();
			boxCollider.size = new Vector3(this.openCloseBtn.width,
			                               this.openCloseBtn.height,
			                               1f);
			// The arrow's sprite and mirroring follow content's x at this point; content is then
			// placed at -473, the open position.
			if (this.content.transform.localPosition.x == -473f)
			{
				this.openCloseBtn.spriteName = "arrow2_0";
				this.openCloseBtn.transform.localScale = new Vector2(-1f, 1f);
			}
			else
			{
				this.openCloseBtn.spriteName = "arrow2_1";
				this.openCloseBtn.transform.localScale = new Vector2(1f, 1f);
			}
			this.content.gameObject.transform.localPosition =
				new Vector3(-473f, -18f, 0f);
			UIEventListener toggleListener =
				this.openCloseBtn.gameObject.AddComponent<UIEventListener>();
			// Content at exactly -746 (folded) slides back to -473, and the arrow moves from -538
			// to -320. Any other x, including one reached mid-slide, folds content to -746 and
			// saves the strip's scroll offset. Each slide takes 0.1 s; content moves 273 while the
			// arrow moves 218.
			toggleListener.onClick = delegate (GameObject go)
			{
				if (this.content.transform.localPosition.x == -746f)
				{
					TweenPosition tweenPosition =
						TweenPosition.Begin(this.content, 0.1f,
						                    new Vector3(-473f, -18f, 0f));
					tweenPosition.method = UITweener.Method.EaseIn;
					// When the unfold slide ends, Finish springs the tab strip back to
					// containerPos.
					EventDelegate.Add(tweenPosition.onFinished,
					                  new EventDelegate.Callback(this.Finish));
					this.openCloseBtn.spriteName = "arrow2_1";
					this.openCloseBtn.transform.localPosition =
						new Vector3(-320f, 85f, 0f);
				}
				else
				{
					this.openCloseBtn.spriteName = "arrow2_0";
					this.openCloseBtn.transform.localScale = new Vector2(-1f,
					                                                     1f);
					TweenPosition tweenPosition =
						TweenPosition.Begin(this.content, 0.1f,
						                    new Vector3(-746f, -18f, 0f));
					tweenPosition.method = UITweener.Method.EaseIn;
					this.openCloseBtn.transform.localPosition =
						new Vector3(-538f, 85f, 0f);
					this.containerPos = this.btnContainer.content.gameObject
						.transform.localPosition;
				}
				// After MakePixelPerfect, the scale is set to 0.9 on every axis, which replaces
				// the mirrored scale set in the fold branch.
				this.openCloseBtn.MakePixelPerfect();
				this.openCloseBtn.transform.localScale = Vector3.one * 0.9f;
			};
			this.dragList = new DragList(this.content,
			                             new Vector4(0f, -80f, 291f, 190f),
			                             DragList.Horizontal, "dragList");
			this.dragList.setCell<TaskItem>(31, 74, 1, 1, 83f, 0);
			this.dragList.setLocation(51, 56, -1);
			this.dragList.setBarLocation(179, -259, -1);
			this.dragList.setBarVisible(false);
			this.dragList.isNeedToLoadNextData = false;
			this.dragList.depth = 2;
			this.dragList.isHorizontalPage = false;
			// Floor 3 reads SpecialList[4] and floor 4 reads SpecialList[5], the last of the six
			// lists.
			List<ProtoBossVO> specialList =
				InfoVO.Instance.SpecialList[InfoVO.now_floor + 1];
			for (int i = 0; i < specialList.Count; i++)
			{
				ProtoBossVO protoBossVO = specialList[i];
				this.taskBossList.Add(new TaskBossVO(protoBossVO.BossName,
				                                     protoBossVO.born_time,
				                                     new Vector2((float)
					                                                 protoBossVO
					                                                 .vec2pos
					                                                 .pixel_x,
					                                                 (float)
						                                                 protoBossVO
						                                                 .vec2pos
						                                                 .pixel_y),
				                                     protoBossVO.scene_id,
				                                     protoBossVO.BossLevel));
			}
			for (int i = 0; i < this.taskBossList.Count; i++)
			{
				this.objList.Add(this.taskBossList[i]);
			}
			this.dragList.setListData(this.objList);
			this.dragList.refresh();
			// Dragging is on only for more than six rows: seven bosses scroll, six do not.
			if (this.taskBossList.Count > 6)
			{
				this.dragList.dragable(true);
			}
			else
			{
				this.dragList.dragable(false);
			}
		}
		else
		{
			this.taskPanel.gameObject.SetActive(false);
		}
	}

	public void Finish()
	{
		// Springs with strength 100 to the offset saved at the last fold; before any fold,
		// containerPos is zero.
		SpringPanel.Begin(this.btnContainer.content.gameObject,
		                  this.containerPos, 100f);
	}

	public void RefreshBtn()
	{
		// The first call (i = 1) puts boss, people, task and team at -76, 0, 76 and 152. The
		// second call (i = 2) moves each button one pixel right, and the layouts alternate from
		// then on.
		this.i++;
		if (this.i % 2 == 0)
		{
			this.peopleBtn.gameObject.transform.localPosition =
				new Vector3(1f, 0f, 0f);
			this.bossBtn.gameObject.transform.localPosition =
				new Vector3(-75f, 0f, 0f);
			this.teamBtn.gameObject.transform.localPosition =
				new Vector3(153f, 0f, 0f);
			this.taskBtn.gameObject.transform.localPosition =
				new Vector3(77f, 0f, 0f);
		}
		else
		{
			this.peopleBtn.gameObject.transform.localPosition =
				new Vector3(0f, 0f, 0f);
			this.bossBtn.gameObject.transform.localPosition =
				new Vector3(-76f, 0f, 0f);
			this.teamBtn.gameObject.transform.localPosition =
				new Vector3(152f, 0f, 0f);
			this.taskBtn.gameObject.transform.localPosition =
				new Vector3(76f, 0f, 0f);
		}
	}

	public void InitBtn(GameObject btn)
	{
		// Clips the strip to 230 by 100, limits its dragging to the x axis and turns off the
		// content's collider.
		this.btnContainer.content.GetComponent<UIPanel>().baseClipRegion =
			new Vector4(0f, 0f, 230f, 100f);
		this.btnContainer.dragPanel.scale = new Vector3(1f, 0f, 0f);
		this.btnContainer.content.GetComponent<BoxCollider>().enabled = false;
		UIDraggablePanel stripDragPanel =
			this.btnContainer.content.GetComponent<UIDraggablePanel>();
		// Tabs sit 76 apart, left to right: boss (-76), people (0), task (76), team (152).
		// RefreshBtn uses the same slots.
		this.bossBtn = UICreate.create<TaskTabButton>(this.btnContainer
		                                              .content.gameObject,
		                                              -76f, 0f, 0f);
		this.bossBtn.depth = 5;
		this.bossBtn.text = "Boss";
		this.bossBtn.onClick = delegate(GameObject go)
		{
			this.BtnCallback(BossInfoPanel.BtnType.BossBtn);
		};
		this.taskBtn = UICreate.create<TaskTabButton>(this.btnContainer.content
		                                              .gameObject, 76f, 0f,
		                                              0f);
		this.taskBtn.depth = 5;
		this.taskBtn.text = "任务";
		this.taskBtn.onClick = delegate (GameObject go)
		{
			this.BtnCallback(BossInfoPanel.BtnType.TaskBtn);
		};
		this.peopleBtn = UICreate.create<TaskTabButton>(this.btnContainer
		                                                .content.gameObject,
		                                                0f, 0f, 0f);
		this.peopleBtn.depth = 5;
		this.peopleBtn.text = "附近";
		this.peopleBtn.onClick = delegate (GameObject go)
		{
			this.BtnCallback(BossInfoPanel.BtnType.PeopleBtn);
		};
		this.teamBtn = UICreate.create<TaskTabButton>(this.btnContainer
		                                              .content.gameObject,
		                                              152f, 0f, 0f);
		this.teamBtn.depth = 5;
		this.teamBtn.text = "好友";
		this.teamBtn.onClick = delegate(GameObject go)
		{
			this.BtnCallback(BossInfoPanel.BtnType.TeamBtn);
		};
		// Selects the boss tab first, then places the tips icon according to isTip. setDrag is
		// invoked by name half a second later, so renaming that method breaks the call.
		this.BtnCallback(BossInfoPanel.BtnType.BossBtn);
		this.ShowTips(BossInfoPanel.isTip);
		Invoke("setDrag", 0.5f);
	}

	private void setDrag()
	{
		// Adding UIDragPanelContents to each button's first child lets a drag that starts on a
		// button scroll the strip; each button must have at least one child.
		this.taskBtn.transform.GetChild(0).gameObject.AddComponent
			<UIDragPanelContents>();
		this.bossBtn.transform.GetChild(0).gameObject.AddComponent
			<UIDragPanelContents>();
		this.teamBtn.transform.GetChild(0).gameObject.AddComponent
			<UIDragPanelContents>();
		this.peopleBtn.transform.GetChild(0).gameObject.AddComponent
			<UIDragPanelContents>();
	}

	private void BtnCallback(BossInfoPanel.BtnType type)
	{
		// Shows exactly one view and selects exactly one tab to match type; the boss view is the
		// background plus the list's scroll object.
		this.bossBg.gameObject.SetActive(type == BossInfoPanel.BtnType.BossBtn);
		this.dragList.myDragScrollList.gameObject.SetActive(
			type == BossInfoPanel.BtnType.BossBtn);
		this.teamPanel.SetActive(type == BossInfoPanel.BtnType.TeamBtn);
		this.taskPanel.gameObject.SetActive(type ==
		                                    BossInfoPanel.BtnType.TaskBtn);
		this.peoplePanel.gameObject.SetActive(type ==
		                                      BossInfoPanel.BtnType.PeopleBtn);
		this.bossBtn.select = (type == BossInfoPanel.BtnType.BossBtn);
		this.teamBtn.select = (type == BossInfoPanel.BtnType.TeamBtn);
		this.taskBtn.select = (type == BossInfoPanel.BtnType.TaskBtn);
		this.peopleBtn.select = (type == BossInfoPanel.BtnType.PeopleBtn);
	}

	public void ClickExitBtn(GameObject go)
	{
		// While auto-hooking, hooking is stopped and JudgeSkillOver is polled on the shared timer
		// until the player is idle; otherwise the route starts at once.
		if (GlobalVar.hooking)
		{
			HookControl.Instance.Stop();
			FrameTimerManager.getTimer("default").add(
				1, 6,
				JudgeSkillOver, null
			);
		}
		else
		{
			this.GoToExit();
		}
	}

	public void JudgeSkillOver()
	{
		// Leaves only once actionState is 0, then unregisters itself so the exit route starts a
		// single time.
		if (GlobalVar.player.actionState == 0)
		{
			this.GoToExit();
			FrameTimerManager.getTimer("default").remove(
				JudgeSkillOver
			);
		}
	}

	public void GoToExit()
	{
		// Writes a fixed scene and point into WorldMapUtil's shared end point and starts moving
		// there.
		Vector2 exitPoint = new Vector2(10030f, 3284f);
		WorldMapUtil.endPoint = new AutoRouteVO
		{
			action = RolePlayer.SCENE,
			sceneId = 10400,
			absolute = new Vector2(exitPoint.x, exitPoint.y)
		};
		WorldMapUtil.moveTo(WorldMapUtil.endPoint);
	}

	public bool Judge()
	{
		// Returns true when a boss in the new list shares a BossSort with a cached boss but has a
		// different BossId. For example, cached sort 5 with id 100 and new sort 5 with id 101
		// gives true, while the same id gives false. An empty list on either side gives false.
		for (int i = 0; i < this.updateList.Count; i++)
		{
			for (int j = 0; j < this.cacheList.Count; j++)
			{
				ProtoBossVO protoBossVO = this.updateList[i];
				ProtoBossVO protoBossVO2 = this.cacheList[j];
				if (protoBossVO2.BossSort == protoBossVO.BossSort &&
				    protoBossVO.BossId != protoBossVO2.BossId)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void updateBossInfo()
	{
		// Same floor check as InitUI; on other floors dragList was never created.
		if (InfoVO.now_floor != 3 && InfoVO.now_floor != 4)
		{
			return;
		}
		this.taskBossList = new List<TaskBossVO>();
		this.objList = new List<object>();
		this.updateList = InfoVO.Instance.SpecialList[InfoVO.now_floor + 1];
		// With an empty cache, the previous isRefresh value stands (true at first); after that,
		// Judge decides. The cache is replaced in both cases.
		if (this.cacheList.Count == 0)
		{
			this.cacheList = this.updateList;
		}
		else
		{
			this.isRefresh = this.Judge();
			this.cacheList = this.updateList;
		}
		if (this.isRefresh)
		{
			for (int i = 0; i < this.updateList.Count; i++)
			{
				ProtoBossVO protoBossVO = this.updateList[i];
				this.taskBossList.Add(new TaskBossVO(protoBossVO.BossName,
				                                     protoBossVO.born_time,
				                                     new Vector2((float)
					                                                 protoBossVO
					                                                 .vec2pos
					                                                 .pixel_x,
					                                                 (float)
						                                                 protoBossVO
						                                                 .vec2pos
						                                                 .pixel_y),
				                                     protoBossVO.scene_id,
				                                     protoBossVO.BossLevel));
			}
			for (int i = 0; i < this.taskBossList.Count; i++)
			{
				this.objList.Add(this.taskBossList[i]);
			}
			this.dragList.setListData(this.objList);
			this.dragList.refresh();
		}
		// The drag setting follows the new count even when the rows were not rebuilt.
		if (this.updateList.Count > 6)
		{
			this.dragList.dragable(true);
		}
		else
		{
			this.dragList.dragable(false);
		}
	}

	public void GetTask(bool isChange)
	{
		// With true, saves the panel's parent and position and moves it under content at (-96,
		// 50). With false, restores the saved values, so it must follow a true call, and a second
		// true call would save content as the parent.
		if (isChange)
		{
			this.taskPosition = this.taskPanel.transform.localPosition;
			this.taskTransform = this.taskPanel.gameObject.transform.parent;
			this.taskPanel.gameObject.transform.parent = this.content.transform;
			this.taskPanel.gameObject.transform.localPosition =
				new Vector3(-96f, 50f, 0f);
		}
		else
		{
			this.taskPanel.gameObject.transform.parent = this.taskTransform;
			this.taskPanel.gameObject.transform.localPosition =
				this.taskPosition;
		}
	}

	public void GetPeople(bool isChange)
	{
		// Same save-and-restore pattern as GetTask, placing the panel at (-86, 50).
		if (isChange)
		{
			this.peoplePosition = this.peoplePanel.transform.localPosition;
			this.peopleTransform =
				this.peoplePanel.gameObject.transform.parent;
			this.peoplePanel.gameObject.transform.parent =
				this.content.transform;
			this.peoplePanel.gameObject.transform.localPosition =
				new Vector3(-86f, 50f, 0f);
		}
		else
		{
			this.peoplePanel.gameObject.transform.parent =
				this.peopleTransform;
			this.peoplePanel.gameObject.transform.localPosition =
				this.peoplePosition;
		}
	}

	public void GetTeam(bool isChange)
	{
		// Same save-and-restore pattern, placing the team panel at (36, 42).
		if (isChange)
		{
			this.teamTransfer = this.teamPanel.transform.parent;
			this.teamPosttion = this.teamPanel.transform.localPosition;
			this.teamPanel.transform.parent = this.content.transform;
			this.teamPanel.transform.localPosition = new Vector3(36f, 42f, 0f);
		}
		else
		{
			this.teamPanel.transform.parent = this.teamTransfer;
			this.teamPanel.transform.localPosition = this.teamPosttion;
		}
	}

	public void ShowTips(bool isShow)
	{
		if (isShow)
		{
			// The icon is created once, and only on floors 3 and 4 where bossBg exists. It needs
			// InitBtn to have created taskBtn, and sits 26 right and 6 up from that tab on the
			// strip.
			if (this.tipsSprite == null && this.bossBg != null)
			{
				this.tipsSprite = UICreate.createUISprite(this.taskBtn
					                                          .gameObject
					                                          .transform.parent
					                                          .gameObject,
				                                          "tipsIcon", 26f,
				                                          6f, null, null);
				this.tipsSprite.transform.localPosition =
					this.taskBtn.gameObject.transform.localPosition +
					new Vector3(26f, 6f, 0f);
				this.tipsSprite.name = "tipsSprite";
				this.tipsSprite.depth = 7;
				this.tipsSprite.SetDimensions(23, 23);
			}
		}
		else if (this.tipsSprite != null)
		{
			// Destroys the icon and clears the field, so a later ShowTips(true) creates a new one.
			UnityEngine.Object.Destroy(this.tipsSprite.gameObject);
			this.tipsSprite = null;
		}
	}

	private void OnDestroy()
	{
		// Nulling SpecialList makes the next read of InfoVO.Instance.SpecialList build six fresh
		// empty lists.
		InfoVO.Instance.SpecialList = null;
		if (this.headPanel != null)
		{
			UnityEngine.Object.Destroy(this.headPanel.content);
			this.headPanel = null;
		}
		BossInfoPanel.instance = null;
	}

	/// <summary>
	/// Must be called before leaving to stop the per-second timer; OnDestroy does not remove it.
	/// The panel stops being the open one here, as its list is gone before OnDestroy runs at the
	/// frame's end (a boss reply of that frame would redraw the disposed list).
	/// </summary>
	public void Clean()
	{
		BossInfoPanel.instance = null;
		if (this.dragList != null)
		{
			this.dragList.dispose();
		}
		// exitSprite exists only in the scenes that force floor 3.
		if (this.exitSprite != null)
		{
			UnityEngine.Object.Destroy(this.exitSprite.gameObject);
		}
		FrameTimerManager.getTimer("default").remove(
			OnSecondTimer
		);
	}

	/// <summary>
	/// The strip's tabs; BtnCallback shows the view and selects the button for the given value.
	/// </summary>
	private enum BtnType
	{
		BossBtn,
		TaskBtn,
		PeopleBtn,
		TeamBtn
	}
}
