/*
 * Maps serving-activity notification names to calls on a ServingActivityProxy fetched once in the
 * constructor. The body is cast to what each call needs: int for opening, panel info and limited
 * sale draws, ToolVO for panic buying, and passed unchanged for award draws.
 */
using UnityEngine;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class ServingActivityCommand : SimpleCommand
{
    private ServingActivityProxy proxy;
    public ServingActivityCommand()
    {
        proxy = Facade.RetrieveProxy(ServingActivityProxy.NAME) as ServingActivityProxy;
    }

    public override void Execute(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case ("sOpenActivity"):
                // Senders must pass a boxed int here; unboxing a null body or a value of another
                // type throws.
                proxy.sOpenActivity((int)body);
                break;
            case ("sGetActivityAward"):
                proxy.sDrawActivityAward(body);
                break;
            case ("sGetActivityPanelInfo"):
                proxy.sGetAllActivityPanelInfo((int)body);
                break;
            case ("sPanicInfo"):
                proxy.sPanicInfo();
                break;
            case ("sPanicBuy"):
                proxy.sPanicBuy(body as ToolVO);
                break;
            case ("sGetServerFlag"):
                proxy.sGetServerFlag();
                break;
            case ("askFlower"):
                proxy.askFlower();
                break;
            case ("sDrawLimitedSale"):
                // LimitedSaleWindow.onDrawClick sends act_index as this body.
                proxy.sDrawLimitedSale((int)body);
                break;
        }
    }
}
