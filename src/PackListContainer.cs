using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The bag's cells in pages of 20 (5 by 4) that are swiped sideways: each page (PackListItem)
/// makes its cells, then the container shows the bag's items in them (by cell, or in a row for
/// the equipment and item tabs), closed cells behind the opened ones, locks, cooldowns and the
/// sale mode, with a sort (or sale) button and the player's money.
/// </summary>
public class PackListContainer : MonoBehaviour
{
	protected const int PER_PAGE = 20;

	public int currPage = 1;
	public float StartPositionX = -2f;
	public float EndPositionX = 1.3f;

	protected Dictionary<string, PackImage> cellList = new Dictionary<string, PackImage> ();
	protected Dictionary<string, PackCellImage> bgArr = new Dictionary<string, PackCellImage> ();
	protected DragList dragList;
	protected Button sortBtn;

	private Hashtable lockMap = new Hashtable ();
	private Dictionary<string, CoolDownVO> coolMap = new Dictionary<string, CoolDownVO> ();
	private UIPanel bgContain;
	private UISprite packBg;
	private Vector4 v = new Vector4 (180f, -158f, 460f, 390f);
	private int depth = 0;
	private int cellClickType = 0;
	private int _currDataIndex = 0;
	private int listItemIndex = 0;
	private bool isSetName = false;
	private Button saleBtn;
	private MoneyLabel copperLabel;
	private MoneyLabel goldLabel;

	/// <summary>Pages of the list; pack type sent by the sort button.</summary>
	protected virtual int maxPage { get { return 6; } }
	protected virtual int packType { get { return 2; } }

	/// <summary>Items shown, by cell index.</summary>
	protected virtual IDictionary getData ()
	{
		return PackListUtil.getInstance ().getDataProvides (_currDataIndex);
	}

	/// <summary>Cells opened so far; the cells after them are closed.</summary>
	protected virtual int openCounts { get { return PackListUtil.getInstance ().packCounts; } }

	protected virtual void setPageCell ()
	{
		dragList.setCell<PackListItem> (350, 448, 1, 1, 55f, -145);
	}

	void Start ()
	{
		bgContain = NGUITools.AddChild<UIPanel> (gameObject);
		bgContain.name = "loadImagePanel";
		bgContain.transform.localPosition = new Vector3 (0f, 0f, 0.1f);
		packBg = UICreate.createUISprite (bgContain.gameObject, "defaultBaseboard1", v.x, v.y);
		packBg.SetDimensions ((int)v.z, (int)v.w);
		packBg.depth = 0;
		gameObject.AddComponent<UIPanel> ();
		dragList = new DragList (gameObject, new Vector4 (51, -157, 446, 384), DragList.Vertical, "dragList");
		dragList.isHorizontalPage = true;
		setPageCell ();
		dragList.setLocation (128, (int)StartPositionX, -2);
		dragList.pageScrollCallBack = pageCall;
		dragList.showPageDot (new Vector3 (16, -338, 0), 30);
		dragList.setBarVisible (false);
		List<object> pages = new List<object> ();
		for (int i = 0; i < maxPage; i++)
			pages.Add (null);
		dragList.setListData (pages);
		copperLabel = UICreate.createMoneyLabel (gameObject, 1, 40f, -392f);
		goldLabel = UICreate.createMoneyLabel (gameObject, 3, 40f, -422f);
		setDepth (depth);
		if (isSetName) {
			isSetName = false;
			setName ();
		}
	}

	public void setDepth (int d)
	{
		depth = d;
		if (bgContain == null)
			return;
		bgContain.depth = d;
		GetComponent<UIPanel> ().depth = d + 1;
		dragList.depth = d + 1;
	}

	public void setPackBg (Vector4 bgRect)
	{
		v = bgRect;
		if (packBg != null) {
			packBg.transform.localPosition = new Vector3 (v.x, v.y);
			packBg.SetDimensions ((int)v.z, (int)v.w);
		}
	}

	/// <summary>Title over the cells.</summary>
	public void setName ()
	{
		if (bgContain == null) {
			isSetName = true;
			return;
		}
		UISprite titleBg = UICreate.createUISprite (bgContain.gameObject, "titleBg1", 185, 44);
		titleBg.depth = 1;
		titleBg.SetDimensions (216, 30);
		UILabel title = UICreate.createLabel (bgContain.gameObject, LanUtil.getValue (110413), 145, 42);
		title.depth = 2;
		title.effectStyle = UILabel.Effect.None;
	}

	public void updateMoney ()
	{
		if (copperLabel != null)
			copperLabel.changeMoney (1);
		if (goldLabel != null)
			goldLabel.changeMoney (3);
	}

