/*
 * Popup that lists leagues page by page as FactionLisCell rows. OnStart registers its own
 * FactionListMediator and builds the UI. The last step of initUI requests the current page with
 * "sCrystal_FactionList", and the reply comes back through the mediator into setData. When the
 * list reaches its end, refreshCallBack asks for the next page, or shows an alert once every page
 * has been requested. destroy removes the mediator by name before the base teardown.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class FactionListPopup : Window
{
	private DragList lstFaction;
	private FactionListMediator factionListMediator;

	protected override void OnStart ()
	{
		gameObject.name = "factionListPopup";

		setSize (978, 510);

		factionListMediator = new FactionListMediator (this);
		AppFacade.getInstance ().RegisterMediator (factionListMediator);
		initUI ();
	}

	private void initUI ()
	{
		content.transform.localPosition = new Vector3 (178, -121, 0);

		UISprite bg = UICreate.createUISprite (content, "defaultBaseboard10", 319, -205);
		bg.SetDimensions (920, 475);

		UISprite titleBg = UICreate.createUISprite (content, "titleBg1", 318, 6);
		titleBg.SetDimensions (885, 30);
		titleBg.depth = 2;

		UILabel title = UICreate.createLabel (content, LanUtil.getValue (110267), -32, 7, 100, 30, 20);
		title.depth = 3;
		LanUtil.ChangeToLabel (title, content);

		UISprite listBg = UICreate.createUISprite (content, "defaultBaseboard6", 318, -220);
		listBg.SetDimensions (885, 409);
		listBg.depth = 2;

		lstFaction = new DragList (gameObject, new Vector4 (0, -188, 862, 440), DragList.Horizontal, "dragList");
		lstFaction.setCell<FactionLisCell> (70, 580, 1, 1, 0, 0);
		lstFaction.setLocation (497, -169, 0);
		lstFaction.setBarVisible (false);
		lstFaction.isNeedToLoadNextData = true;
		lstFaction.autoRefreshNextPageCallBack = refreshCallBack;
		lstFaction.setAutoRefreshPos (323, -435);
		lstFaction.depth = getParentDepth () + 1;

		reqData ();
	}

	public void refreshCallBack ()
	{
		++currentPageIndex;
		if (currentPageIndex <= totalPage)
		{
			reqData ();
		}
		else
		{
			OperateAlert.getInstance ().show (LanUtil.getValue (7));
		}
	}

	public void reqData ()
	{
		AppFacade.getInstance ().SendNotification ("sCrystal_FactionList", currentPageIndex);
	}

	public void setData (Proto50100633 data)
	{
		// The server's page number replaces the counter. Page 1 resets the rows and allows
		// dragging only when there is more than one page. For example, page 3 of 5 is appended to
		// the rows already loaded.
		currentPageIndex = data.page_index;
		totalPage = data.total_page;
		List<object> l = new List<object> ();
		// Copies league_set into a List<object>, because that is the type setListData and
		// addNewData take.
		for (int i = 0; i < data.league_set.Count; ++i) l.Add (data.league_set [i]);
		if (currentPageIndex == 1)
		{
			lstFaction.setListData (l);
			lstFaction.dragable (totalPage > 1);
		}
		else
		{
			lstFaction.addNewData (l);
		}
		lstFaction.refresh ();
	}

	public override void destroy ()
	{
		if (factionListMediator != null)
		{
			AppFacade.getInstance ().RemoveMediator (factionListMediator.MediatorName);
			factionListMediator = null;
		}
		base.destroy ();
	}

	/// <summary>
	/// Starting at page 1 makes the first request ask for page 1. totalPage stays 1 until a reply
	/// sets it.
	/// </summary>
	private int currentPageIndex = 1;
	private int totalPage = 1;
}
