/*
 * Routes trade notifications to TradeProxy, which builds and sends the matching outgoing message.
 * The notification name picks the proxy call, and the body supplies its argument. The proxy is
 * looked up from the facade on first use and cached for later executions.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class TradeCommand : SimpleCommand
{
    TradeProxy proxy;

    public override void Execute(INotification notification)
    {
        base.Execute(notification);

        string name = notification.Name;
        object body = notification.Body;

        // Looked up lazily, so TradeProxy must already be registered under TradeProxy.NAME when
        // the first trade notification arrives.
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(TradeProxy.NAME) as TradeProxy;
        }

        switch (name)
        {
            case "sRequestTrade":   //发送申请交易
                // Unboxing needs a body boxed as long exactly; a boxed int body throws
                // InvalidCastException.
                proxy.sRequestTrade((long)body);
                break;

            case "sRespondTradeRequest":    //发送是否交易请求应答
                proxy.sRespondTradeRequest((int)body);
                break;

            case "sPutInTrade": //发送放入物品请求
                proxy.sPutInTrade(body);
                break;

            case "sTakeOutTrade":   //发送拿出物品请求
                proxy.sTakeOutTrade(body);
                break;

            case "sLockTrade":  //发送锁定交易请求
                proxy.sLockTrade();
                break;

            case "sApplyTrade": //发送申请交易请求
                proxy.sApplyTrade();
                break;

            case "sCancelTrade":    //发送取消交易请求
                proxy.sCancelTrade();
                break;
        }
    }
}