	/// <summary>The sort button, or with isSale the sale button; isRemove takes the sale button away.</summary>
	public void setIsAllSale (bool isSale, bool isRemove = false)
	{
		if (isRemove) {
			if (saleBtn != null)
				Destroy (saleBtn.gameObject);
			saleBtn = null;
		} else if (isSale) {
			if (saleBtn == null) {
				saleBtn = UICreate.createButton (gameObject, LanUtil.getValue (100223), 269, -362, 80, 50, 24);
				saleBtn.setText (LanUtil.getValue (100223));
				saleBtn.name = "saleBtn";
				saleBtn.onClick = onSaleClick;
			}
		} else {
			createSortBtn ();
		}
	}

	protected void createSortBtn ()
	{
		if (sortBtn != null)
			return;
		sortBtn = UICreate.createButton (gameObject, LanUtil.getValue (100201), 345, -395, 125, 60, 24);
		sortBtn.setText (LanUtil.getValue (100201));
		sortBtn.name = "sortBtn";
		sortBtn.onClick = onSortClick;
	}

	/// <summary>While an offer lies in a trade the bag may not be sorted.</summary>
	public void setTrade (bool canSort)
	{
		if (sortBtn != null)
			sortBtn.enable = canSort;
	}

	private void onSortClick (GameObject go)
	{
		if (lockMap.Count > 0) {
			OperateAlert.getInstance ().show (LanUtil.getValue ("100202"));
			return;
		}
		currPage = 1;
		dragList.jumpToPage (1, false);
		AppFacade.getInstance ().SendNotification ("sPackSort", packType);
	}

	/// <summary>First click: choose items to sell; with some chosen: sell them; else: leave the mode.</summary>
	private void onSaleClick (GameObject go)
	{
		string text = saleBtn.getText ();
		if (text == LanUtil.getValue (100223)) {
			saleBtn.setText (LanUtil.getValue (100204));
			PackUtil.getInstance ().isAllSale = true;
			showSaleState (true);
		} else if (text == LanUtil.getValue (100203)) {
			AppFacade.getInstance ().SendNotification ("sSaleAllItem");
		} else {
			updateSale (-1);
		}
	}

	/// <summary>0 nothing chosen, -1 leave the sale mode, more: the number chosen.</summary>
	public void updateSale (int saleCount)
	{
		if (saleBtn == null)
			return;
		if (saleCount == 0) {
			saleBtn.setText (LanUtil.getValue (100204));
		} else if (saleCount == -1) {
			saleBtn.setText (LanUtil.getValue (100223));
			PackUtil.getInstance ().isAllSale = false;
			PackUtil.getInstance ().allSaleList.Clear ();
			showSaleState (false);
		} else {
			saleBtn.setText (LanUtil.getValue (100203));
		}
	}

	/// <summary>Items without a shop price cannot be sold: they stay locked in sale mode.</summary>
	private void showSaleState (bool isSale)
	{
		foreach (PackImage img in cellList.Values) {
			if (img.isEmpty) {
				img.showSaleState (false, false);
				continue;
			}
			img.showSaleState (isSale, PackUtil.getInstance ().allSaleList.ContainsKey (img.index));
			ToolVO vo = img.Value as ToolVO;
			setCellLock (img.index, isSale && vo != null && vo.sysPrice == 0);
		}
	}

	/// <summary>A page reports its cells; when all have, the first page is shown.</summary>
	public void listItemInitOver ()
	{
		listItemIndex++;
		if (listItemIndex < maxPage || dragList == null)
			return;
		collectCells ();
		setPackItemsData (cellClickType, 1, _currDataIndex);
		if (PackUtil.getInstance ().openPackPage > 1) {
			currPage = PackUtil.getInstance ().openPackPage;
			initPage (currPage);
			dragList.jumpToPage (currPage, false);
			PackUtil.getInstance ().openPackPage = -1;
		}
		initPage (currPage + 1);
	}

	private void collectCells ()
	{
		foreach (ListCell page in dragList.getTileList.cellList) {
			List<PackImage> images;
			List<PackCellImage> bgs;
			getPageCells (page, out images, out bgs);
			if (images != null)
				foreach (PackImage img in images)
					cellList [img.name] = img;
			if (bgs != null)
				foreach (PackCellImage bg in bgs)
					bgArr [bg.name] = bg;
		}
	}

	protected virtual void getPageCells (ListCell page, out List<PackImage> images, out List<PackCellImage> bgs)
	{
		PackListItem item = page as PackListItem;
		images = item != null ? item.celllist : null;
		bgs = item != null ? item.bgarr : null;
	}

	protected virtual bool isPageInit (ListCell page)
	{
		PackListItem item = page as PackListItem;
		return item == null || item.isInit ();
	}

	protected virtual void initThisPage (ListCell page)
	{
		(page as PackListItem).initThisPage ();
	}

