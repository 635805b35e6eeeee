/*
 * Lists the bosses of one ShuShan floor at a time. OnStart builds one tab per floor and a
 * horizontal boss list, selects the player's floor, and asks for boss data with
 * "sGetShushanBossInfo". ShuShanMediator is registered while the window lives and is removed in
 * destroy. A tab click clamps the floor and rebuilds the list from ShuShanUtil.bossInfo. The enter
 * button sends the one-based floor number.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// ShuShan: one tab per floor (ShuShanUtil.FLOOR_NUM); a floor shows its bosses with their respawn
/// countdown, and the enter button takes the player to the floor shown.
/// </summary>
public class ShuShanWindow : Window
{
	/// <summary>
	/// Static handle set in OnStart and cleared in destroy; IsOpen and Show read it.
	/// </summary>
	private static ShuShanWindow instance;

	public static bool IsOpen
	{
		get { return instance != null && instance.isShow; }
	}

	private ShuShanMediator mediator;
	private TabButton[] floorTabs = new TabButton[ShuShanUtil.FLOOR_NUM];
	private int floor = 0;
	private DragList dragList;
	private Button enterBtn;

	/// <summary>Brings the open window back in front after another screen was over it.</summary>
	public static void Show()
	{
		if (instance != null)
		{
			instance.gameObject.SetActive(true);
			instance.show();
		}
	}

	protected override void OnStart()
	{
		instance = this;
		setSize(978, 510);
		gameObject.name = "shuShan";
		mediator = new ShuShanMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		for (int i = 0; i < floorTabs.Length; i++)
		{
			floorTabs[i] = UICreate.createTabButton(content, (i + 1).ToString(), 0, 0, 105, 52);
			floorTabs[i].name = "floor" + i;
			floorTabs[i].setLocation(60 + i * 134, -17, 0);
			floorTabs[i].onClick = onFloorClick;
		}

		dragList = new DragList(content, new Vector4(460, -230, 860, 300), DragList.Horizontal, "bossDragList");
		dragList.setCell<ShuShanBossItem>(125, 105, 2, 7, 0);
		dragList.setLocation(40, -120, -1);
		dragList.setBarVisible(false);
		dragList.depth = getParentDepth() + 1;

		enterBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		enterBtn.name = "enterBtn";
		enterBtn.setLocation(800, -420, -10);
		enterBtn.onClick = onEnter;

		selectFloor(ShuShanUtil.floorOfPlayer);
		AppFacade.getInstance().SendNotification("sGetShushanBossInfo");
	}

	private void onFloorClick(GameObject go)
	{
		for (int i = 0; i < floorTabs.Length; i++)
		{
			if (floorTabs[i].gameObject == go)
				selectFloor(i);
		}
	}

	private void selectFloor(int index)
	{
		// Clamping keeps an out-of-range floorOfPlayer from indexing past the tabs or bossInfo; if
		// FLOOR_NUM were 5, an index of 7 would become 4.
		floor = Mathf.Clamp(index, 0, ShuShanUtil.FLOOR_NUM - 1);
		for (int i = 0; i < floorTabs.Length; i++)
			floorTabs[i].Selected = i == floor;
		UpdateBossInfo();
	}

	/// <summary>Lists the bosses of the floor shown from ShuShanUtil's latest boss data.</summary>
	public void UpdateBossInfo()
	{
		// UpdateBossInfo is public and can run before OnStart has built the list, so it does
		// nothing then.
		if (dragList == null)
			return;
		List<object> data = new List<object>();
		List<ProtoShusanBoss> bosses = ShuShanUtil.bossInfo[floor];
		// A null floor list gives an empty boss list, and null entries are skipped.
		for (int i = 0; bosses != null && i < bosses.Count; i++)
		{
			if (bosses[i] != null)
				data.Add(new ShuShanBossItemVo(bosses[i].boss_id, bosses[i].born_time, bosses[i].boss_sort));
		}
		dragList.setListData(data);
	}

	private void onEnter(GameObject go)
	{
		// floor is zero-based, so the server gets floor + 1; tab 0 sends 1.
		AppFacade.getInstance().SendNotification("sEnterShushan", floor + 1);
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		if (dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
		instance = null;
		base.destroy();
	}
}
