/*
 * Hosts two ranking tabs, RankTool for type 1 and RankScore for type 2, and routes each
 * sGetHunterRank reply to the tab that matches its type. The static Instance lets the tab panels
 * read the window's depth. It is set in OnStart before the tabs are built and cleared in destroy.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class HunterRankWindow : Window {
    private HunterRankMediator mediator;
    public static HunterRankWindow Instance;
    TabbedPane tabbed;

    protected override void OnStart() {
        base.OnStart();
        setSize(978, 510);
        mediator = new HunterRankMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        // Instance is set before InitUI so it already exists when a tab panel reads it during
        // initialisation.
        Instance = this;
        InitUI();
    }

    void InitUI() {
        tabbed = UICreate.createTabbedPane(gameObject);
        tabbed.tabWidth = 120;
        tabbed.tabNormalWidth = 110;
        tabbed.tabOffset = 80;
        tabbed.tabGap = 1;
        // The append order fixes the mapping SetData relies on: tab 0 takes type 1 and tab 1 takes
        // type 2.
        tabbed.appendTab<RankTool>();
        tabbed.appendTab<RankScore>();
        tabbed.selectedIndex = 0;
        tabbed.setBgVisible(true);
        tabbed.setLocation(40, -95);
        tabbed.setSize(937, 436);
    }


    /// <summary>
    /// Type minus one must equal the selected tab index; otherwise the reply is for a hidden tab.
    /// A hidden tab's first page still fills its list, because only scrolling asks for a page again.
    /// </summary>
    public void SetData(Proto50403004 data) {
        // Example: with tab 0 shown, a reply of type 2 page 3 makes RankScore.KillPage rewind its
        // counter and is dropped, while type 2 page 1 passes through. Types other than 1 and 2
        // match no case.
        if(data.type - 1 != tabbed.selectedIndex && data.page > 1) {
            switch(data.type) {
                case 1:
                    tabbed.getPanelByIndex(0).GetComponent<RankTool>().KillPage();
                    break;
                case 2:
                    tabbed.getPanelByIndex(1).GetComponent<RankScore>().KillPage();
                    break;
            }
            return;
        }
        switch(data.type) {
            case 1:
                tabbed.getPanelByIndex(0).GetComponent<RankTool>().SetData(data);
                break;
            case 2:
                tabbed.getPanelByIndex(1).GetComponent<RankScore>().SetData(data);
                break;
        }
    }

    public override void destroy() {
        base.destroy();
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        Instance = null;
    }
}
