/*
 * Connects the trade window to facade notifications. It subscribes to pack and trade results and
 * forwards each one to a TradeWindow method, casting the body to the type that method expects.
 * TradeWindow registers this mediator when it starts and removes it by NAME when destroyed.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using AssemblyCSharp;

public class TradeMediator : Mediator
{
    /// <summary>
    /// TradeWindow.destroy removes the mediator by this literal string, so the two must stay equal.
    /// </summary>
    public const string NAME = "TradeMediator";
    
    public TradeMediator(object viewComponent) : base(NAME, viewComponent)
    {
    }

    public TradeWindow view
    {
        get { return (ViewComponent as TradeWindow); }
    }
    
    /// <summary>
    /// Only names returned here are delivered to HandleNotification, so a new case below also needs
    /// an entry here.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> interests = new List<string>();
        interests.Add("packListItemInitFinish");
        interests.Add("rGetPackInfo");      //获取包裹信息返回
        interests.Add("RefreshPackItem");   //更新某个背包物品
        interests.Add("rPutInTrade");       //放入物品返回
        interests.Add("rTakeOutTrade");     //拿出物品返回
        interests.Add("aPutInTrade");       //对方放入物品返回
        interests.Add("aTakeOutTrade");     //对方拿出物品返回
        interests.Add("aAtivateTradeButton");   //激活交易按钮
        interests.Add("aTradeSuccess");     //通知交易成功
        interests.Add("rLockTrade");        //锁定交易返回
        interests.Add("aOppositeLock");     //对方锁定通知
        return interests;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;

        switch (name)
        {
            case "packListItemInitFinish"://包裹初始化完毕
                view.PackInitFinsh();
                break;

            case "rGetPackInfo":    //获取包裹信息返回
                view.sortPack();
                break;

            case "RefreshPackItem"://更新某个背包物品
                view.updateItems(body as UpdateVO);
                break;

            // Own put-in and take-out both call tradeOperate with true because the body is the
            // whole current offer list, not a single change. tradeOperate redraws all ten cells
            // from it.
            case "rPutInTrade": //放入物品返回
                view.tradeOperate(body as List<ToolVO>, true);
                break;

            case "rTakeOutTrade":   //拿出物品返回
                view.tradeOperate(body as List<ToolVO>, true);
                break;

            // Same as above for the other trader's offer, which goes to the upper grid.
            case "aPutInTrade": //对方放入物品返回
                view.tradeOperate(body as List<ToolVO>, false);
                break;

            case "aTakeOutTrade":   //对方拿出物品返回
                view.tradeOperate(body as List<ToolVO>, false);
                break;

            case "aAtivateTradeButton": //激活交易按钮
                view.ativateTradeButton();
                break;

            case "aTradeSuccess":   //通知交易成功
                break;

            case "rLockTrade":  //锁定交易返回
                view.lockTrade();
                break;

            case "aOppositeLock":   //对方锁定通知
                view.oppositeLock();
                break;
        }
    }
}
