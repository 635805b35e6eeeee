/*
 * Builds two tabs and a horizontal drag list, registers the mediator, then asks the server for the
 * record. Each reply replaces both kill lists. Each reply or tab change splits the chosen tab's
 * list into pages for the drag list. destroy removes the mediator and disposes the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Revenge record of ShuShan: tab 0 the players who killed me, tab 1 the players I killed, six to
/// a page (VendettaRecordItem).
/// </summary>
public class VendettaRecordWindow : Window
{
	/// <summary>
	/// Each page has up to this many records. For example, 14 records make pages of 6, 6 and 2.
	/// </summary>
	private const int PER_PAGE = 6;

	private VendettaRecordMediator mediator;
	private TabButton[] tabs = new TabButton[2];
	private DragList dragList;
	private List<ProtoKiller> killMyselfList = new List<ProtoKiller>();
	private List<ProtoKiller> killedPlayerList = new List<ProtoKiller>();
	private int tabIndex = 0;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "VendettaRecord";
		mediator = new VendettaRecordMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		string[] names = { "killMyselfTab", "killedPlayerTab" };
		for (int i = 0; i < tabs.Length; i++)
		{
			tabs[i] = UICreate.createTabButton(content, "", 0, 0, 105, 52);
			tabs[i].name = names[i];
			tabs[i].setLocation(60 + i * 134, -17, 0);
			tabs[i].onClick = onTabClick;
		}

		dragList = new DragList(content, new Vector4(460, -250, 900, 400), DragList.Horizontal, "recordDragList");
		dragList.setCell<VendettaRecordItem>(400, 900, 1, 1, 0);
		dragList.setLocation(20, -60, -1);
		dragList.setBarVisible(false);
		dragList.depth = getParentDepth() + 1;

		// This refresh shows no pages until a reply arrives. The request goes out only after the
		// mediator is registered, so the reply can reach the window.
		selectTab(0);
		AppFacade.getInstance().SendNotification("sGetVendettaRecordInfo");
	}

	private void onTabClick(GameObject go)
	{
		// A click on anything but the second tab selects tab 0.
		selectTab(go == tabs[1].gameObject ? 1 : 0);
	}

	private void selectTab(int index)
	{
		tabIndex = index;
		for (int i = 0; i < tabs.Length; i++)
			tabs[i].Selected = i == index;
		refresh();
	}

	/// <summary>The record reply: a table with "kill_myself_list" and "killed_player_list".</summary>
	public void setRecord(object body)
	{
		Hashtable table = body as Hashtable;
		if (table == null)
			return;
		// A missing key or a value of another type leaves an empty list rather than null, so
		// refresh never meets a null list.
		killMyselfList = table["kill_myself_list"] as List<ProtoKiller> ?? new List<ProtoKiller>();
		killedPlayerList = table["killed_player_list"] as List<ProtoKiller> ?? new List<ProtoKiller>();
		refresh();
	}

	private void refresh()
	{
		// setRecord may arrive before OnStart has built the list. The data is then kept, and the
		// selectTab call in OnStart shows it.
		if (dragList == null)
			return;
		List<ProtoKiller> list = tabIndex == 1 ? killedPlayerList : killMyselfList;
		List<object> pages = new List<object>();
		// An empty list yields no pages. Mathf.Min sizes the last page to the remainder, which
		// keeps GetRange in range.
		for (int i = 0; i < list.Count; i += PER_PAGE)
			pages.Add(list.GetRange(i, Mathf.Min(PER_PAGE, list.Count - i)));
		dragList.setListData(pages);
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
		base.destroy();
	}
}
