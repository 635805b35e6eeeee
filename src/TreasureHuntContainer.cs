/*
 * Shows a paged grid of treasure hunt stock items, plus a grouped item list cell, its data holder
 * and the mediator that forwards server replies to the window. At Start, TreasureHuntContainer
 * builds a DragList with one WarehouseItem page per placeholder. Each page calls listItemInitOver;
 * after the last one reports, every page's cells and backgrounds go into name-keyed dictionaries
 * and page 1 is filled from TreasureHuntUtil.treasureHuntStock. Later pages are initialized on
 * delayed Invoke calls or on page-scroll callbacks. updateItems applies add and remove updates to
 * the shared stock and redraws when needed, and lockMap keeps cell locks for items that are not
 * currently shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using System;

public class TreasureHuntContainer: MonoBehaviour
{


    public TreasureHuntContainer()
    {
    }

    /// <summary>
    /// Every cell from every initialized page, keyed by GameObject name; setPackItemsData looks
    /// cells up as "cell" plus the global item index.
    /// </summary>
    private Dictionary<string, PackImage> cellList;
    /// <summary>
    /// Background cells keyed by name; lookups build the key with LanUtil.StringProfile("bg",
    /// index).
    /// </summary>
    private Dictionary<string, PackCellImage> bgArr;
    /// <summary>
    /// Item index mapped to the same index for every locked item; its count is what checkLock
    /// tests.
    /// </summary>
    private Hashtable lockMap;
    /// <summary>
    /// CoolDownVO entries keyed by item id, read when a cell is filled.
    /// </summary>
    private Hashtable coolMap;

    private PackImage _chooseItem;

    /// <summary>
    /// Scratch references overwritten by each lookup method, so they only hold the result of the
    /// latest call.
    /// </summary>
    private PackImage tempImg;
    private PackCellImage tempBG;

    private bool isSetName = false;

    private UIPanel bgContain;

    private UIPanel imageContain;

    int perColNum = 0;
    int perRowNum = 0;
    /// <summary>
    /// Cells per page, set in Awake to 5 * 4 = 20 and used for all page range arithmetic.
    /// </summary>
    private int _perPageNum = 0;

    /// <summary>
    /// Page numbers are 1-based here and in initNextPage.
    /// </summary>
    public int currPage = 1;

    /// <summary>
    /// 0 makes updateItems redraw on any matching change, and picks bgType 0 or 2 for trailing
    /// cells in setPackItemsData.
    /// </summary>
    private int _currDataIndex = 0;

    private Button sortBtn;
    private Button saleBtn;

    private int depth;//默认深度：0

    private DragList dragList;

    private UISprite packBg;

    /// <summary>
    /// x and y position the background sprite, and z and w are its width and height.
    /// </summary>
    private Vector4 v = new Vector4(180f, -158f, 460f, 390f);

    private float timeTouchPhaseEnded = 0f;
    private float inertiaDuration = 0.5f;

    /// <summary>
    /// Number of page placeholders handed to dragList, and also the number of listItemInitOver
    /// calls to wait for.
    /// </summary>
    private int maxPage = 10;

    public float StartPositionX = -2f;
    public float EndPositionX = 1.3f;

    /// <summary>
    /// Lets PageCall skip its first page-1 callback, because listItemInitOver has already filled
    /// page 1.
    /// </summary>
    private bool isFirstTime = true;

	private static string bgStr="bg";


	/// <summary>
	/// Cancels the pending initSecondPage so it cannot run after dragList is released. It also
	/// resets the shared PackUtil and WarehouseUtil state, so the next opening starts on page 1
	/// with no jump target (-1).
	/// </summary>
	public void dispose()
	{
		CancelInvoke ("initSecondPage");

		if (packBg != null)
			packBg = null;

		if (_chooseItem != null)
			_chooseItem.Clean ();
		if (tempImg != null)
			tempImg.Clean ();
		if (tempBG != null)
			tempBG.Clean ();

 		if(sortBtn !=null)
		{
            sortBtn = null;
		}


		if (dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}

		listItemIndex = 0;

		WarehouseUtil.initTimes=0;
		PackUtil.getInstance().initPageIndex =1;
        PackUtil.getInstance().openPackPage = -1;
	}
	
	/// <summary>
	/// Runs before Start, so perPageNum is ready before any page is filled.
	/// </summary>
	void Awake()
	{
		perColNum = 5;
		perRowNum = 4;

		_perPageNum = perColNum * perRowNum;

	}





	/// <summary>
	/// Depth is stored even before the panels exist; Start calls setDepth(depth) again once they
	/// do. Images and list sit one level above the background.
	/// </summary>
	public void setDepth(int d){

		depth = d;

        if (bgContain != null)
        {
			bgContain.depth = d;
			imageContain.depth = d + 1;
            dragList.depth = d + 1;
		}


	}

	private void Start() 
	{

		bgContain = NGUITools.AddChild<UIPanel>(gameObject);
		bgContain.name = "loadImagePanel";

        bgContain.transform.localPosition = new Vector3(0, 0, 0.1f);
		bgContain.transform.localScale = Vector3.one;

		packBg = UICreate.createUISprite (bgContain.gameObject,"defaultBaseboard1",v.x,v.y);

		packBg.SetDimensions ((int)v.z,(int)v.w);
		
		packBg.depth = 0;

		gameObject.transform.localScale = new Vector3(1, 1, 1);

        lockMap = new Hashtable();

        coolMap = new Hashtable();

		bgArr = new Dictionary<string, PackCellImage>();
		cellList = new Dictionary<string, PackImage>();

        imageContain = gameObject.AddComponent<UIPanel>();

		// The list scrolls vertically but pages horizontally, with one WarehouseItem per data
		// entry (a 1x1 cell layout), and scroll changes are reported to PageCall.
		if (dragList == null) {

			dragList = new DragList(gameObject,new Vector4(51,-157,446,384),DragList.Vertical,"dragList");
			dragList.isHorizontalPage = true;

			dragList.setCell<WarehouseItem>(350,448,1,1,55f,-145);
			dragList.setLocation(128, -2, -2);


            dragList.pageScrollCallBack = PageCall;

            dragList.showPageDot(new Vector3(16, -338, 0), 30);

            dragList.depth = 0;
            dragList.setBarVisible(false);
        }

		// Entries are null placeholders; only their count matters, giving maxPage pages.
		List<object> list = new List<object>();

		for (int i = 0; i < maxPage; i++) {

			list.Add (null);
		}


		dragList.setListData(list);

		Button helpBtn = UICreate.createButton (gameObject, LanUtil.getValue (110418), 190, -392, 125, 60, 24);

        helpBtn.name = "sortBtn" ;
        helpBtn.setSize(125, 60);
        helpBtn.effectStyle(UILabel.Effect.None, Color.white);

        // Asks the server to take out item 0 with opt 1, requests fresh stock info 0.1s later, and
        // returns the view to page 1. This button is not stored in the sortBtn field.
        helpBtn.onClick = (GameObject go) => {

            Hashtable data = new Hashtable();
            data["opt"] = 1;
            data["item_index"] = 0;

            AppFacade.getInstance().SendNotification("sTakeOutTreasureunt", data);

            Invoke("refresh", 0.1f);

            gotoPage1();
        };

		setDepth(depth);

		// setName was called before the panel existed, so its work is applied now.
		if (isSetName) {

			isSetName = false;
			setName();
		}
	}


	/// <summary>
	/// Setting openPackPage to 1 makes initJumpNextPage, 0.8s later, initialize page 2 and then
	/// clear the jump target.
	/// </summary>
	void gotoPage1(){

		currPage = 1;
		PackUtil.getInstance().openPackPage = 1;
		initNextPage(currPage);
		dragList.jumpToPage(currPage,false);

		Invoke ("initJumpNextPage", 0.8f);
	}


    void refresh()
    {
        AppFacade.getInstance().SendNotification("sTreasureHuntStockInfo");
    }

    /// <summary>
    /// The values are stored even when the sprite is not yet created, because Start reads v to
    /// build it.
    /// </summary>
    public  void setPackBg(Vector4 _v)
    {
        v = _v;

		if (packBg != null) {

			packBg.transform.localPosition = new Vector3 (v.x, v.y);

            packBg.SetDimensions((int)v.z, (int)v.w);

		}
    }



    /// <summary>
    /// Adds the title label and its backdrop to the background panel. If Start has not run yet, it
    /// only sets isSetName so that Start calls this again.
    /// </summary>
    public void setName()
    {
        if (bgContain != null)
        {
			var useLabel=UICreate.createLabel(bgContain.gameObject, LanUtil.getValue(112105), 145, 42);
            useLabel.fontSize = 20;
            useLabel.effectStyle = UILabel.Effect.None;
			
			var titleBg=UICreate.createUISprite(bgContain.gameObject,"titleBg1",185,44);
			titleBg.depth = 1;
			titleBg.SetDimensions(216,30);

            if (sortBtn != null)
            {
                sortBtn.transform.localPosition = new Vector3(341, -392, 0);
            }

        }
        else
            isSetName = true;
    }

    /// <summary>
    /// Window type, kept while setPackItemsData receives 0. 1 applies the auction lock and 11
    /// applies the bound-item lock in setPackItemLock.
    /// </summary>
    int cellClickType = 0;

    /// <summary>
    /// When the page changed, this initializes the current and next page and refills the current
    /// one. For example, scrolling to page 3 runs initNextPage(3), initNextPage(4), then
    /// setPackItemsData(type, 3, 0). It always reapplies the all-sale marks afterwards.
    /// </summary>
    private void PageCall(int page, bool isDiff = true)
    {
        if (isDiff)
        {
            currPage = page;
            if (!isFirstTime || page > 1)
            {
                initNextPage(currPage);
                initNextPage(currPage + 1);
                setPackItemsData(cellClickType, currPage, 0);
            }
            isFirstTime = false;
        }

        moveCellList(page);

    }

    /// <summary>
    /// isRemove destroys the sale button, isSale creates it once, and any other call creates the
    /// sort button once.
    /// </summary>
    public void setIsAllSale(bool isSale,bool isRemove = false)
    {
        if (isRemove)
        {

            if (saleBtn != null)
            {

                UnityEngine.Object.Destroy(saleBtn.gameObject);
            }

        }
        else if (isSale)
        {
            if (saleBtn == null)
            {

				saleBtn = UICreate.createButton(gameObject, LanUtil.getValue(100223), 269, -362, 80, 50, 24);
                saleBtn.onClick = onSaleClick;
            }
        }
        else
        {
            if (sortBtn == null)
            {
                sortBtn = UICreate.createButton(gameObject, LanUtil.getValue(100201), 345, -395, 125, 60, 24);

                sortBtn.setSize(125, 60);
                sortBtn.FontSize = 28;
                sortBtn.effectStyle(UILabel.Effect.None, Color.white);

                sortBtn.onClick = onBtnClick;
            }
        }
    }

    /// <summary>
    /// The button text acts as the state. From the start text it switches to select mode, turns
    /// all-sale on and locks unpriced cells; from the select text it calls updateSale(-1) to
    /// revert. The third test is a separate if, so it only sends sSaleAllItem when updateSale has
    /// set the confirm text.
    /// </summary>
    void onSaleClick(GameObject gameObject)
    {
        if (saleBtn.getText() == LanUtil.getValue(100223))
        {
            saleBtn.setText(LanUtil.getValue(100204));
            PackUtil.getInstance().isAllSale = true;
            showSaleState(true);
            setShopCellLock(true);
        }
        else if (saleBtn.getText() == LanUtil.getValue(100204))
        {
            updateSale(-1);
            setShopCellLock(false);
        }
        if (saleBtn.getText() == LanUtil.getValue(100203))
        {
            AppFacade.getInstance().SendNotification("sSaleAllItem");
        }

    }

    /// <summary>
    /// Cells that have no value or are marked empty get the sale marker hidden, while filled cells
    /// get isSale.
    /// </summary>
    void showSaleState(bool isSale)
    {
        foreach (KeyValuePair<string, PackImage> kv in cellList)
        {
            if (kv.Value == null || kv.Value.Value == null || kv.Value.isEmpty)
            {
                kv.Value.showSaleState(false, false);
            }
            else
            {
                kv.Value.showSaleState(isSale, false);
            }
        }
    }

    /// <summary>
    /// Sorting is refused while any cell is locked. Otherwise the view goes to page 1 and pack type
    /// 8 is sent, the same type updateItems accepts.
    /// </summary>
    void onBtnClick(GameObject gameObject)
    {
        if (checkLock()) return;

        gotoPage1();
        AppFacade.getInstance().SendNotification("sPackSort", 8);
    }

    /// <summary>
    /// After a page change in all-sale mode, unpriced cells are locked again and each filled cell
    /// is told whether its item index is already in allSaleList.
    /// </summary>
    void moveCellList(int page)
    {

        if (PackUtil.getInstance().isAllSale)
        {
            setShopCellLock(true);
            foreach (KeyValuePair<string, PackImage> kv in cellList)
            {
                if (kv.Value == null || kv.Value.Value == null || kv.Value.isEmpty)
                {
                    kv.Value.showSaleState(false, false);
                }
                else
                    kv.Value.showSaleState(true, PackUtil.getInstance().allSaleList.ContainsKey(kv.Value.Value.index));
            }
        }
    }
#region 锁

    /// <summary>
    /// A single locked cell is enough to block the action and show the alert.
    /// </summary>
    bool checkLock()
    {
        if (getLockCount() > 0)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100202"));

            return true;
        }
        return false;
    }

    /// <summary>
    /// Types other than 1 and 11 leave existing locks unchanged.
    /// </summary>
    void setPackItemLock()
    {
        switch (cellClickType)
        {
            case 1://寄售

                setAuctionSaleLock();
                break;
            case 11://绑定，不可寄售


                setCellBlack();
                break;

        }
    }

    /// <summary>
    /// Only items with sysPrice 0 take isLock, and priced items are always unlocked. This casts the
    /// value to ToolVO.
    /// </summary>
    void setShopCellLock(bool isLock)
    {
        foreach (KeyValuePair<string, PackImage> kv in cellList)
        {
            if (!kv.Value.isEmpty)
            {
                if ((kv.Value.Value as ToolVO).sysPrice == 0)
                    setCellLock(kv.Value.index, isLock);
                else
                    setCellLock(kv.Value.index, false);
            }

        }
    }

    /// <summary>
    /// Bound items are masked and locked, and every other filled cell is unlocked.
    /// </summary>
    void setCellBlack()
    {
        foreach (KeyValuePair<string, PackImage> kv in cellList)
        {
            if (!kv.Value.isEmpty)
            {
                if (kv.Value.Value.bind == ToolUtil.BINDED)
                {

                    kv.Value.initMasktexture();

                    setCellLock(kv.Value.index, true);
                }
                else
                    setCellLock(kv.Value.index, false);
            }
        }
    }

#endregion

	/// <summary>
	/// Counts finished page initializations toward maxPage; dispose resets it.
	/// </summary>
	int listItemIndex=0;

	/// <summary>
	/// Returns until the maxPage-th call, so with 10 pages only the tenth call continues. It then
	/// registers all pages' cells and backgrounds, fills page 1 and starts the guide. After that it
	/// either jumps to the stored openPackPage and initializes the page after it 0.8s later, or
	/// initializes page 2 after 0.8s.
	/// </summary>
	public void listItemInitOver()
	{
		listItemIndex++;

		if (listItemIndex < maxPage)
			return;


		int len=dragList.getTileList.cellList.Count;

		for (int i = 0; i < len; i++) {

			var warehouseItem = dragList.getTileList.cellList[i] as WarehouseItem;
			var _cellList= warehouseItem.celllist;
			var _bgArr = warehouseItem.bgarr;

			int count=_cellList.Count;

			for (int j = 0; j < count; j++) {

				if(!cellList.ContainsKey(_cellList[j].name))
					cellList.Add(_cellList[j].name,_cellList[j]);

			}


			count=_bgArr.Count;

			for (int j = 0; j < count; j++) {
				
				if(!bgArr.ContainsKey(_bgArr[j].name))
					bgArr.Add(_bgArr[j].name,_bgArr[j]);
				
			}

		}

		setPackItemsData (cellClickType, 1, 0);
        ShowNewbie();


        if (PackUtil.getInstance ().openPackPage != -1) {

			currPage = PackUtil.getInstance ().openPackPage;

			initNextPage(currPage);
			dragList.jumpToPage(currPage,false);

			Invoke ("initJumpNextPage", 0.8f);

		}else{

			Invoke ("initSecondPage", 0.8f);
			
		}


	}

	/// <summary>
	/// Relies on openPackPage still holding the jump target. Clearing it afterwards makes later
	/// openings take the page-2 path.
	/// </summary>
	void initJumpNextPage(){

		initNextPage (PackUtil.getInstance ().openPackPage + 1);
		PackUtil.getInstance ().openPackPage = -1;

	}

	void initSecondPage(){

		initNextPage (2);
	}

	/// <summary>
	/// Takes a 1-based page and ignores numbers below 1 or above the page count, so 11 with 10
	/// pages does nothing. A page is built and registered only once, guarded by isInit.
	/// </summary>
	void initNextPage(int pageIndex){

        if (dragList == null)
            return;

		if (dragList.getTileList == null || dragList.getTileList.cellList == null || pageIndex > dragList.getTileList.cellList.Count)
            return;

        if (pageIndex - 1 < 0)
            return;

		WarehouseItem warehouseItem = dragList.getTileList.cellList [pageIndex - 1] as WarehouseItem;

		if (!warehouseItem.isInit ()) {

			warehouseItem.initThisPage();

			var _cellList= warehouseItem.celllist;
			var _bgArr = warehouseItem.bgarr;

			int count=_cellList.Count;

			for (int j = 0; j < count; j++) {

				if(!cellList.ContainsKey(_cellList[j].name))
					cellList.Add(_cellList[j].name,_cellList[j]);
				
			}

			count=_bgArr.Count;

			for (int j = 0; j < count; j++) {
				
				if(!bgArr.ContainsKey(_bgArr[j].name))
					bgArr.Add(_bgArr[j].name,_bgArr[j]);
				
			}


			setPackItemsData(cellClickType,pageIndex,0);

		}

	}
	
#region 背包数据的展现

    /// <summary>
    /// 设置物品框里的物品
    /// </summary>
    public void setPackItemsData(int windowType = 0, int page = 0, int dataIndex = 0)
    {
		// 0 keeps the current cellClickType.
		if (windowType >0)
			cellClickType = windowType;

        if (dataIndex != currDataIndex)
			currDataIndex = dataIndex;

        // Nothing can be drawn until listItemInitOver or initNextPage has registered cells.
        if (cellList == null || cellList.Count == 0)
            return;


		// The stock is read by integer position dict[i], so item i is drawn in cell "cell" + i.
		IDictionary dict = TreasureHuntUtil.treasureHuntStock;

        if (dict != null)
		{

			
			int min = 0;
			
			int max = dict.Count;
			
			int rcount =0;

			int count = cellList.Count;

            int bgType = 1;

			// Worked example with 45 items and 20 per page: page 2 gives min 20, max 40, count 40.
			// Page 3 gives min 40, max 45, count 60, so cells 45 to 59 are hidden. Page 4 gives
			// min 60 and a negative _num clamped to 0, so only hiding runs. With page 0 the whole
			// stock is drawn.
			if (page > 0)
			{

				// Clears the background range of currPage, not of the page argument.
				resetAllBGValue (page);

				count = page * perPageNum;
				min = (page - 1) * perPageNum;

				int _num = dict.Count - min;

				_num = _num > perPageNum ? perPageNum : _num;

				max = min + (_num < 0 ? 0 : _num);

				rcount = min;
			}

			
			// Here rcount equals i, so each filled cell's background index is its own item
			// position, with bgType 1.
			for (int i = rcount; i < max; i++)
			{

				setCellValue("cell" + i, dict[i] as IToolVO, windowType);

				setBgData (rcount,bgType,i);
				
				rcount++;
			}
			
            //列表末尾
            for (int j = rcount; j < count; j ++)
            {

				// Cells past the last item are hidden. On data index 0, positions above 199 get
				// bgType 0 and the rest get 2. The last flag is true only for the position equal
				// to PackListUtil packCounts.
				setCellVisible ("cell" + j, false);

				
				if (currDataIndex == 0)
				{
					if (j > 199)
						bgType = 0;
					else
						bgType = 2;
				}
				else
				{
					bgType = 1;
				}

					setBgData (j, bgType, rcount,rcount==PackListUtil.getInstance().packCounts);

					rcount++;

            }

            // Locks are reapplied because cell values have just changed.
            setPackItemLock();

        }

    }
	
	/// <summary>
	/// Add updates are kept only for pack type 8. Each one is stored in the stock at update.index;
	/// if a shown cell holds that index its value is swapped, otherwise a full redraw is requested.
	/// Remove updates subtract from the stock and null entries that reach 0 or below; for example 3
	/// minus 3 gives null. A redraw follows when a shown cell empties and the data index matches.
	/// </summary>
	public void updateItems (UpdateVO vo)
	{

		if (vo == null)
			return;

		bool isFirstPage = 0 == currDataIndex ;

		bool isThisDataIndex = false;

		int _packType = -1;

		bool isReset = false;
        
		if (vo.type == UpdateConfig.ADD) {

			foreach (PackUpdateVO item in vo.uList) {
				
				PackUpdateVO update = item;
				
				_packType = update.packType;
				
				
				if (_packType != 8)
				{
					continue;
				}


				PLUUpdateItem s2CItemInfo = new PLUUpdateItem();
				s2CItemInfo.data = update;

              var t=  PackListUtil.getInstance().fillProp(s2CItemInfo);

				TreasureHuntUtil.treasureHuntStock[update.index]=t;

				PackImage cellImg = getCellValueByIndex(update.index);

				if(cellImg!=null)
				{
					cellImg.Value=TreasureHuntUtil.treasureHuntStock[update.index] as IToolVO;
				}
					
				else
				{
					//获取当前增加物品的类型
					isThisDataIndex = ToolUtil.getItemPackType(update.id) == currDataIndex?true:isThisDataIndex;

					// isThisDataIndex stays true once any update matched, so one matching item is
					// enough to redraw.
					if (isFirstPage || isThisDataIndex)
						isReset = true;
				}

            }

        }
        else {
			foreach (PackUpdateVO item in vo.uList) {

                PackUpdateVO update = item;

                (TreasureHuntUtil.treasureHuntStock[update.index] as IToolVO).counts -= update.count;

                if (!((TreasureHuntUtil.treasureHuntStock[update.index] as IToolVO).counts > 0))
                    TreasureHuntUtil.treasureHuntStock[update.index] = null;

				PackImage cellImg = getCellValueByIndex(update.index);

				// The cell's item id is copied into the update so the pack type check below can
				// run when the server sent no id.
				if(cellImg!=null && update.id==null)
				{
					update.id=cellImg.Value.id;
				}

				if(update==null || update.id==null)
                {
                 
                    continue;

                }

				isThisDataIndex = ToolUtil.getItemPackType(update.id) == currDataIndex?true:isThisDataIndex;

				// The stock entry has already been reduced above; this only reduces the shown
				// cell's count.
				bool delBg = delCellValueByIndex(update.index, update.count);

				if ((isFirstPage || isThisDataIndex) && delBg)
				{
					isReset=true;
				}

			}

		}

		if (isReset)
		{

			// Page 0 redraws every registered cell from the stock.
			setPackItemsData(cellClickType,0, 0);
		
		}
	}
	
	
	/// <summary>
	/// 根据索引获取对应的单元格
	/// </summary>
	/// <returns>The cellcell value by index.</returns>
	/// <param name="index">Index.</param>
	public PackImage getCellValueByIndex(int index)
	{
		// Linear scan of cellList that skips empty cells; the first cell whose item index matches
		// wins. Returns null when none matches.
		tempImg = null;


		foreach (KeyValuePair<string, PackImage> kv in cellList)
		{
			if(kv.Value==null || kv.Value.Value ==null)
				continue;


			if(kv.Value.Value.index ==index)
			{
				tempImg = kv.Value;

				break;
			}

		}

		if(tempImg == null ||tempImg.Value == null)
			return null;

		return tempImg;

	}

	/// <summary>
	/// 根据物品的ID查对应的单元格
	/// </summary>
	/// <returns>The cell value by id.</returns>
	/// <param name="id">Id.</param>
	public PackImage getCellValueByID(string id)
	{
		// Same scan as getCellValueByIndex but by item id, and returns null before any cell is
		// registered.
		if (cellList == null)
			return null;

		tempImg = null;

		foreach (KeyValuePair<string, PackImage> kv in cellList)
		{
			if(kv.Value==null || kv.Value.Value ==null)
				continue;

			if(kv.Value.Value.id ==id)
			{
				tempImg = kv.Value;
				
				break;
			}
			
		}

		if(tempImg == null ||tempImg.Value == null)
			return null;
		
		return tempImg;

	}


	/// <summary>
	/// 根据单元格名字 获取单元格信息
	/// </summary>
	/// <returns>The cell value by key.</returns>
	/// <param name="key">Key.</param>
	private PackImage getCellValueByKey(string key)
	{
		// Direct name lookup, giving null for unknown names.
		tempImg = null;
		
		if(!cellList.TryGetValue(key, out tempImg))
		{
			tempImg = null;
		}
		
		return tempImg;
		
	}
	
	/// <summary>
	/// 显示单元格里的物品
	/// </summary>
	/// <param name="key">Key.</param>
	public  void setCellValue(string key,IToolVO Value ,int cellType)
	{
		// A null Value clears the cell but still activates it. Lock and cooldown state are applied
		// only to real items.
		tempImg = getCellValueByKey(key);

		if(tempImg!=null)
		{
			tempImg.Value = Value;

			tempImg.cellType = cellType;

			if(Value !=null)
				checkCellState(tempImg);

			tempImg.gameObject.SetActive(true);
		}
		
	}

	private CoolDownVO tempCoolVO;

	/// <summary>
	/// A lock is shown when lockMap holds the item index; setCellLock stores the index as its own
	/// value, so the comparison matches. The cooldown is looked up by item id, and a missing id
	/// gives null from the Hashtable.
	/// </summary>
	void checkCellState(PackImage img)
	{
		if (img == null || img.Value == null)
			return;

		if (lockMap.Contains (img.Value.index)) {

			int tempIndex=(int)lockMap[img.Value.index];

			if(img.Value.index==tempIndex)
				img.lockImg(true);
			else
				img.lockImg(false);
				

		}
		 
		tempCoolVO=coolMap[img.Value.id] as CoolDownVO;

		if(tempCoolVO !=null){

			if(img.Value.id == tempCoolVO.id)
				img.showCool(tempCoolVO.percent,tempCoolVO.elapsedTime,tempCoolVO.totalTime);

		}
	}
	
	/// <summary>
	/// 根据索引删除信息框里的对应的物品
	/// </summary>
	/// <param name="index">Index.</param>
	public bool delCellValueByIndex(int index,int count)
	{
		// Reduces the shown count and returns true when it reaches 0 or below, for example 2 minus
		// 5 gives -3. Returns false when no shown cell holds the index.
		tempImg = getCellValueByIndex(index);
		
		if(tempImg !=null)
		{
			tempImg.counts -= count;
			
			if(tempImg.counts <=0)
			{
				return true;
			}
			else
				return false;
		}


			
		return false;
		
	}

	/// <summary>
	/// 重置所有的单元格
	/// </summary>
	public   void resetAllCellValue()
	{
		// Clears item values but not visibility, and drops the chosen item.
		foreach (KeyValuePair<string, PackImage> kv in cellList)
		{
			if(kv.Value.Value!=null)
				kv.Value.Value =null;
			
		}
		
		

		_chooseItem = null;

		
	}

	/// <summary>
	/// With page &gt; 0 only currPage's keys are cleared, for example currPage 2 clears bg20 to
	/// bg39, also bounded by bgArr.Count. Otherwise every background is cleared.
	/// </summary>
	public   void resetAllBGValue(int page)
	{

		if (page > 0) {

			int start=(currPage - 1) * perPageNum;
			int max =currPage * perPageNum;

			string key;

			for (int i =start;i < max && i < bgArr.Count; i++) {
				key=LanUtil.StringProfile("bg", i.ToString());

				if(bgArr.ContainsKey(key))
					bgArr [key].Value = null;
			}
			
		}else{
			foreach (KeyValuePair<string, PackCellImage> kv in bgArr)
			{
				kv.Value.Value = null;
				
			}
			
		}
	}


	/// <summary>
	/// 设置单元格显示与否
	/// </summary>
	/// <param name="key">Key.</param>
	public  void setCellVisible(string key,bool visible)
	{
		// The Unity object bool test also fails for a destroyed cell.
		tempImg = getCellValueByKey(key);
		if(tempImg)
		{
			tempImg.gameObject.SetActive(visible);
		}
	}



	/// <summary>
	/// 显示单元格是否被锁定
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="lockType">If set to <c>true</c> lock type.</param>
	public void setCellLock(int index,bool lockType)
	{
		// lockMap is updated even when no cell shows the index, so checkCellState can restore the
		// lock when the item is drawn later.
		tempImg = getCellValueByIndex (index);

		if(tempImg !=null)
		{
			tempImg.lockImg (lockType);
		}
 
		if (lockType) {
			lockMap[index] = index;
		}
		else
			lockMap.Remove (index);
	}
	
	
	/// <summary>
	/// 按页显示底图背景
	/// </summary>
	/// <param name="type">Type.</param>
	public void setBgData(int cellIndex,int type,int index,bool isShowUnuseEffect =false)
	{
        // Uses the same key form as resetAllBGValue; unknown keys are ignored.
        tempBG = null;

		string key=LanUtil.StringProfile(bgStr,cellIndex.ToString());

		PackCellImage temp;

		if(bgArr.TryGetValue(key,out temp))
		{
			tempBG=temp;
		}

        if (tempBG)
		{
			tempBG.bgType = type;

			tempBG.index = index;

			tempBG.cellType =cellClickType;

		}
	}

    /// <summary>
    /// 设置冷却
    /// </summary>
    public void setUnUSEBGCoolDown(int index, int cost, int moneyType = 3)
    {

        // Only the first background whose index matches gets the cost and money type; the default
        // type is 3.
        if (bgArr == null)
            return;

        foreach (KeyValuePair<string, PackCellImage> kv in bgArr)
        {
            tempBG = kv.Value;

            if (tempBG.index == index)
            {

                tempBG.money = cost;
                tempBG.moneyType = moneyType;


                break;
            }


        }


    }

    public void updateSale(int s)
    {

        // 0 shows the select text and -1 returns to the start text, turning all-sale off and
        // unlocking unpriced cells. Any other value shows the confirm text, and the next click
        // then sends sSaleAllItem.
        if (s == 0)
        {
			saleBtn.setText(LanUtil.getValue(100204));
        }
        else if (s == -1)
        {
			saleBtn.setText(LanUtil.getValue(100223));
            PackUtil.getInstance().isAllSale = false;
            showSaleState(false);

            setShopCellLock(false);
        }
        else
        {
			saleBtn.setText(LanUtil.getValue(100203));
        }
    }

	public int getLockCount()
	{
		return lockMap.Count;
	}

	public int currDataIndex {

		get{ return _currDataIndex;}

		set{ _currDataIndex = value;}
	}

	public int perPageNum{
		get{ return _perPageNum;}
	}


	/// <summary>
	/// Bound items, and items whose auction value is 0, are masked and locked, and every other
	/// filled cell is unlocked.
	/// </summary>
	public void setAuctionSaleLock()
	{
		foreach (KeyValuePair<string, PackImage> kv in cellList)
		{
			if (!kv.Value.isEmpty)
			{
				if (kv.Value.Value.bind == ToolUtil.BINDED || (kv.Value.Value as ToolVO).auction == 0)
				{
					kv.Value.initMasktexture();

					setCellLock(kv.Value.index, true);
				}
				else
					setCellLock(kv.Value.index, false);
			}
		}
	}

    /// <summary>
    /// While a guide runs, it targets the first cell of the first page. If that cell holds no item
    /// the guide ends; otherwise its item id is recorded and the guide is shown on it.
    /// </summary>
    void ShowNewbie()
    {


        if (NewBieUtil.IsGuiding() )
        {

            var page = dragList.getTileList.cellList[0] as WarehouseItem;


            if (page == null || page.celllist == null||page.celllist.Count<1)
            {

                DebugManager.LogError("first cell is null!");

            }
            else
            {

			var cell =page.celllist[0];

			if (cell == null || cell.Value == null) {

				NewBieUtil.GuideOver();

				return;

			}

            NewBieUtil.curGuideThingID = cell.Value.id;
            NewBieUtil.ShowGuiding(cell, null, 1, 0.01f);

            }

        }
    }

#endregion

}

/// <summary>
/// Renders one TreasureHuntListData entry: a title bar with the type name, then one block per voDic
/// key with its tools in rows of six.
/// </summary>
public class TreasureHuntListCell:DragListCell {


	private UILabel lblItemType;

	private UISprite titleBg;

	private UISprite titleFg;

	private TreasureHuntListData listData;

	private List<ToolImage> imageList;

	int startY=0;

	/// <summary>
	/// setData does its work only once per instance.
	/// </summary>
	private bool hasSet=false;

	private string typeName="";

	public override void clean()
	{
		base.clean ();
	}

	protected override void createChildren ()
	{
		base.createChildren ();
		
		titleFg=UICreate.createUISprite (gameObject, "titleBg1",126,80);
		
		titleFg.SetDimensions(240,30);
		
		titleFg.depth = 2;


		lblItemType=UICreate.createLabel (gameObject, typeName, 102, 79,100,30);
		
		lblItemType.fontSize = 24;
		lblItemType.effectStyle = UILabel.Effect.None;
		lblItemType.depth =3;
		
	}
	
	private void onAllClick(GameObject gameObject)
	{
		
	}

	/// <summary>
	/// After the one-time guard it starts the delayed position shift, builds the images, then picks
	/// the title text by type. Types outside the five cases keep the previous typeName.
	/// </summary>
	protected override void setData (object data)
	{
		if (hasSet)
			return;

		hasSet = true;

		base.setData (data);

		listData = data as TreasureHuntListData;

		StartCoroutine (setPosition ());

		createImage ();

		switch (listData.type) {
		case ToolType.Orange:
			typeName=LanUtil.getValue(110420);
			break;
		case ToolType.Purple:
			typeName=LanUtil.getValue (110421);
			break;
		case ToolType.Prop:
			typeName=LanUtil.getValue(110422);
			break;
		case ToolType.Jewel:
			typeName=LanUtil.getValue(110423);
			break;
		case ToolType.Mount:
			typeName=LanUtil.getValue(112107);
			break;
			
		}
		
		lblItemType.text = typeName;

	}


	/// <summary>
	/// Waits 0.5s and then lifts the cell by 97 * indent; an indent of 2 moves it up 194.
	/// </summary>
	IEnumerator setPosition(){

		yield return new WaitForSeconds (0.5f);

		Vector3 localPos = gameObject.transform.localPosition;
		
		gameObject.transform.localPosition =new Vector3(localPos.x,localPos.y+97*listData.indent,0);

	}

	/// <summary>
	/// Each key gets a group at startY. Equipment groups keep a 598x187 background and their label;
	/// prop, jewel and mount groups size the background from line and hide the label. Prop, jewel
	/// and mount types use ToolImage, and all others use EquipImage.
	/// </summary>
	void createImage()
	{

		imageList=new List<ToolImage>();

		foreach (KeyValuePair<int,List<ToolVO>> pair in listData.voDic) {

			var go = UICreate.createGameObject(gameObject, 0f, startY, 0f);
			
			
			go.name = pair.Key+LanUtil.getValue(105469)+typeName;

			// Steps down by the group's row count times 90 plus 20. For 7 tools, (7 + 5) / 6 = 2
			// rows, so 200.
			startY -= ((pair.Value.Count+ 6 - 1) / 6) * 90+20;

			
			var bg = UICreate.createUISprite(go,"defaultBaseboard6",134f,58f);

			bg.pivot=UIWidget.Pivot.Top;

			bg.transform.localPosition=new Vector3(134, 58);

			bg.name="cellBg";
			bg.depth = 1;

			bg.SetDimensions(598,187);
			
			var useLabel = UICreate.createLabel(go, pair.Key+LanUtil.getValue(105469) ,-197, 42,100,30);
			useLabel.name = "useLvl";
			useLabel.color = Color.black;
			useLabel.fontSize = 24;
			useLabel.effectStyle = UILabel.Effect.None;
			


			if (listData.type == ToolType.Prop|| listData.type == ToolType.Jewel || listData.type == ToolType.Mount) {

				bg.SetDimensions(598,(int)(8f+89.5f*listData.line));

				useLabel.gameObject.SetActive(false);

			}
			


			for (int i = 0; i < pair.Value.Count; i++) {

				var toolGO = UICreate.createGameObject(go, 0f, 0f, 0f);

				toolGO.AddComponent<UIDragPanelContents>();

				ToolImage toolImage;
				
				if (listData.type == ToolType.Prop|| listData.type == ToolType.Jewel || listData.type == ToolType.Mount) {

					toolImage=toolGO.AddComponent<ToolImage>();
					toolGO.name="propImage"+i.ToString("D2");

				}else{

					toolImage=toolGO.AddComponent<EquipImage>();
					toolGO.name="equipImage"+i.ToString("D2");

				}

				toolImage.isCountLabelShow = false;
				toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				// Six per row at 98.5 apart and 90 per row; i = 7 gives x = -113 + 98.5 = -14.5
				// and y = 10 - 90 = -80.
				toolImage.setLocation( -113+i%6*98.5f, 10-(i/6)*90, 0);
				toolImage.setPackImageDepth(3);
				toolImage.cellType =CellType.Cell_Prop;

				toolImage.Value=pair.Value[i];

				imageList.Add(toolImage);

			}
			
		}
		
		
	}
}

/// <summary>
/// type chooses the title and image kind, voDic groups tools under integer keys, line sets the
/// background height for prop, jewel and mount types, and indent sets the upward shift.
/// </summary>
public class TreasureHuntListData
{
	
	public ToolType type;
	
	
	public Dictionary<int,List<ToolVO>> voDic=new Dictionary<int, List<ToolVO>>();
	
	public int line;

	public int indent=0;
}

/// <summary>
/// Subscribes to two notifications and forwards each one to the TreasureHuntWindow view component.
/// </summary>
public class TreasureHuntMediator: PureMVC.Patterns.Mediator
{
	public const string NAME = "TreasureHuntMediator";
	
	public TreasureHuntMediator( object viewComponent ) : base( NAME, viewComponent ){}


	/// <summary>
	/// Hides the base view member; this is null when the component is not a TreasureHuntWindow.
	/// </summary>
	public new TreasureHuntWindow view {  get { return ViewComponent as TreasureHuntWindow; } }

    public override IList<string> ListNotificationInterests()
    {
		IList<string> list =new List<string> ();
		
		list.Add ("rOpenTreasureHunt");
		list.Add ("rTreasureHuntRecord");

		return list;
    }
    
    /// <summary>
    /// 接受notification
    /// </summary>
    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
		string notificationName = notification.Name; //获取消息名字
		object data =  notification.Body; //获取消息参数
		
		
		switch (notificationName)
		{
		case "rOpenTreasureHunt":
			
			view.setData();
			
			break;
		case "rTreasureHuntRecord":


			// The body is cast with as, so a body of any other type reaches setRecord as null.
			view.setRecord(data as List<Proto.ProtoDivineRecord>);

			break;

				
		}
    }

  
}
