/*
 * Hosts the ladder window: a tabbed pane with match, award and ranking panels, plus a fight panel.
 * Server replies come in through the internal r* methods. Each one passes its message to the right
 * tab through setPanelData, which finds the tab by panel type.
 */
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;
using UnityEngine;

//跨服天梯窗口
public class SpanLadderWindow : Window
{
    public TabbedPane tab;
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    /// <summary>
    /// These index values must follow the appendTab order in initUI; otherwise setPanelData would
    /// fetch the wrong tab.
    /// </summary>
    private Dictionary<System.Type, int> indexes = new Dictionary<System.Type, int>
    {
        { typeof(SLMatchPanel), 0 },
        { typeof(SLAwardPanel), 1 },
        { typeof(SLRankingPanel), 2 }
    };

    protected override void OnStart() {
        initUI();
        AppFacade.getInstance().SendNotification("sSpanLadderInfo");//请求自己信息
        AppFacade.getInstance().RegisterMediator(new SpanLadderMediator(this)); // 注册中介器
        // Runs after initUI's setSize(760, 476), so the window ends up 978 by 510.
        setSize(978, 510);

        UICreate.create<SpanLadderFightPanel>(gameObject, 0, 0, 0);

    }

    private void initUI()
    {
        setSize(760, 476);
        tab = UICreate.createTabbedPane(content);
        tab.setLocation(39, -49);
        tab.setSize(937, 410);
        tab.needDispose = false;
        tab.setBgVisible(true);
        tab.appendTab<SLMatchPanel>();
        tab.appendTab<SLAwardPanel>();
        tab.appendTab<SLRankingPanel>();
    }

    /// <summary>
    /// 针对不同的面板，设置数据
    /// </summary>
    private void setPanelData<T>(object data) where T :   Component
    {
        // Finds the tab index by panel type, takes that panel's component and casts it to
        // ISetData; a type missing from indexes makes the lookup throw.
        ISetData set = tab.getPanelByIndex(indexes[typeof(T)]).GetComponent<T>() as ISetData;
        set.setData(data);
    }

    public override void destroy()
    {
        // Releases the module's atlas resource and unregisters the mediator before the base window
        // teardown.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("spanLadder", "uiatlas"));
        AppFacade.getInstance().RemoveMediator("SpanLadderMediator");
        base.destroy();

        if (SLAwardPreview.instance != null) SLAwardPreview.instance.dispose();

        for (int i = 0; i < cleanList.Count; i++)
        {
            if (cleanList[i] != null) cleanList[i].Clean();
            cleanList[i] = null;
        }
        cleanList.Clear();
    }

    ///// 获取自己信息
    internal void rMyInfo(Proto50102000 msg)
    {
        setPanelData<SLMatchPanel>(msg);   
    }

    //奖励
    internal void rAward(Proto50102002 msg)
    {
        setPanelData<SLAwardPanel>(msg);   
    }

    //排名
    internal void rRanking(Proto50102001 msg)
    {
        setPanelData<SLRankingPanel>(msg);
    }

    //领取奖励
    internal void rDrawAward(Proto50102003 msg)
    {
        setPanelData<SLAwardPanel>(msg);   
    }

    //获取匹配结果
    internal void rMatch(Proto50102004 msg)
    {
        setPanelData<SLMatchPanel>(msg);
    }

    //战斗结束，对方自动离开副本
    internal void fightFinish()
    {
        // Passing null makes the match panel treat the message as a finished fight and clear its
        // fighting state.
        setPanelData<SLMatchPanel>(null);
    }

    internal void rHistroy(Proto50102006 msg)
    {
        setPanelData<SLRankingPanel>(msg);
    }

    internal void matchFailed()
    {
        // Passing a bool makes the match panel close its matching view.
        setPanelData<SLMatchPanel>(false);
    }
}
