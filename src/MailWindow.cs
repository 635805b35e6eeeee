/*
 * Mail list window: builds its buttons, a horizontally paged and clipped mail area and a row of
 * page dots, and registers a MailMediator that feeds mail lists into addNewMessage. Mails are laid
 * out four per page on 740-unit-wide pages. Item objects come from MailItemPool and go back to it
 * when the list shrinks. The shared index field drives both the page the panel springs to and the
 * highlighted dot. Button clicks are routed by GameObject name to notifications for extracting
 * attachments, writing mail or deleting mail.
 */
using AssemblyCSharp;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MailWindow : Window {
    /// <summary>
    /// Parallel lists: MailItemPrbList holds one entry per shown mail, in order; MailPageList holds
    /// one container per four mails; pageShowList holds the matching page dot for each container.
    /// </summary>
    private ArrayList btnList;

    private GameObject MailPagePrb;

    private GameObject btnPanel;

    public GameObject mailPanel;
    private GameObject mailGrid;

    private List<GameObject> pageShowList;
    private List<GameObject> MailPageList;
    private List<GameObject> MailItemPrbList;

    private TabbedPane tabbed;

    private UILabel noMailTip;

    private UIPanel uip;
    private UIDraggablePanel dp;

    private UILabel tipMailLal;

    public static MailWindow instance;


    /// <summary>
    /// Static, so only the most recently constructed window is reachable through instance.
    /// </summary>
    public static MailItemPrb currentSelect;

    private UIGrid pageGrid;

    public int index = 0;

    /// <summary>
    /// The static instance is set here and cleared in destroy.
    /// </summary>
    public MailWindow() {
        instance = this;
        isModel = true;
        isDispose = true;
    }

    protected override void OnStart() {
        btnList = new ArrayList();
        MailItemPrbList = new List<GameObject>();
        MailPageList = new List<GameObject>();
        pageShowList = new List<GameObject>();
        setSize(978, 510);

        // The pool component is added only if no pool has been created yet, so reopening the
        // window does not add a second one.
        if (!MailItemPool.isHaveCreate) {
            content.AddComponent<MailItemPool>();
        }
        initUI();
    }


    /// <summary>
    /// 右边背景
    /// </summary>
    private UISprite rightBg;

    /// <summary>
    /// Must run before addNewMessage, which uses the labels, mailPanel, mailGrid and pageGrid
    /// created here.
    /// </summary>
    protected void initUI() {

        GameObject pageContent = new GameObject();

        rightBg = UICreate.createUISprite(content, "defaultBaseboard9", 566, -309, null);
        rightBg.SetDimensions(766, 406);
        rightBg.depth = 1;
        rightBg.name = "rightBg";

        // Each button's name is the key that onClickHandler switches on, so renaming one breaks
        // its click handling.
        Button allExtractBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        allExtractBtn.setText(LanUtil.getValue(100040));
        allExtractBtn.setLocation(112, -160, -10);
        allExtractBtn.name = "allExtractBtn";
        allExtractBtn.onClick = onClickHandler;

        // The write-mail button exists only when MainWinUtil.isOpenMail is set.
        if (MainWinUtil.isOpenMail) {
            Button createmail = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
            createmail.setText(LanUtil.getValue(100041));
            createmail.setLocation(112, -255, -10);
            createmail.name = "CreateMail";
            createmail.onClick = onClickHandler;
        }


        Button deleteHaveReadMail = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        deleteHaveReadMail.setText(LanUtil.getValue(100042));
        deleteHaveReadMail.setLocation(112, -354, -10);
        deleteHaveReadMail.name = "deleteHaveReadMailBtn";
        deleteHaveReadMail.onClick = onClickHandler;

        Button deleteAllMail = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        deleteAllMail.setText(LanUtil.getValue(100043));
        deleteAllMail.setLocation(112, -454, -10);
        deleteAllMail.name = "deleteAllMailBtn";
        deleteAllMail.onClick = onClickHandler;

        tipMailLal = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        tipMailLal.transform.localPosition = new Vector3(775, -34.6f, 0);
        tipMailLal.pivot = UIWidget.Pivot.Right;

        mailPanel = new GameObject();
        mailPanel.transform.parent = content.transform;
        dp = mailPanel.AddComponent<UIDraggablePanel>();
        dp.scale = new Vector3(1, 0, 0);
        dp.dragEffect = UIDraggablePanel.DragEffect.Momentum;
        dp.onDragFinished += DragFinishedEvent;
        mailPanel.name = "mailPanel";
        // Stays hidden until addNewMessage has items to show.
        mailPanel.SetActive(false);

        resetLocation(0);


        mailGrid = new GameObject();
        UIGrid mailGridLayout = mailGrid.AddComponent<UIGrid>();
        mailGridLayout.cellWidth = 740;
        mailGridLayout.cellHeight = 360;
        mailGrid.name = "mailGrid";
        mailGrid.transform.parent = mailPanel.transform;
        mailGrid.transform.localPosition = new Vector3(0, 0, 0);
        mailGrid.transform.localScale = Vector3.one;

        uip = mailPanel.GetComponent<UIPanel>();




        noMailTip = UICreate.CreateTipLabel(content, LanUtil.getValue(100044), 572, -291);
        noMailTip.fontSize = 32;
        noMailTip.name = "noMailTip";
        noMailTip.gameObject.SetActive(false);




        // Registered once per window; destroy removes it by the name "MailMediator".
        AppFacade.getInstance().RegisterMediator(new MailMediator(this));


        if (tabbed == null) {
            tabbed = UICreate.createTabbedPane(this.gameObject);
            tabbed.setLocation(45, -105);
            tabbed.setSize(928, 426);
            tabbed.setBgVisible(true);
            tabbed.needDispose = false;
            tabbed.selectedIndex = 0;
            tabbed.tabGap = 20;
            tabbed.appendTab<AllMailPanel>();
            tabbed.appendTab<ReadMailPanel>();
            tabbed.appendTab<UnReadMailPanel>();
        }

        GameObject page = UICreate.createGameObject(content, 575, -495, 0);
        pageGrid = page.AddComponent<UIGrid>();
        page.name = "page";
        pageGrid.arrangement = UIGrid.Arrangement.Horizontal;
        pageGrid.pivot = UIWidget.Pivot.Center;
        pageGrid.cellWidth = 35f;
        pageGrid.cellHeight = 35f;

    }




    /// <summary>
    /// Positions the draggable panel and sets its clip region. The clip region's x of 95 is what
    /// setPage tests before it allows a page other than 0.
    /// </summary>
    private void resetLocation(int index = 0) {
        if (mailPanel == null) return;
        mailPanel.transform.localPosition = new Vector3(472, -455, 0);
        mailPanel.transform.localScale = Vector3.one;
        uip = mailPanel.GetComponent<UIPanel>();
        uip.clipping = UIDrawCall.Clipping.SoftClip;
        uip.baseClipRegion = new Vector4(95, 148, 741, 370);
        uip.clipSoftness = new Vector2(0, 0);
        uip.clipOffset = new Vector2(0, 0);
        // One above the parent depth so the clipped mail panel draws over the window.
        uip.depth = getParentDepth() + 1;

    }

    /// <summary>
    /// A drag of at least 15 units along x moves one page against the drag direction: a leftward
    /// drag (negative delta) increases index, showing the next page. Shorter drags leave index
    /// alone and only refresh the dots.
    /// </summary>
    private void DragFinishedEvent() {
        if (mailPanel == null) return;
        if (UICamera.currentTouch != null && (UICamera.currentTouch.totalDelta.x >= 15 || UICamera.currentTouch.totalDelta.x <= -15)) {
            index -= (int)Mathf.Sign(UICamera.currentTouch.totalDelta.x);
            setPage(index);
        }
        for (int i = 0; i < pageShowList.Count; i++) {
            MailPagePrb pagePrb = pageShowList[i].GetComponent<MailPagePrb>();
            // Only the dot at the current index is highlighted.
            pagePrb.setChoose(i == index);
        }
    }

    /// <summary>
    /// Works from the index field: it clamps index to 0 when the clip x is not positive or index is
    /// not positive, and to the last page otherwise. It then springs the panel to x = 470 - index *
    /// 740; for example, index 2 gives -1010.
    /// </summary>
    public void setPage(int pageIndex) {
        if (uip.baseClipRegion.x <= 0 || index <= 0) index = 0;
        if (index > pageShowList.Count - 1) index = pageShowList.Count - 1;
        SpringPanel.Begin(uip.gameObject, new Vector3(470 - index * 740, -458, 0), 10f);
    }



    private void onClickHandler(GameObject go) {
        switch (go.name) {
            case "CreateMail":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("writeMail", 0));
                break;
            case "deleteHaveReadMailBtn":
                // When MailDataCenter.isReadHaveFJ returns true, a confirmation alert is shown and
                // the delete runs only from its confirm callback. Otherwise the delete is sent at
                // once.
                if (MailDataCenter.isReadHaveFJ(1)) {
                    MyAlert.getInstance().showWindow(LanUtil.getValue(100045), new MyAlert.ConfirmCallback(deleteHaveRead), LanUtil.getValue(100046), null);
                }
                else {
                    deleteHaveRead();
                }
                break;
            case "deleteAllMailBtn":
                if (MailDataCenter.isReadHaveFJ(2)) {
                    MyAlert.getInstance().showWindow(LanUtil.getValue(100045), new MyAlert.ConfirmCallback(deleteAllMail), LanUtil.getValue(100046), null);
                }
                else {
                    deleteAllMail();
                }
                break;
            case "allExtractBtn":
                AppFacade.getInstance().SendNotification("sSubmitAllAttachment");
                break;
        }
    }

    /// <summary>
    /// Sends delete type 2, while deleteAllMail sends type 1.
    /// </summary>
    private void deleteHaveRead() {
        deleteMailVO del_vo = new deleteMailVO();
        del_vo.del_type = 2;
        AppFacade.getInstance().SendNotification("sDeleteMail", del_vo);
    }

    private void deleteAllMail() {
        deleteMailVO del_vo = new deleteMailVO();
        del_vo.del_type = 1;
        AppFacade.getInstance().SendNotification("sDeleteMail", del_vo);
    }

    /// <summary>
    /// Trims displayed items from the end until their count equals newList.Count, returning each
    /// one to the pool. An item whose index is a multiple of 4 is the first on its page, so its
    /// page container and dot are destroyed with it. For example, 9 items trimmed to 5 remove items
    /// 8 (and page 3), 7, 6 and 5, leaving two pages.
    /// </summary>
    private void removeMore(List<ProtoMailInfo> newList) {
        if (newList.Count >= MailItemPrbList.Count) return;
        int j = 0;
        while (newList.Count < MailItemPrbList.Count) {
            j = MailItemPrbList.Count - 1;
            MailItemPool.PoolObject(MailItemPrbList[MailItemPrbList.Count - 1]);
            if (j % 4 == 0) {
                UnityEngine.Object.Destroy(pageShowList[pageShowList.Count - 1]);
                UnityEngine.Object.Destroy(MailPageList[MailPageList.Count - 1]);
                pageShowList.RemoveAt(pageShowList.Count - 1);
                MailPageList.RemoveAt(MailPageList.Count - 1);
            }
            MailItemPrbList.Remove(MailItemPrbList[MailItemPrbList.Count - 1]);
        }

        if (index == pageShowList.Count - 1) index = pageShowList.Count - 1;

        // Re-clamps index, because the page it pointed at may have been removed, then refreshes
        // the dot highlights.
        setPage(index);

        DragFinishedEvent();
    }

    /// <summary>
    /// A nonzero mailNumber is formatted into the top-right tip. An empty or null list shows the
    /// no-mail tip and clears all items. Otherwise, existing items are reused in place and only the
    /// extra mails get new pooled items and pages.
    /// </summary>
    public void addNewMessage(System.Collections.Generic.List<ProtoMailInfo> newList, int mailNumber = 0) {

        if (mailNumber != 0) {
            tipMailLal.gameObject.SetActive(true);
            tipMailLal.text = string.Format(LanUtil.getValue(100057), mailNumber);
        }
        else {
            tipMailLal.gameObject.SetActive(false);
        }

        noMailTip.gameObject.SetActive(false);
        if (newList == null || newList.Count == 0) {
            noMailTip.gameObject.SetActive(true);
            removeMore(newList ?? new List<ProtoMailInfo>());
            return;
        }
        else {

            // Taken before trimming, so it marks which indices already have an item to reuse.
            int oldCount = MailItemPrbList.Count;
            removeMore(newList);
            int newListCount = newList.Count;
            for (int i = 0; i < newListCount; i++) {
                if (i < oldCount) {
                    mpg = MailItemPrbList[i].GetComponent<MailItemPrb>();
                    mpg.setData(newList[i]);
                    // Tracks the last existing page, so a following new mail that is not first on
                    // its page is added there. For example, with 6 old items and 8 new mails,
                    // mails 6 and 7 fill slots 2 and 3 of page 2.
                    tempmailItemPanel = MailPageList[MailPageList.Count - 1];
                }
                else {

                    // Every fourth mail starts a new page, placed at x = page count * 740 to match
                    // the spring offset in setPage.
                    if (i % 4 == 0) {
                        tempmailItemPanel = new GameObject();
                        tempmailItemPanel.transform.parent = mailGrid.transform;
                        tempmailItemPanel.transform.localScale = Vector3.one;
                        tempmailItemPanel.transform.localPosition = new Vector3(MailPageList.Count * 740, 0, 0);
                        MailPageList.Add(tempmailItemPanel);
                        tempmailItemPanel.name = "itemPanels" + MailPageList.Count;

                        MailPagePrb = PrefabsUtil.getMailPagePrefab();
                        MailPagePrb.transform.parent = pageGrid.transform;
                        MailPagePrb.transform.localScale = Vector3.one;
                        pageShowList.Add(MailPagePrb);
                        MailPagePrb.name = "itemPage" + pageShowList.Count;

                        GameObject mailItemPrb = MailItemPool.getMailPrefabs();
                        mailItemPrb.name = "mail" + MailItemPrbList.Count;
                        if (mailItemPrb.GetComponent<UIDragPanelContents>() == null) {
                            UIDragPanelContents dpc = mailItemPrb.AddComponent<UIDragPanelContents>();
                            // The drag component must point at dp so that dragging an item scrolls
                            // the whole mail panel.
                            dpc.draggablePanel = dp;
                        }
                        else {
                            mailItemPrb.GetComponent<UIDragPanelContents>().draggablePanel = dp;
                        }


                        mailItemPrb.transform.parent = tempmailItemPanel.transform;
                        mailItemPrb.transform.localPosition = new Vector3(-196, 338, -1);

                        mailItemPrb.transform.localScale = Vector3.one;
                        mpg = mailItemPrb.GetComponent<MailItemPrb>();
                        mpg.setData(newList[i]);
                        MailItemPrbList.Add(mailItemPrb);
                    }
                    else {
                        tempHeight = i % 4;
                        GameObject mailItemPrb = MailItemPool.getMailPrefabs();
                        mailItemPrb.name = "mail" + MailItemPrbList.Count;
                        if (mailItemPrb.GetComponent<UIDragPanelContents>() == null) {
                            UIDragPanelContents dpc = mailItemPrb.AddComponent<UIDragPanelContents>();
                            dpc.draggablePanel = dp;
                        }
                        else {
                            mailItemPrb.GetComponent<UIDragPanelContents>().draggablePanel = dp;
                        }

                        mailItemPrb.transform.parent = tempmailItemPanel.transform;
                        // Rows go down by 93 units: slot 3 lands at y = 338 - 279 = 59.
                        mailItemPrb.transform.localPosition = new Vector3(-196, 338 - 93 * tempHeight, -1);
                        mpg = mailItemPrb.GetComponent<MailItemPrb>();
                        mpg.setData(newList[i]);

                        mailItemPrb.transform.localScale = Vector3.one;
                        MailItemPrbList.Add(mailItemPrb);
                    }
                }
            }

            mailPanel.SetActive(true);
            setPage(0);
            DragFinishedEvent();
            // Turning the panel off and on again runs its components' disable and enable handlers
            // after the rebuild.
            mailPanel.SetActive(false);
            mailPanel.SetActive(true);
            // Makes the grid lay out the page dots that were added or removed.
            pageGrid.repositionNow = true;
        }
    }


    /// <summary>
    /// Scratch state for addNewMessage. tempmailItemPanel keeps its value between calls.
    /// </summary>
    private MailItemPrb mpg;
    private GameObject tempmailItemPanel;
    private int tempHeight;
    public void OpenReadMailPopUp(MailInfoVO mailvo) {
        // Does nothing if no read-mail pane is open.
        if (ReadMailPane.instance != null) ReadMailPane.instance.setMailData(mailvo);
    }

    public override void show() {
        base.show();
    }

    /// <summary>
    /// Clears the static instance and removes the mediator registered in initUI before the base
    /// teardown.
    /// </summary>
    public override void destroy() {
        noMailTip.text = "";
        noMailTip = null;



        if (rightBg != null) {
            rightBg = null;
        }
        instance = null;
        AppFacade.getInstance().RemoveMediator("MailMediator");
        base.destroy();
    }
}
