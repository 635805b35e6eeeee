/*
 * Shows the player's own auction listings as a paged DragList inside the auction window. init
 * builds the widgets once, stores the panel on AuctionWindow.instance and requests page 1 with the
 * sMyAuctionInfo notification. Replies arrive through setListData, which replaces or extends the
 * list and advances currPage. When more rows are needed, newDataCallBack requests currPage, or
 * shows an alert once currPage has passed totalPage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class MyAuctionPanel : MonoBehaviour, ITabbed
{
	private DragList dragList;

	private UILabel textTips;

	private UILabel titleLabel;

	private UISprite titleBg;

	/// <summary>
	/// The next page to request. It starts at 1 and goes up by one after each page of data that
	/// arrives.
	/// </summary>
	private int currPage = 1;

	private int totalPage;

	private bool IsCreated;

	private void initUI()
	{
		this.titleBg = UICreate.createUISprite(base.gameObject, "titleBg1", 456f, -30f, null, null);
		this.titleBg.SetDimensions(908, 30);
		this.titleBg.depth = 1;
		this.titleBg.name = "titleBg";
		this.titleLabel = UICreate.createLabel(this.titleBg.gameObject, LanUtil.getValue("100325"), 0, 0, 100, 30, 20);
		this.titleLabel.fontSize = 22;
		this.titleLabel.pivot = UIWidget.Pivot.Left;
		this.titleLabel.transform.localPosition = new Vector3(-390f, -2f, 0f);
		this.titleLabel.depth = 2;
		this.titleLabel.name = "titleLabel";
		LanUtil.ChangeToLabel(this.titleLabel, this.titleBg.gameObject);
		this.textTips = UICreate.createColorLabel(base.gameObject, LanUtil.getValue("100320"), 295, -230, 437, 30, 20);
		this.textTips.fontSize = 26;
		this.textTips.gameObject.SetActive(false);
		this.textTips.depth = 3;
		this.dragList = new DragList(base.gameObject, new Vector4(349f, -134f, 918f, 378f), DragList.Horizontal, "dragList");
		this.dragList.setCell<MyAuctionListItem>(112, 890, 1, 1, 353f, 0);
		this.dragList.setLocation(106, -105, 0);
		this.dragList.isHorizontalPage = false;
		this.dragList.setBarVisible(false);
		// With this flag set, the list calls newDataCallBack when it needs more rows.
		this.dragList.isNeedToLoadNextData = true;
		this.dragList.autoRefreshNextPageCallBack = new VoidCallback(this.newDataCallBack);
		this.dragList.depth = PopupUtil.getNewDepth();
		this.IsCreated = true;
	}

	private void newDataCallBack()
	{
		// Example: with totalPage 3, appending page 3 raises currPage to 4, so the alert shows
		// instead of a further request.
		if (this.currPage > this.totalPage)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100382"));
		}
		else
		{
			AppFacade.getInstance().SendNotification("sMyAuctionInfo", this.currPage);
		}
	}

	public void setListData(object data)
	{
		Hashtable pageInfo = data as Hashtable;
		this.totalPage = Convert.ToInt32(pageInfo["totalPage"]);
		this.currPage = Convert.ToInt32(pageInfo["currPage"]);
		// A page after the first that is within totalPage is appended; page 1, or a page beyond
		// totalPage, replaces the list. Example: a reply with currPage 2 and totalPage 3 appends,
		// while a reply with currPage 1 rebuilds.
		if (Convert.ToInt32(pageInfo["totalPage"]) >= this.currPage && this.currPage != 1)
		{
			this.AddNewDatas((List<object>)pageInfo["itemList"]);
		}
		else
		{
			// Setting an empty list first clears the old rows before the new page is loaded.
			this.dragList.setListData(new List<object>());
			this.dragList.setListData(pageInfo["itemList"] as List<object>);
			if ((pageInfo["itemList"] as List<object>).Count > 0)
			{
				this.textTips.gameObject.SetActive(false);
				UIDraggablePanel draggablePanel = this.dragList.uiDPanel;
				int enabled;
				// Dragging is turned off when fewer than 3 rows arrive.
				if ((pageInfo["itemList"] as List<object>).Count < 3)
				{
					enabled = 0;
				}
				else
				{
					enabled = 1;
				}
				draggablePanel.enabled = (enabled != 0);
			}
			else
			{
				this.textTips.gameObject.SetActive(true);
			}
			this.currPage++;
		}
	}

	/// <summary>
	/// currPage advances only when rows arrive, so an empty or null page keeps the same page
	/// number.
	/// </summary>
	private void AddNewDatas(List<object> arr)
	{
		if (arr != null && arr.Count > 0)
		{
			this.currPage++;
			this.dragList.addNewData(arr);
		}
	}

	public void refreshList()
	{
		this.currPage = 1;
		AppFacade.getInstance().SendNotification("sMyAuctionInfo", this.currPage);
	}

	public void init()
	{
		if (!this.IsCreated)
		{
			this.initUI();
		}
		AuctionWindow.instance.myAuctionPanel = this;
		this.refreshList();
	}

	public void dispose()
	{
		if (this.dragList != null)
		{
			this.dragList.dispose();
			this.dragList = null;
		}
		// titleLabel is a child of titleBg, so destroying titleBg removes it as well. Clearing
		// IsCreated makes the next init rebuild the UI.
		if (this.IsCreated)
		{
			Destroy(this.titleBg.gameObject);
			Destroy(this.textTips.gameObject);
			this.IsCreated = false;
		}
	}

	public bool isCreated()
	{
		return true;
	}

	public string getTitle()
	{
		return LanUtil.getValue("100302");
	}

	public string getEnglishTitle()
	{
		return "MyAuctionPanel";
	}
}
