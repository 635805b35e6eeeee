/*
 * Shows the treasure stock as a paged grid of item cells and forwards treasure notifications to
 * the network proxy. TreasureCommand maps each notification name to the TreasureProxy method of
 * the same name. TreasureContainer builds a horizontally paged DragList of maxPage pages. As pages
 * are built, it gathers their cells and backgrounds into name-keyed dictionaries and fills them
 * from TreasureUtil.treasureStock, twenty items per page. Page changes, server updates and the
 * take-out button all lead back to setPackItemsData, while lock, cooldown and sale state live in
 * lockMap, coolMap and PackUtil's shared flags. TreasureListCell lays out one item category in
 * rows of six.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using System;
using Ionic.Zlib;
using Object = UnityEngine.Object;

using System.Linq;
using AssemblyCSharp;

/// <summary>
/// Routes treasure notifications to TreasureProxy. The proxy is fetched from the facade on the
/// first Execute and cached, so it must be registered before any of these names is sent. Names not
/// listed in the switch are ignored.
/// </summary>
public class TreasureCommand : SimpleCommand
{
    private TreasureProxy proxy;
    public override void Execute(INotification notification)
    {
        base.Execute(notification);
        var name = notification.Name;
        var body = notification.Body;

        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
        }

        switch (name)
        {
            case "sTreasurePanelInfo":
                proxy.sTreasurePanelInfo();
                break;
            case "sTreasureRecord":
                proxy.sTreasureRecord();
                break;
            case "sDrawOnce":
                proxy.sDrawOnce();
                break;
            case "sDrawTenTimes":
                proxy.sDrawTenTimes();
                break;
            case "sDrawFiftyTimes":
                proxy.sDrawFiftyTimes();
                break;
            case "sOpenTreasure":
                proxy.sOpenTreasure();
                break;
            case "sCloseTreasure":
                proxy.sCloseTreasure();
                break;
            case "sFreeDraw":
                proxy.sFreeDraw();
                break;
            case "sTreasureStockInfo":
                proxy.sTreasureStockInfo();
                break;
            case "sTakeOutTreasureStock":
                // Only this case passes the body on; the proxy unboxes int "opt" and "item_index"
                // entries from it as a Hashtable.
                proxy.sTakeOutTreasureStock(body);
                break;
        }
    }
}

/// <summary>
/// Paged view of the treasure stock. Awake fixes the page size, Start builds the panels and list,
/// and each page then reports through listItemInitOver. dispose resets the shared PackUtil paging
/// state so a later instance starts over.
/// </summary>
public class TreasureContainer : MonoBehaviour
{
    /// <summary>
    /// Cells from every built page, keyed by each cell's own name. setPackItemsData looks them up
    /// as "cell" plus the stock index, so data reaches only cells named that way.
    /// </summary>
    private Dictionary<string,PackImage> cellList;
    /// <summary>
    /// Background images keyed by name and looked up as "bg" plus an index by setBgData and
    /// resetAllBGValue.
    /// </summary>
    private Dictionary<string,PackCellImage> bgArr;
    /// <summary>
    /// Locked stock indices, each stored as its own value; its size is what checkLock and
    /// getLockCount report.
    /// </summary>
    private Hashtable lockMap;
    /// <summary>
    /// Cooldown records keyed by item id, read by checkCellState.
    /// </summary>
    private Hashtable coolMap;
    private PackImage _chooseItem;
    /// <summary>
    /// Shared scratch slot written by every lookup method; a caller must use the result before the
    /// next lookup, which overwrites it.
    /// </summary>
    private PackImage tempImg;
    private PackCellImage tempBG;
    private UIPanel bgContain;
    private UIPanel imageContain;
    private bool isSetName = false;
    private Button sortBtn;
    private Button saleBtn;
    
    private int depth;
    private DragList dragList;
    private int perColNum = 0;
    private int perRowNum = 0;
    private int _perPageNum = 0;
    public int currPage = 1;
    private int _currDataIndex = 0;
    private UISprite packBg;
    /// <summary>
    /// x and y place the background sprite, z and w are its width and height, as Start and
    /// setPackBg use them.
    /// </summary>
    private Vector4 v = new Vector4(180, -158, 460, 390);
    private float timeTouchPhaseEnded = 0;
    private float inertiaDuration = 0.5f;
    /// <summary>
    /// Number of pages seeded into the drag list, and the number of listItemInitOver calls awaited
    /// before cells are collected.
    /// </summary>
    private int maxPage = 10;
    /// <summary>
    /// Window type kept by setPackItemsData; setPackItemLock picks the lock rule from it.
    /// </summary>
    private int cellClickType = 0;
    public int StartPositionX = -2;
    public float EndPositionX = 1.3f;
    private CoolDownVO tempCoolVO;
    private bool isFirstTime = true;
    /// <summary>
    /// Counts listItemInitOver calls until maxPage is reached; dispose resets it so a rebuilt list
    /// counts again.
    /// </summary>
    private int listItemIndex = 0;
    
    /// <summary>
    /// Cancels the delayed page callbacks, releases the images and the drag list, and puts the
    /// shared paging state back to first page and no requested page, so the next opening does not
    /// jump to a stale page.
    /// </summary>
    public void dispose()
    {
        CancelInvoke("checkOpenEffect");
        CancelInvoke("initSecondPage");
        if (packBg != null) packBg = null;
        if (_chooseItem != null) _chooseItem.Clean();
        if (tempImg != null) tempImg.Clean();
        if (tempBG != null) tempBG.Clean();
        if (sortBtn != null) sortBtn = null;
        if(dragList!=null)
        {
            dragList.dispose();
            dragList = null;
        }
        listItemIndex = 0;
        WarehouseUtil.initTimes = 0;
        PackUtil.getInstance().initPageIndex = 1;
        PackUtil.getInstance().openPackPage = -1;
    }
    
    /// <summary>
    /// 5 columns by 4 rows gives a perPageNum of 20, set here so it is ready before Start or any
    /// fill.
    /// </summary>
    private void Awake()
    {
        perColNum = 5;
        perRowNum = 4;
        _perPageNum = perColNum * perRowNum;
    }

    /// <summary>
    /// Before Start creates the panels the depth is only stored, and Start applies it by calling
    /// this again. Backgrounds sit at d, images and the list one layer above.
    /// </summary>
    public void setDepth(int d)
    {
        depth = d;
        if (bgContain != null)
        {
            bgContain.depth = d;
            imageContain.depth = d+1;
            dragList.depth = d+1;
        }
    }
    
    private void Start()
    {
        bgContain = NGUITools.AddChild<UIPanel>(gameObject);
        bgContain.name = "loadImagePanel";
        bgContain.transform.localPosition = new Vector3(0f, 0f, 0.1f);
        bgContain.transform.localScale = Vector3.one;
        packBg = UICreate.createUISprite(bgContain.gameObject, "defaultBaseboard1", v.x, v.y);
        packBg.SetDimensions((int)v.z, (int)v.w);//460
        packBg.depth = 0;
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        this.lockMap = new Hashtable();
        this.coolMap = new Hashtable();
        this.bgArr = new Dictionary<string, PackCellImage>();
        this.cellList = new Dictionary<string, PackImage>();
        
        imageContain = gameObject.AddComponent<UIPanel>();
        if (dragList == null)
        {
            // One WarehouseItem per horizontal page; PageCall is called whenever the shown page
            // changes.
            dragList = new DragList(this.gameObject, new Vector4(51, -157, 446, 384), DragList.Vertical, "dragList");
            dragList.isHorizontalPage = true;
            dragList.setCell<WarehouseItem>(350, 448, 1, 1, 55, -145);
            dragList.setLocation(128, StartPositionX, -2);
            dragList.pageScrollCallBack = PageCall;
            dragList.showPageDot(new Vector3(16, -338, 0), 30);
            dragList.depth = 0;
            dragList.setBarVisible(false);
        }
        // Seeds maxPage empty entries so the list creates every page up front; the shown items
        // come from treasureStock, not from this data.
        List<object> arr = new List<object>();
        for (int i = 0; i < maxPage; i++)
        {
            arr.Add(null);
        }
        dragList.setListData(arr);
        // This button is a local, not the sortBtn field, so setName and setIsAllSale neither move
        // nor reuse it.
        Button titleZone = UICreate.createButton(this.gameObject, LanUtil.getValue(110418), 190, -392, 125, 60, 24);
        titleZone.name = "sortBtn";
        // Requests a take-out with opt 1 and item_index 0, asks for fresh stock info a tenth of a
        // second later, and returns the view to page 1.
        titleZone.onClick = (GameObject go) =>
        {
            Hashtable ht = new Hashtable();
            ht["opt"] = 1;
            ht["item_index"] = 0;
            AppFacade.getInstance().SendNotification("sTakeOutTreasureStock", ht);
            Invoke("refresh", 0.1f);
            gotoPage1();      
        };
        // Applies any depth that setDepth stored before the panels existed.
        setDepth(depth);
        // Completes a setName call that came before bgContain existed.
        if (isSetName)
        {
            isSetName = false;
            setName();
        }
    }

    /// <summary>
    /// Records page 1 as the requested page. initJumpNextPage, run 0.8 s later, builds page 2 from
    /// it and then clears the request to -1.
    /// </summary>
    private void gotoPage1()
    {
        currPage = 1;
        PackUtil.getInstance().openPackPage = 1;
        initNextPage(currPage);
        dragList.jumpToPage(currPage, false);
        Invoke("checkOpenEffect", 1.5f);
        Invoke("initJumpNextPage", 0.8f);
    }

    private void checkOpenEffect()
    {
    }
    private void refresh()
    {
        AppFacade.getInstance().SendNotification("sTreasureStockInfo");
    }
    /// <summary>
    /// The value is kept even before Start, which creates the sprite from v.
    /// </summary>
    public void setPackBg(Vector4 _v)
    {
        v = _v;
        if (packBg != null)
        {
            packBg.transform.localPosition = new Vector3(v.x, v.y);
            packBg.SetDimensions((int)v.z, (int)v.w);
        }
    }

    /// <summary>
    /// Adds the title label and sprite once bgContain exists; before Start it only sets isSetName,
    /// and Start makes the call later.
    /// </summary>
    public void setName()
    {
        if (bgContain != null)
        {
            UILabel title = UICreate.createLabel(bgContain.gameObject, LanUtil.getValue(110419), 145, 33, 100, 30,20);
            title.fontSize = 20;
            title.color = FontConfig.WordColor;
            title.depth = 2;
            UISprite titleimg = UICreate.createUISprite(bgContain.gameObject, "titleBg1", 180, 33);
            titleimg.depth = 1;
            titleimg.SetDimensions(216, 28);
            if (sortBtn != null)
            {
                sortBtn.transform.localPosition = new Vector3(341, -392);
            }
        }
        else isSetName = true;
    }
    
    /// <summary>
    /// When the page really changed, builds the new page and the one after it and refills the new
    /// page. The first report for page 1 is skipped, since listItemInitOver fills that page. Sale
    /// marks are refreshed on every call.
    /// </summary>
    private void PageCall(int page, bool isDiff = true)
    {
        if (isDiff)
        {
            currPage = page;
            if (!isFirstTime || page > 1)
            {
                initNextPage(currPage);
                initNextPage(currPage+1);
                setPackItemsData(cellClickType, currPage);
            }
            isFirstTime = false;
        }
        moveCellList(page);
    }

    /// <summary>
    /// isRemove destroys the sale button. Otherwise isSale true creates the sale button and false
    /// creates the sort button, each only if it does not exist yet.
    /// </summary>
    public void setIsAllSale(bool isSale, bool isRemove = false)
    {
        if (isRemove)
        {
            if (saleBtn != null)
            {
                Destroy(saleBtn.gameObject);
            }
        }
        else if (isSale)
        {
            if (saleBtn == null)
            {
                saleBtn = UICreate.createButton(this.gameObject, LanUtil.getValue(100223), 269, -362, 80, 50, 24);
                saleBtn.onClick = onSaleClick;
            }
        }
        else
        {
            if (sortBtn == null)
            {
                sortBtn = UICreate.createButton(this.gameObject, LanUtil.getValue(100201), 345, -395, 125, 60,24);
                sortBtn.setSize(125, 60);
                sortBtn.FontSize = 28;
                sortBtn.onClick = onBtnClick;
            }
        }
    }
    /// <summary>
    /// The button text is the state. From the key 100223 text it enters all-sale mode and locks
    /// zero-price items; from the 100204 text it leaves through updateSale(-1). The last test is a
    /// separate if that sees the text these branches leave; the 100203 text, set by updateSale for
    /// a positive count, sends sSaleAllItem.
    /// </summary>
    private void onSaleClick(GameObject gameObject)
    {
        if(saleBtn.getText() == LanUtil.getValue(100223))
        {
            saleBtn.setText(LanUtil.getValue(100204));
            PackUtil.getInstance().isAllSale = true;
            showSaleState(true);
            SetShopCellLock(true);
        }
        else if (saleBtn.getText() == LanUtil.getValue(100204))
        {
            updateSale(-1);
            SetShopCellLock(false);
        }

        if (saleBtn.getText() == LanUtil.getValue(100203))
        {
            AppFacade.getInstance().SendNotification("sSaleAllItem");
        }
    }

    /// <summary>
    /// Empty cells get sale marks off; filled cells get isSale with no item shown as selected.
    /// </summary>
    private void showSaleState(bool isSale)
    {
        foreach (var item in cellList)
        {
            if (item.Value == null || item.Value.Value == null || item.Value.isEmpty)
            {
                item.Value.showSaleState(false, false);
            }
            else
            {
                item.Value.showSaleState(isSale, false);
            }
        }
    }

    /// <summary>
    /// Sorting is refused while any cell is locked, and the view returns to page 1 before the sort
    /// request.
    /// </summary>
    private void onBtnClick(GameObject gameObject)
    {
        if (checkLock()) return;
        gotoPage1();
        AppFacade.getInstance().SendNotification("sPackSort", 6);//背包整理
    }
    
    /// <summary>
    /// Only in all-sale mode: relocks zero-price items and marks a filled cell as selected when its
    /// stock index is a key of allSaleList.
    /// </summary>
    private void moveCellList(int page)
    {
        if (PackUtil.getInstance().isAllSale)
        {
            SetShopCellLock(true);
            foreach (var item in cellList)
            {
                if (item.Value == null || item.Value.Value == null || item.Value.isEmpty)
                {
                    item.Value.showSaleState(false, false);
                }
                else
                    item.Value.showSaleState(true, PackUtil.getInstance().allSaleList.ContainsKey(item.Value.Value.index));
            }
        }
    }

    /// <summary>
    /// True, with a notice shown, whenever lockMap holds any index.
    /// </summary>
    private bool checkLock()
    {
        if (getLockCount() > 0)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100202"));
            return true;
        }
        else return false;
    }
    
    /// <summary>
    /// Type 1 uses the auction rule and type 11 the bound-item rule; any other type leaves locks as
    /// they are.
    /// </summary>
    private void setPackItemLock()
    {
        switch (cellClickType)
        {
            case 1:
                setAuctionSaleLock();
                break;
            case 11:
                SetCellBlack();
                break;
        }
    }

    /// <summary>
    /// For filled cells, locks an item only when its sysPrice is 0 and isLock is true; every other
    /// filled cell is unlocked, and empty cells are untouched. Value must be a ToolVO for the cast.
    /// </summary>
    private void SetShopCellLock(bool isLock)
    {
        foreach (var item in cellList)
        {
            if (!item.Value.isEmpty)
            {
                if ((item.Value.Value as ToolVO).sysPrice == 0)
                    setCellLock(item.Value.index, isLock);
                else
                    setCellLock(item.Value.index, false);
            }
        }
    }

    /// <summary>
    /// Bound items get a mask and a lock; other filled cells are unlocked.
    /// </summary>
    private void SetCellBlack()
    {
        foreach (var item in cellList)
        {
            if (!item.Value.isEmpty)
            {
                if (item.Value.Value.bind == ToolUtil.BINDED)
                {
                    item.Value.initMasktexture();
                    setCellLock(item.Value.index, true);
                }
                else
                    setCellLock(item.Value.index, false);
            }
        }
    }

    /// <summary>
    /// Each page calls this once it has built itself; only the maxPage-th call goes on. That call
    /// collects every page's cells and backgrounds, skipping names already known, and fills page 1.
    /// It then starts the newbie guide and either jumps to PackUtil.openPackPage, building the next
    /// page 0.8 s later, or builds page 2 after 0.8 s.
    /// </summary>
    public void listItemInitOver()
    {
        listItemIndex++;
        if (listItemIndex < maxPage) return;
        WarehouseItem item;
        List<PackImage> pageCells;
        List<PackCellImage> pageBgs;
        var pageCount = dragList.getTileList.cellList.Count; int listCount;
        int i;
        for (int k = 0; k < pageCount; k++)
        {
            item = dragList.getTileList.cellList[k] as WarehouseItem;
            pageCells = item.celllist;
            listCount = pageCells.Count;
            for (i = 0; i < listCount; i++)
            {
                if (!cellList.ContainsKey(pageCells[i].name)) cellList.Add(pageCells[i].name, pageCells[i]);
            }
            pageBgs = item.bgarr;
            listCount = pageBgs.Count;
            for (i = 0; i < listCount; i++)
            {
                if (!bgArr.ContainsKey(pageBgs[i].name)) bgArr.Add(pageBgs[i].name, pageBgs[i]);
            }
        }
        setPackItemsData(cellClickType, 1);
        ShowNewbie();
        if (PackUtil.getInstance().openPackPage != -1)
        {
            currPage = PackUtil.getInstance().openPackPage;
            initNextPage(currPage);
            dragList.jumpToPage(currPage, false);
            Invoke("checkOpenEffect", 1.5f);
            Invoke("initJumpNextPage", 0.8f);
        }
        else
        {
            Invoke("initSecondPage", 0.8f);
        }
    }

    /// <summary>
    /// Reads openPackPage before clearing it; with -1 it asks for page 0, which initNextPage
    /// rejects.
    /// </summary>
    void initJumpNextPage()
    {
        initNextPage(PackUtil.getInstance().openPackPage + 1);
        PackUtil.getInstance().openPackPage = -1;
    }

    void initSecondPage()
    {
        initNextPage(2);
    }

    /// <summary>
    /// pageIndex is 1-based. Pages outside 1 to the page count, or already built, are skipped, so
    /// repeated calls do no work. Example: with 10 pages, PageCall on page 10 asks for page 11 and
    /// this returns at once.
    /// </summary>
    void initNextPage(int pageIndex)
    {
        if (dragList == null) return;
        if (dragList.getTileList == null || dragList.getTileList.cellList == null || pageIndex > dragList.getTileList.cellList.Count) return;
        if (pageIndex - 1 < 0) return;
        var item = dragList.getTileList.cellList[pageIndex - 1] as WarehouseItem;
        if (!item.isInit())
        {
            item.initThisPage();
            List<PackImage> pageCells = item.celllist;
            for (int i = 0; i < pageCells.Count; i++)
            {
                if (!cellList.ContainsKey(pageCells[i].name)) cellList.Add(pageCells[i].name, pageCells[i]);
            }
            List<PackCellImage> pageBgs = item.bgarr;
            for (int i = 0; i < pageBgs.Count; i++)
            {
                if (!bgArr.ContainsKey(pageBgs[i].name)) bgArr.Add(pageBgs[i].name, pageBgs[i]);
            }
            setPackItemsData(cellClickType, pageIndex);
        }
    }
    
    /// <summary>
    /// Fills cells from treasureStock, whose keys are stock indices 0, 1, 2 and so on. A positive
    /// page covers that page only; page 0 covers every stock entry and then every remaining cell.
    /// windowType above 0 replaces cellClickType, but dataIndex always ends up in currDataIndex, so
    /// a call with the default resets it to 0.
    /// </summary>
    public void setPackItemsData(int windowType = 0, int page = 0, int dataIndex = 0)
    {
        if (windowType > 0) cellClickType = windowType;
        if (dataIndex != currDataIndex) currDataIndex = dataIndex;
        // Cells exist only after listItemInitOver or initNextPage has collected them.
        if (cellList == null || cellList.Count == 0) return;
        float t0 = Time.realtimeSinceStartup;
        Hashtable packHT = TreasureUtil.treasureStock;
        if (packHT == null)
            return;
        
        var pageStart = 0;
        int end = packHT.Count;
        var nextIndex = 0;
        int end2 = cellList.Count;
        // Example: 27 stock items, page 2 gives pageStart 20, leftCount 7, end 27 and end2 40, so
        // cells 20 to 26 get items and 27 to 39 are hidden. For page 3, leftCount is -13, end
        // stays 40, and all 20 cells are hidden.
        if (page>0)
        {
            resetAllBGValue(page);
            end2 = page * perPageNum;
            pageStart = (page - 1) * perPageNum;
            var leftCount = packHT.Count - pageStart;
            leftCount = leftCount > perPageNum ? perPageNum : leftCount;
            end = pageStart + (leftCount < 0 ? 0 : leftCount);
            nextIndex = pageStart;
        }
        int bgType = 1;
        int i;
        for (i = nextIndex; i < end; i++)
        {
            setCellValue("cell" + i, packHT[i] as IToolVO, windowType);
            // In this loop nextIndex equals i, so each background gets the same index as its cell.
            setBgData(nextIndex, bgType, i);
            nextIndex++;
        }

        for (i = nextIndex; i < end2; i++)
        {
            setCellVisible("cell" + i, false);
            // With currDataIndex 0, empty slots below 200 get background type 2 and those from 200
            // on get type 0; any other data index gives type 1.
            if (currDataIndex == 0)
            {
                if (i > 199)
                    bgType = 0;
                else
                    bgType = 2;
            }
            else
            {
                bgType = 1;
            }
            // Here i and nextIndex advance together. The last argument is true only on the
            // slot whose index equals packCounts.
            setBgData(i, bgType, nextIndex, nextIndex == PackListUtil.getInstance().packCounts);
            nextIndex++;
        }
        // Applies the current window's lock rule after the refill.
        setPackItemLock();
    }
    
    /// <summary>
    /// Applies server add or remove entries to treasureStock and refills the cells when a change is
    /// not covered by updating one shown cell. isUpdate, once true, stays true for the rest of the
    /// list.
    /// </summary>
    public void updateItems(UpdateVO vo)
    {
        if (vo == null) return;
        var isCurrType = 0 == currDataIndex;
        var isUpdate = false;
        var type = -1;
        bool needUpdate = false;
        PackUpdateVO packUpdate;
        IToolVO toolVO;
        PackImage img;
        bool isDel;
        // Adds are applied only for packType 6. A cell already showing that index is updated in
        // place; otherwise a refill is needed when currDataIndex is 0 or the item's pack type
        // matches it.
        if (vo.type == UpdateConfig.ADD)
        {
            foreach (var v in vo.uList)
            {
                packUpdate =v;
                type = packUpdate.packType;
                if (type != 6)
                {
                    continue;
                }
                PLUUpdateItem pVo = new PLUUpdateItem();
                pVo.data = packUpdate;
                toolVO = PackListUtil.getInstance().fillProp(pVo);
                TreasureUtil.treasureStock[packUpdate.index] = toolVO;
                img = getCellValueByIndex(packUpdate.index);
                if (img != null)
                {
                    img.Value = TreasureUtil.treasureStock[packUpdate.index] as IToolVO;
                }
                else
                {
                    isUpdate = ToolUtil.getItemPackType(packUpdate.id) == currDataIndex ? true : isUpdate;
                    if (isCurrType || isUpdate) needUpdate = true;
                }
            }
        }
        else
        {
            // Removals lower the stock entry's count and clear the entry at zero or below.
            foreach (var v in vo.uList)
            {
                packUpdate = v;
                (TreasureUtil.treasureStock[packUpdate.index] as IToolVO).counts -= packUpdate.count;
                if ((TreasureUtil.treasureStock[packUpdate.index] as IToolVO).counts <= 0)
                    TreasureUtil.treasureStock[packUpdate.index] = null;
                img = getCellValueByIndex(packUpdate.index);
                // A missing id is taken from the cell showing that index, and entries still
                // without one are skipped.
                if (img != null && packUpdate.id == null)
                {
                    packUpdate.id = img.Value.id;
                }
                if (packUpdate == null || packUpdate.id == null) continue;
                isUpdate = ToolUtil.getItemPackType(packUpdate.id) == currDataIndex ? true : isUpdate;
                // Example: a cell showing count 3 and a removal of 3 leave count 0, so this
                // returns true and a matching type triggers the refill.
                isDel = delCellValueByIndex(packUpdate.index, packUpdate.count);
                if ((isCurrType || isUpdate) && isDel) needUpdate = true;
            }
        }
        // Uses page 0, so every cell is refilled, and currDataIndex returns to 0.
        if (needUpdate) setPackItemsData(cellClickType);
    }
    
    /// <summary>
    /// Linear scan for the first cell whose item has this stock index; empty cells are skipped, and
    /// null means no shown cell holds it.
    /// </summary>
    public PackImage getCellValueByIndex(int index)
    {
        tempImg = null;
        foreach (var item in cellList)
        {
            if (item.Value == null || item.Value.Value == null) continue;
            if (item.Value.Value.index == index)
            {
                tempImg = item.Value;
                break;
            }
        }
        if ((tempImg == null) || (tempImg.Value == null))
        {
            return null;
        }
        return tempImg;
    }
    
    /// <summary>
    /// Same scan by item id; returns null before Start has created cellList.
    /// </summary>
    public PackImage getCellValueByID(string id)
    {
        if (cellList == null) return null;
        tempImg = null;
        foreach (var item in cellList)
        {
            if (item.Value == null || item.Value.Value == null) continue;
            if (item.Value.Value.id == id)
            {
                tempImg = item.Value;
                break;
            }
        }
        if ((tempImg == null) || (tempImg.Value == null))
        {
            return null;
        }
        return tempImg;
    }
    
    /// <summary>
    /// Direct lookup by cell name; null when the name is missing.
    /// </summary>
    private PackImage getCellValueByKey(string key)
    {
        tempImg = null;
        if (!cellList.TryGetValue(key, out tempImg))
        {
            tempImg = null;
        }
        return tempImg;
    }

    /// <summary>
    /// Assigns even a null item and activates the cell anyway; lock and cooldown state are
    /// reapplied only for a real item.
    /// </summary>
    public void setCellValue(string key, IToolVO Value, int cellType)
    {
        tempImg = getCellValueByKey(key);
        if (tempImg != null)
        {
            tempImg.Value = Value;
            tempImg.cellType = cellType;
            if (Value != null) checkCellState(tempImg);
            tempImg.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// setCellLock stores each index as its own value, so the comparison holds whenever the index
    /// is in lockMap and the image is locked. A cooldown shows only for a CoolDownVO found under
    /// the same id.
    /// </summary>
    private void checkCellState(PackImage img)
    {
        if (img == null || img.Value == null) return;
        if (lockMap.Contains(img.Value.index))
        {
            int index = (int)lockMap[img.Value.index];
            if (img.Value.index == index)
                img.lockImg(true);
            else
                img.lockImg(false);
        }
        tempCoolVO = coolMap[img.Value.id] as CoolDownVO;
        if (tempCoolVO != null)
        {
            if (img.Value.id == tempCoolVO.id)
                img.showCool(tempCoolVO.percent, tempCoolVO.elapsedTime, tempCoolVO.totalTime);
        }
    }

    /// <summary>
    /// Lowers the cell's own count; true only when a cell holds this index and its count falls to
    /// zero or below.
    /// </summary>
    public bool delCellValueByIndex(int index, int count)
    {
        tempImg = getCellValueByIndex(index);
        if (tempImg != null)
        {
            tempImg.counts = tempImg.counts - count;
            if (tempImg.counts <= 0)
            {
                return true;
            }
            return false;
        }
        return false;
    }
    
    /// <summary>
    /// Clears items but leaves the cells active and lockMap unchanged.
    /// </summary>
    public void resetAllCellValue()
    {
        foreach (var item in cellList)
        {
            if (item.Value.Value != null) item.Value.Value = null;
        }

        _chooseItem = null;
    }

    /// <summary>
    /// A positive page clears the backgrounds of currPage, since the argument only picks this
    /// branch, bounded by bgArr.Count; currPage 2 clears bg20 to bg39. Zero or less clears all
    /// backgrounds.
    /// </summary>
    public void resetAllBGValue(int page)
    {
        if (page > 0)
        {
            var start = (currPage - 1) * perPageNum;
            var end = currPage * perPageNum;
            string key;
            for (int i = start; i < end && i < bgArr.Count; i++)
            {
                key = "bg" + i;
                if (bgArr.ContainsKey(key))
                    bgArr[key].Value = null;
            }
        }
        else
        {
            foreach (var item in bgArr)
            {
                item.Value.Value = null;
            }
        }
    }

    /// <summary>
    /// Missing keys are ignored.
    /// </summary>
    public void setCellVisible(string key, bool visible)
    {
        tempImg = getCellValueByKey(key);
        if (tempImg)
        {
            tempImg.gameObject.SetActive(visible);
        }
    }

    /// <summary>
    /// The lock is recorded in lockMap even when no shown cell holds the index, so checkCellState
    /// applies it once the item is filled into a cell.
    /// </summary>
    public void setCellLock(int index, bool lockType)
    {
        tempImg = getCellValueByIndex(index);
        if (tempImg != null)
        {
            tempImg.lockImg(lockType);
        }

        if (lockType)
        {
            lockMap[index] = index;
        }
        else
        {
            lockMap.Remove(index);
        }
    }

    private static string bgStr = "bg";
    
    /// <summary>
    /// cellIndex picks the background by name, index is stored on it for setUnUSEBGCoolDown, and
    /// the cell type comes from cellClickType; an unknown name changes nothing.
    /// </summary>
    public void setBgData(int cellIndex, int type, int index, bool isShowUnuseEffect = false)
    {
        string key;
        tempBG = null;
        key = bgStr+ cellIndex;
        PackCellImage a;
        if (bgArr.TryGetValue(key, out a))
        {
            tempBG = a;
        }

        if (tempBG)
        {
            tempBG.bgType = type;
            tempBG.index = index;
            tempBG.cellType = cellClickType;
        }
    }

    /// <summary>
    /// Sets cost and currency type, 3 by default, on the first background whose stored index
    /// matches; later matches are left alone.
    /// </summary>
    public void setUnUSEBGCoolDown(int index, int cost, int moneyType = 3)
    {
        if (bgArr == null) return;
        foreach (var item in bgArr)
        {
            tempBG = item.Value;
            if (tempBG.index == index)
            {
                tempBG.money = cost;
                tempBG.moneyType = moneyType;
                break;
            }
        }
    }

    /// <summary>
    /// A count of 0 restores the key 100204 text and -1 leaves all-sale mode entirely. Any other
    /// count shows the key 100203 text, which makes the next click send sSaleAllItem.
    /// </summary>
    public void updateSale(int saleCount)
    {
        if (saleCount == 0)
        {
            saleBtn.setText(LanUtil.getValue(100204));
        }
        else if (saleCount == -1)
        {
            saleBtn.setText(LanUtil.getValue(100223));
            PackUtil.getInstance().isAllSale = false;
            showSaleState(false);
            SetShopCellLock(false);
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

    public int currDataIndex
    {
        get { return _currDataIndex; }
        set { _currDataIndex = value; }
    }
    /// <summary>
    /// Read-only; fixed at 20 in Awake.
    /// </summary>
    public int perPageNum
    {
        get { return _perPageNum; }
    }

    /// <summary>
    /// Masks and locks bound items and items whose auction is 0; other filled cells are unlocked.
    /// Value must be a ToolVO for the cast.
    /// </summary>
    public void setAuctionSaleLock()
    {
        foreach (var item in cellList)
        {
            if (!item.Value.isEmpty)
            {
                if (item.Value.Value.bind == ToolUtil.BINDED || (item.Value.Value as ToolVO).auction == 0)
                {
                    item.Value.initMasktexture();
                    setCellLock(item.Value.index, true);
                }
                else
                    setCellLock(item.Value.index, false);
            }
        }
    }

    /// <summary>
    /// Only while a guide runs: points it at the first cell of the first page, ends the guide when
    /// that cell is empty, and logs an error when the page has no cells.
    /// </summary>
    private void ShowNewbie()
    {
        if (NewBieUtil.IsGuiding())
        {
            var item = dragList.getTileList.cellList[0] as WarehouseItem;
            if (item == null || item.celllist == null || item.celllist.Count < 1)
            {
                DebugManager.LogError("first cell is null!");
            }
            else
            {
                var firstCell = item.celllist[0];
                if (firstCell == null || firstCell.Value == null)
                {
                    NewBieUtil.GuideOver();
                }
                else
                {
                    NewBieUtil.curGuideThingID = firstCell.Value.id;
                    NewBieUtil.ShowGuiding(firstCell, null, 1, 0.01f);
                }
            }
        }
    }
}
/// <summary>
/// Drag-list row showing one item category as labelled groups, one per voDic entry. hasSet makes
/// setData run once per instance and ignores later calls.
/// </summary>
public class TreasureListCell : DragListCell
{
    private UILabel lblItemType;
    private UISprite titleBg;
    private TreasureListData listData;
    private List<ToolImage> imageList;
    private int startY = -20;
    private bool hasSet = false;
    private string typeName = "";
    
    public override void clean()
    {
        base.clean();
    }
    /// <summary>
    /// The label starts with the empty typeName; setData sets its text.
    /// </summary>
    protected override void createChildren()
    {
        base.createChildren();
        titleBg = UICreate.createUISprite(this.gameObject, "titleBg1", 170, 79);
        titleBg.SetDimensions(305, 30);
        titleBg.depth = 1;
        lblItemType = UICreate.createLabel(this.gameObject, typeName, 152, 79, 100, 30, 20);
        lblItemType.fontSize = 24;
        lblItemType.effectStyle = UILabel.Effect.None;
        lblItemType.depth = 3;
    }
    
    void onAllClick(GameObject go)
    {
        
    }

    /// <summary>
    /// createImage runs before the switch picks typeName, so the group names built there use the
    /// earlier, empty typeName.
    /// </summary>
    protected override void setData(object data)
    {
        if (hasSet) return;
        hasSet = true;
        base.setData(data);
        listData = data as TreasureListData;
        StartCoroutine(setPosition());
        createImage();
        switch (listData.type)
        {
            case ToolType.Orange:
                typeName = LanUtil.getValue(110420);
                break;
            case ToolType.Purple:
                typeName = LanUtil.getValue(110421);
                break;
            case ToolType.Prop:
                typeName = LanUtil.getValue(110422);
                break;
            case ToolType.Jewel:
                typeName = LanUtil.getValue(110423);
                break;
        }
        lblItemType.text = typeName;
    }
    
    /// <summary>
    /// Waits half a second, then raises the row by 100 units per indent level.
    /// </summary>
    IEnumerator setPosition()
    {
        yield return new WaitForSeconds(0.5f);
        var v = transform.localPosition;
        transform.localPosition = new Vector3(v.x, v.y+100 * listData.indent);
    }

    private void createImage()
    {
        imageList = new List<ToolImage>();
        foreach (var item in listData.voDic)
        {
            GameObject contain;
            UISprite cellbg;
            UILabel useLvl;
            int i = 0;
            ToolImage packImage;
            GameObject go;
            contain = UICreate.createGameObject(this.gameObject, 0, startY, 0);
            contain.name = item.Key + LanUtil.getValue(105469) + typeName;
            // Example: 7 items take (7+5)/6 = 2 rows, so the next group starts 2*90+35 = 215
            // lower.
            startY -= ((item.Value.Count + 5) / 6) * 90 + 35;//每6个1行;再算上空隙
            cellbg = UICreate.createUISprite(contain, "defaultBaseboard7", 172, 58);
            cellbg.pivot = UIWidget.Pivot.Top;
            cellbg.transform.localPosition = new Vector3(172, 58);
            cellbg.name = "cellBg";
            cellbg.depth = 1;
            cellbg.SetDimensions(673, 185);
            useLvl = UICreate.createLabel(contain, item.Key + LanUtil.getValue(105469), 150, 70, 100, 30, 20);
            useLvl.name = "useLvl";
            useLvl.color = new Color32(75, 47, 9, 255);
            useLvl.fontSize = 24;
            useLvl.effectStyle = UILabel.Effect.None;
            // Prop and Jewel groups sit at the origin, with a background sized by listData.line
            // and no level label.
            if (listData.type == ToolType.Prop || listData.type == ToolType.Jewel)
            {
                contain.transform.localPosition = Vector3.zero;
                cellbg.SetDimensions(673, 8 + (int)(89.5f * listData.line));
                useLvl.gameObject.SetActive(false);
            }
            for (i = 0; i < item.Value.Count; ++i)
            {
                go = UICreate.createGameObject(contain, 0, 0, 0);
                go.AddComponent<UIDragPanelContents>();
                if (listData.type == ToolType.Prop || listData.type == ToolType.Jewel)
                {
                    packImage = go.AddComponent<ToolImage>();
                    go.name = "propImage" + i.ToString("D2");
                }
                else
                {
                    packImage = go.AddComponent<EquipImage>();
                    go.name = "equipImage" + i.ToString("D2");
                }
                packImage.isCountLabelShow = false;
                packImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                // Example: i = 7 is column 1, row 1, placed at (25, -80).
                packImage.setLocation(-75 + (i % 6)*100, 10 - (i / 6) * 90,0);
                packImage.setPackImageDepth(3);
                packImage.cellType = CellType.Cell_Prop;
                packImage.Value = item.Value[i];
                imageList.Add(packImage);
            }
        }
        // Prop rows are moved to a fixed position by setLocation one second later.
        if (listData.type == ToolType.Prop) Invoke("setLocation", 1.0f);
    }

    void setLocation()
    {
        this.transform.localPosition = new Vector3(0,-1090,0);
    }
}
