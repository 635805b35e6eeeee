using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The daily tasks, a tab for each kind ("101" to "104"): the tasks of the kind with their
/// progress and rewards, the claimable first and the claimed last. DailyTaskMediator calls
/// SetListData when the server's records arrive.
/// </summary>
public class DailyTaskWindow : Window
{
	private static string currType = "101";

	private DailyTaskMediator mediator;
	private ButtonList buttonList;
	private DragList dragList;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "DailyTaskWindow";

		GameObject go = new GameObject();
		buttonList = go.AddComponent<ButtonList>();
		go.layer = content.layer;
		go.transform.parent = content.transform;
		buttonList.setLocation(-132, -75, 0);
		buttonList.setType((int)ButtonList.ListType.DAILY_TASK, currType);

		dragList = new DragList(gameObject, new Vector4(470, -260, 900, 440), DragList.Horizontal, "dragList");
		dragList.setCell<DailyTaskListCell>(DailyTaskUtil.gridCellHeight, 880, 1, 1, 440, 0);
		dragList.setLocation(40, -70, -1);
		dragList.setBarVisible(false);
		dragList.depth = getParentDepth() + 1;

		mediator = new DailyTaskMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		AppFacade.getInstance().SendNotification("SGetDailyTaskInfo");
		SetListData();
	}

	/// <summary>Shows the page of a tab; the tab names are the kinds plus 100.</summary>
	public void setType(string type)
	{
		currType = type;
		SetListData();
	}

	/// <summary>The tasks of the current kind, sorted claimable first and claimed last.</summary>
	public void SetListData()
	{
		if (dragList == null || DailyTaskUtil.GetInstance().taskDict == null)
			return;
		int type = int.Parse(currType) - 100;
		List<DailyTaskVO> tasks = new List<DailyTaskVO>();
		foreach (object vo in DailyTaskUtil.GetInstance().getList(type))
			tasks.Add(vo as DailyTaskVO);
		DailyTaskUtil.SortList(tasks);
		dragList.setListData(new List<object>(tasks.ToArray()));
	}

	/// <summary>
	/// A task not yet done was clicked: the window closes so the player can go and do it; the
	/// task table names no window to open for it.
	/// </summary>
	public void JumpToOtherWindow(int taskId)
	{
		destroy();
	}

	public override void destroy()
	{
		if (dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
		base.destroy();
		AppFacade.getInstance().RemoveMediator(DailyTaskMediator.NAME);
	}
}