	/// <summary>Makes the cells of a page (1-based) not made yet, and shows it.</summary>
	private void initPage (int page)
	{
		if (dragList == null || page < 1 || page > dragList.getTileList.cellList.Count)
			return;
		ListCell item = dragList.getTileList.cellList [page - 1];
		if (isPageInit (item))
			return;
		initThisPage (item);
		collectCells ();
		setPackItemsData (cellClickType, page, _currDataIndex);
	}

	private void pageCall (int page, bool isDiff = true)
	{
		if (!isDiff)
			return;
		currPage = page;
		initPage (page);
		initPage (page + 1);
	}

	/// <summary>
	/// Shows the items in the cells: windowType is the cells' click type, page 0 all pages, and
	/// dataIndex the tab (0 every item by its cell, others in a row).
	/// </summary>
	public void setPackItemsData (int windowType = 0, int page = 0, int dataIndex = 0)
	{
		if (windowType > 0)
			cellClickType = windowType;
		_currDataIndex = dataIndex;
		if (cellList.Count == 0)
			return;
		IDictionary data = getData ();
		List<int> keys = new List<int> ();
		if (data != null)
			foreach (object k in data.Keys)
				keys.Add (System.Convert.ToInt32 (k));
		keys.Sort ();
		int min = page > 0 ? (page - 1) * PER_PAGE : 0;
		int max = page > 0 ? page * PER_PAGE : maxPage * PER_PAGE;
		int open = openCounts;
		for (int i = min; i < max; i++) {
			IToolVO vo = null;
			if (data != null) {
				if (_currDataIndex == 0)
					vo = data.Contains (i) ? data [i] as IToolVO : null;
				else if (i < keys.Count)
					vo = data [keys [i]] as IToolVO;
			}
			PackImage img;
			if (cellList.TryGetValue ("cell" + i, out img)) {
				img.cellType = cellClickType;
				img.Value = vo;
				img.gameObject.SetActive (vo != null);
				checkCellState (img);
			}
			PackCellImage bg;
			if (bgArr.TryGetValue ("bg" + i, out bg)) {
				bg.index = i;
				bg.cellType = cellClickType;
				bg.packType = packType;
				bg.bgType = _currDataIndex != 0 || i < open ? 1 : 2;
			}
		}
	}

	/// <summary>The bag changed (it is already updated): the shown cells follow.</summary>
	public void updateItems (UpdateVO vo)
	{
		setPackItemsData (cellClickType, 0, _currDataIndex);
	}

	/// <summary>More cells were opened.</summary>
	public void changePackCounts ()
	{
		setPackItemsData (cellClickType, 0, _currDataIndex);
	}

	private void checkCellState (PackImage img)
	{
		if (img.Value == null)
			return;
		img.lockImg (lockMap.Contains (img.Value.index));
		CoolDownVO cool;
		if (coolMap.TryGetValue (img.Value.id, out cool))
			img.showCool (cool.percent, cool.elapsedTime, cool.totalTime);
	}

	public void setCellLock (int index, bool isLock)
	{
		if (isLock)
			lockMap [index] = index;
		else
			lockMap.Remove (index);
		foreach (PackImage img in cellList.Values)
			if (img.Value != null && img.Value.index == index)
				img.lockImg (isLock);
	}

	/// <summary>Cooldown of the items of an id (percent done); 100 ends it.</summary>
	public void setCellCoolDown (string id, int percent, int remainTime, int totalTime)
	{
		CoolDownVO cool = new CoolDownVO ();
		cool.id = id;
		cool.percent = percent;
		cool.elapsedTime = totalTime - remainTime;
		cool.totalTime = totalTime;
		if (percent >= 100)
			coolMap.Remove (id);
		else
			coolMap [id] = cool;
		foreach (PackImage img in cellList.Values)
			if (img.Value != null && img.Value.id == id)
				img.showCool (percent, cool.elapsedTime, totalTime);
	}

	/// <summary>Ids of the items still cooling.</summary>
	public List<string> getCoolId ()
	{
		return new List<string> (coolMap.Keys);
	}

	/// <summary>What opening the closed cell costs.</summary>
	public void setUnUSEBGCoolDown (int index, int cost, int moneyType = 3)
	{
		PackCellImage bg;
		if (bgArr.TryGetValue ("bg" + index, out bg)) {
			bg.money = cost;
			bg.moneyType = moneyType;
		}
	}

	public int currDataIndex {
		get { return _currDataIndex; }
		set { _currDataIndex = value; }
	}

	public void dispose ()
	{
		foreach (PackImage img in cellList.Values)
			img.Clean ();
		cellList.Clear ();
		bgArr.Clear ();
		if (dragList != null) {
			dragList.dispose ();
			dragList = null;
		}
		listItemIndex = 0;
		PackUtil.getInstance ().packListIndex = 0;
		WarehouseUtil.initTimes = 0;
		PackUtil.getInstance ().initPageIndex = 1;
		PackUtil.getInstance ().openPackPage = -1;
	}
}
