/*
 * Builds the auction browse tab: a left list of main categories, a right paged list of listings,
 * four filter popups and a sell button. Filter changes, category clicks and scrolling past the
 * last row all go through SendMsg, which packs the static mainType and subType with the page and
 * sort values into a sAuctionSearchInfo notification. The reply comes back through setListData,
 * which either rebuilds the list or appends rows. init creates the widgets once and registers the
 * panel on AuctionWindow.instance. The static fields are shared with AuctionTypeCell and
 * AuctionSubItem and are reset in dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class AuctionPanel : MonoBehaviour, ITabbed
{
	private UILabel titleLabel;
	private UISprite titleBg;
	private DragList mainDragList;
	private UISprite mainBg;
	private Button sellBtn;
	private int currPage = 1;
	private DragList dragList;
	private UILabel popLabel;
	private PopupList lvlPop;
	private PopupList colorPop;
	private PopupList pricePop;
	private PopupList moneyPop;
	/// <summary>
	/// Category codes set by AuctionTypeCell and AuctionSubItem before a search and sent as
	/// main_type and sub_type.
	/// </summary>
	public static int mainType;
	public static int subType;
	/// <summary>
	/// The main category cell clicked last. OnPositioned reselects it once the category list has
	/// laid out, and OnChangeMainType shifts the cells below it.
	/// </summary>
	public static AuctionTypeCell selectMainType;
	/// <summary>
	/// Last search parameters, kept so refreshList can resend the same query.
	/// </summary>
	private Hashtable searchData;
	/// <summary>
	/// Popup index to sent value: a level popup index of 3 sends 40, and color and money map the
	/// same way through their arrays, while the price popup sends its index directly.
	/// </summary>
	private int[] lvl = {0,20,30,40,50,60,70,80,90,100,110};
	private int[] color = {0,2,3,4,5,6,7};
	private int[] money = {0,3,1};
	private UILabel textTips;
	private int totalPage;
	/// <summary>
	/// Default price sort index; initUI applies it to the price popup.
	/// </summary>
	private int	priceSort = 2;
	private bool IsCreated;
	private AuctionTypeCell cell;
	private int tweenHeight;
	private UISprite sortBg;
	private int lvlSort;
	private int colorSort;
	private int moneySort;
	/// <summary>
	/// Set once the category list has repositioned; category clicks are ignored before that.
	/// </summary>
	public static bool IsMainDragComplete;
	/// <summary>
	/// The highlighted sub-category button, kept so the next click can unselect it.
	/// </summary>
	public static AuctionSubItem subItem;
	
	public void initUI()
	{
		this.titleBg = UICreate.createUISprite(base.gameObject,"titleBg1",555,-28,null,null);
		titleBg.SetDimensions(705,30);
		titleBg.depth = 1;
		titleBg.name = "titleBg";
		this.titleLabel = UICreate.createLabel(this.titleBg.gameObject, LanUtil.getValue("100327"), 0, 0, 100, 30, 20);
		this.titleLabel.fontSize = 22;
		this.titleLabel.pivot = UIWidget.Pivot.Left;
		this.titleLabel.transform.localPosition = new Vector3(-305, -2, 0);
		this.titleLabel.depth = 2;
		this.titleLabel.name = "titleLabel";
		
		LanUtil.ChangeToLabel(this.titleLabel,this.titleBg.gameObject);
		
		this.textTips = UICreate.createColorLabel(base.gameObject, LanUtil.getValue(100320), 355, -185, 100, 30, 20);
		this.textTips.fontSize = 30;
		this.textTips.name = "textTips";
		this.textTips.gameObject.SetActive(false);
		this.textTips.depth = 4;
		
		
		this.mainBg = UICreate.createUISprite(base.gameObject,"defaultBaseboard6",93,-215,null,null);
		this.mainBg.SetDimensions (192,407);
		mainBg.name = "mainBg";
		mainBg.depth =2;
		
		// Both lists and the popups stack on this base depth: listings at +5 and popups at +15, so
		// an open popup draws above the rows.
		int depth = PopupUtil.getNewDepth();
		
		this.mainDragList = new DragList(gameObject,new Vector4(-2,-167,188,390),DragList.Horizontal,"mainDragList");
		mainDragList.setCell<AuctionTypeCell>(55, 180, 1, 1);
		mainDragList.setLocation(93,-50);
		mainDragList.isHorizontalPage = false;
		mainDragList.setBarVisible(false);
		mainDragList.depth = depth;
		mainDragList.onComplete = OnDragComplete;
		
		this.dragList = new DragList(gameObject,new Vector4(323,-112,724,330),DragList.Horizontal,"dragList");
		dragList.setCell<AuctionListItem>(113,710,1,1,325f);
		dragList.setListData(new List<object>());
		dragList.setLocation(230,-100);
		dragList.isHorizontalPage = false;
		dragList.setBarVisible(false);
		// With next-page loading on, reaching the end of the list calls newDataCallBack.
		dragList.isNeedToLoadNextData = true;
		dragList.autoRefreshNextPageCallBack = this.newDataCallBack;
		dragList.depth = depth+5;
		
		// popLabel is reused for all four captions; only the last one stays referenced.
		this.popLabel = UICreate.createLabel(gameObject, LanUtil.getValue("100328"), 208, -400, 100, 30, 20);
		popLabel.name = "lvlText";
		this.popLabel.depth =4;
		// OnPopSelect uses the popup index to pick from the lvl array, so this option list and the
		// array must match in order and length; the same holds for color and money.
		this.lvlPop = UICreate.CreatePopupList(gameObject, JsonUtil.getMiniObject(AuctionWindow.objData,"lvl") as List<object>, 288, -400, 10);
		lvlPop.SetDepth(depth+15);
		this.lvlPop.Index = this.lvlSort;
		lvlPop.name = "lvlPop";
		this.lvlPop.OnItemSelect += OnPopSelect;
		this.lvlPop.SetSize (70,28);
		
		this.popLabel = UICreate.createLabel(gameObject, LanUtil.getValue("100329"), 360, -400, 100, 30, 20);
		popLabel.name ="colorText";
		this.popLabel.depth =4;
		this.colorPop = UICreate.CreatePopupList(gameObject, JsonUtil.getMiniObject(AuctionWindow.objData,"color") as List<object>, 440, -400, 10);
		colorPop.SetDepth(depth+15);
		colorPop.name ="colorPop";
		this.colorPop.OnItemSelect += OnPopSelect;
		this.colorPop.Index = this.colorSort;
		this.colorPop.SetSize (70,28);
		
		this.popLabel = UICreate.createLabel(gameObject, LanUtil.getValue("100332"), 511, -400, 100, 30, 20);
		popLabel.name ="priceText";
		this.popLabel.depth =4;
		this.pricePop = UICreate.CreatePopupList(gameObject, JsonUtil.getMiniObject(AuctionWindow.objData,"sort") as List<object>, 588, -400, 10);
		pricePop.SetDepth(depth+15);
		pricePop.name = "pricePop";
		this.pricePop.Index = this.priceSort;
		this.pricePop.OnItemSelect += OnPopSelect;
		this.pricePop.SetSize (70,28);
		// priceSort takes whatever index the popup holds after the assignment.
		priceSort = this.pricePop.Index;
		
		this.popLabel = UICreate.createLabel(gameObject, LanUtil.getValue("100331"), 660, -400, 100, 30, 20);
		popLabel.name ="moneyText";
		this.popLabel.depth =4;
		this.moneyPop = UICreate.CreatePopupList(gameObject, JsonUtil.getMiniObject(AuctionWindow.objData,"money") as List<object>, 740, -400, 10);
		moneyPop.SetDepth(depth+15);
		moneyPop.name ="moneyPop";
		this.moneyPop.Index = this.moneySort;
		this.moneyPop.OnItemSelect += OnPopSelect;
		this.moneyPop.SetSize (70,28);
		
		this.sellBtn = UICreate.createButton(base.gameObject, LanUtil.getValue("100301"), 859, -403, 100, 50, 24);
		sellBtn.name = "sellBtn";
		this.sellBtn.setDepth(2);
		this.sellBtn.onClick = this.onSellClick;
		
		
		this.sortBg = UICreate.createUISprite(this.gameObject,"defaultBaseboard6",504,-400,null,null);
		sortBg.SetDimensions(599,36);
		sortBg.depth = 1;
		sortBg.name = "sortBg";
		
		// root.child holds the main category keys; each AuctionTypeCell looks up its own name and
		// children from its key.
		List<object> mainTypeList =  JsonUtil.getMiniObject(AuctionWindow.objData, "root.child") as List<object>;
		mainDragList.setListData(mainTypeList);
		IsCreated = true;
		// The first search runs right away with the current filters on page 1.
		SendMsg();
	}
	
	
	private void OnDragComplete(GameObject go)
	{
		// Waits for the tile list to reposition, so the cells have their final positions before
		// OnChangeMainType moves them.
		mainDragList.getTileList.onReposition = OnPositioned;
	}
	
	private void OnPositioned()
	{
		IsMainDragComplete = true;
		if(selectMainType!=null)selectMainType.selected(true);
	}
	
	private void OnPopSelect (GameObject go)
	{
		switch (go.name)
		{
		case "lvlPop":
			lvlSort = lvl[lvlPop.Index];
			break;
		case "colorPop":
			colorSort = color[colorPop.Index];
			break;
		case "pricePop":
			priceSort = pricePop.Index;
			break;
		case "moneyPop":
			moneySort = money[moneyPop.Index];
			break;
		}
		// Any filter change restarts at page 1, so the reply rebuilds the list instead of
		// appending.
		currPage = 1;
		SendMsg();
	}
	
	private void SendMsg()
	{
		// A new table each time, so refreshList resends only the most recent full query.
		searchData = new Hashtable();
		searchData.Add("main_type",mainType);
		searchData.Add("sub_type",subType);
		searchData.Add("page_index",currPage);
		searchData.Add("sort_lvl",lvlSort);
		searchData.Add("sort_color",colorSort);
		searchData.Add("sort_price",priceSort);
		searchData.Add("sort_money",moneySort);
		AppFacade.getInstance().SendNotification("sAuctionSearchInfo", searchData);
	}
	
	private void onSellClick(GameObject gameObject)
	{
		// Opens the bag module; if it loads, it sets the module's slide start and end positions
		// and window type 1.
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("packView",0,ModuleParam.ACTION_AUTO));
		PackViewWindow packWindow = ModuleConfig.getInstance().getModule("packView", true) as PackViewWindow;
		if(packWindow!=null)
		{
			packWindow.StartPositionX = -0.44f;
			packWindow.EndPositionX = 1.5f;
			packWindow.setWindowType(1);
		}
	}
	
	/// <summary>
	/// Below totalPage the next page is requested; at or past it the player only sees a notice.
	/// </summary>
	private void newDataCallBack()
	{
		
		if (currPage >= totalPage)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100382"));
		}
		else
		{
			currPage ++;
			SendMsg();
		}	
	}
	
	public void OnSubTypeClick ()
	{
		currPage = 1;
		SendMsg();
	}
	

	public void setListData (object data)
	{
		Hashtable dataHash = data as Hashtable;
		// Both page values come from the reply. A page above 1 that is within totalPage appends
		// rows; page 1, or a page beyond totalPage, rebuilds the list. For example, totalPage 3
		// with currPage 2 appends, and currPage 1 replaces.
		totalPage = Convert.ToInt32(dataHash["totalPage"]);
		currPage = Convert.ToInt32 (dataHash["currPage"]);
		if (Convert.ToInt32 (dataHash["totalPage"]) >= currPage && currPage != 1)
		{
			AddNewDatas((List<object>)dataHash["itemList"]);
		}
		else
		{
			// The list is emptied before the new rows are set.
			dragList.setListData(new List<object>());
			dragList.setListData(dataHash["itemList"] as List<object>);

			if((dataHash["itemList"] as List<object>).Count > 0)
			{
				textTips.gameObject.SetActive(false);
				// With fewer than 3 rows the drag panel is disabled, so a short list does not
				// scroll.
				dragList.uiDPanel.enabled = (dataHash["itemList"] as List<object>).Count < 3 ? false : true;
			}
			else
			{
				// An empty reply shows the no-results tip in place of rows.
				textTips.gameObject.SetActive(true);
			}
		}
	}
	
	private void AddNewDatas (List<object> arr)
	{
		if (arr != null && arr.Count > 0)
		{
			// currPage was already set from the reply, so only the rows are added here.
			dragList.addNewData(arr);
		}
	}
	
	public void init ()
	{		
		if (!IsCreated) initUI ();

		AuctionWindow.instance.auctionPanel = this;
	}
	
	/// <summary>
	/// Handles the select flag and child count from a category cell. When the flag is set it
	/// searches from page 1; in both cases it finds the selected cell's index and moves every cell
	/// below it by count times cellHeight, down when selected and back up when unselected. For
	/// example, 4 sub types with a cellHeight of 55 move the cells 220.
	/// </summary>
	internal void OnChangeMainType(object obj)
	{
		if(!IsMainDragComplete)return;
		Hashtable selectHash = obj as Hashtable;
		if(Convert.ToBoolean(selectHash["select"]))
		{
			currPage = 1;
			SendMsg();
		}
		int count = mainDragList.getTileList.cellList.Count;
 		int index = 0;
		for (int i = 0; i < count; i ++)
		{
			cell = mainDragList.getTileList.cellList[i] as AuctionTypeCell;
			// Cells are matched by name; if none matches, index stays 0 and every cell from 1
			// onward moves.
			if (cell.name == selectMainType.name)
			{
				index = i;
				break;
			}
		}
		tweenHeight = Convert.ToInt32(selectHash["count"]) *mainDragList.cellHeight ;

		for (int i = index + 1; i < count; i ++)
		{
			cell = mainDragList.getTileList.cellList[i] as AuctionTypeCell;
			if(Convert.ToBoolean(selectHash["select"]))
			{
				cell.transform.localPosition = new Vector3(0, cell.transform.localPosition.y - tweenHeight, 0);					
			}
			else
			{
				cell.transform.localPosition = new Vector3(0, cell.transform.localPosition.y + tweenHeight, 0);
				// Unselecting clears selectMainType so OnPositioned will not reselect it.
				selectMainType = null;
			}
		}
		
	}
			
	/// <summary>
	/// Resends the last search; searchData is first filled by the SendMsg call at the end of
	/// initUI.
	/// </summary>
	internal  void refreshList()
	{
		AppFacade.getInstance ().SendNotification ("sAuctionSearchInfo", searchData);
	}
	
	/// <summary>
	/// Resets the shared statics so that the next time the panel opens, it starts with no category,
	/// no sub item and category clicks blocked until layout ends.
	/// </summary>
	public void dispose()
	{
		mainType = 0;
		subType = 0;
		IsMainDragComplete = false;
		subItem = null;
		if (textTips != null) 
		{
			textTips.text = "";
			textTips = null;
		}
		if (this.mainDragList != null)
		{
			this.mainDragList.dispose();
			this.mainDragList = null;
		}
		if (this.dragList != null) 
		{
			this.dragList.dispose();
			this.dragList = null;
		}
		if (cell != null)
		{
			cell.clean();
			cell = null;
		}
		if (selectMainType != null)
		{
			selectMainType.clean();
			selectMainType = null;
		}
	}
	
	public bool isCreated ()
	{
		return true;
	}
	
	public string getTitle ()
	{
		return LanUtil.getValue("100300");
	}

	public string getEnglishTitle ()
	{
		return "AuctionPanel";
	}

	
	
}
