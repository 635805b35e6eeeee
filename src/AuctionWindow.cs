/*
 * Auction window with two tabs: a browse panel and a panel of the player's own listings. OnStart
 * registers AuctionMediator and builds the tabs. The mediator then calls the internal forwarders,
 * and each passes the call to auctionPanel or myAuctionPanel, doing nothing while that field is
 * null. destroy disposes both panels, unloads the atlas, removes the mediator and requests closing
 * packView.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;


public class AuctionWindow : Window
{
    private AuctionMediator mediator;
    /// <summary>
    /// Static copy of the auction config, set by initUI.
    /// </summary>
    public static Dictionary<string, object> objData;
    private TabbedPane tabbed;
    /// <summary>
    /// Set in the constructor and cleared in destroy.
    /// </summary>
    public static AuctionWindow instance;

    public AuctionPanel auctionPanel;
    public MyAuctionPanel myAuctionPanel;


    public AuctionWindow()
    {
        instance = this;
    }

    protected override void OnStart()
    {
        this.setSize(978, 510);
        base.name = "auction";
        this.mediator = new AuctionMediator(this);
        AppFacade.getInstance().RegisterMediator(this.mediator);
        this.initUI();
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        AppFacade.getInstance().SendNotification("sOpenAuctionTask");
    }

    protected void initUI()
    {
        // Without the auction config no tabs are built and objData keeps its previous value.
        if (AuctionConfig.getConfig() == null)
        {
            return;
        }
        objData = AuctionConfig.getConfig();
        this.tabbed = UICreate.createTabbedPane(this.gameObject);
        this.tabbed.setLocation(0x2b, -105);
        this.tabbed.setSize(930, 0x1aa);
        this.tabbed.setBgVisible(true);
        this.tabbed.needDispose = false;
        this.tabbed.selectedIndex = 0;
        this.tabbed.appendTab<AuctionPanel>();
        this.tabbed.appendTab<MyAuctionPanel>();
    }

    public override void destroy()
    {
        // Cleared before teardown, so AuctionWindow.instance is null from here on.
        instance = null;
        base.destroy();
        if (this.auctionPanel != null)
        {
            this.auctionPanel.dispose();
            this.auctionPanel = null;
        }
        if (this.myAuctionPanel != null)
        {
            this.myAuctionPanel.dispose();
            this.myAuctionPanel = null;
        }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("auction", "uiatlas"));
        AppFacade.getInstance().RemoveMediator(this.mediator.MediatorName);
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("packView", -1, ModuleParam.ACTION_CLOSE, null));
    }


    internal void OnChangeMainType(object obj)
    {
        if (this.auctionPanel != null)
        {
            this.auctionPanel.OnChangeMainType(obj);
        }
    }

    internal void setListData(object obj)
    {
        if (this.auctionPanel != null)
        {
            this.auctionPanel.setListData(obj);
        }
    }

    internal void OnSubTypeClick()
    {
        if (this.auctionPanel != null)
        {
            this.auctionPanel.OnSubTypeClick();
        }
    }

    internal void setMyListData(object body)
    {
        if (this.myAuctionPanel != null)
        {
            this.myAuctionPanel.setListData(body);
        }
    }

    internal void MyRefreshList()
    {
        if (this.myAuctionPanel != null)
        {
            this.myAuctionPanel.refreshList();
        }
    }

    internal void refreshList()
    {
        if (this.auctionPanel != null)
        {
            this.auctionPanel.refreshList();
        }
    }
}
