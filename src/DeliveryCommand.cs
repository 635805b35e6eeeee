/*
 * Routes delivery notifications to a DeliveryProxy fetched once in the constructor: entering,
 * starting with a car type, and opening car choice. Names not listed do nothing.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class DeliveryCommand : SimpleCommand
{
    private DeliveryProxy proxy;
    public DeliveryCommand()
    {
        proxy = Facade.RetrieveProxy(DeliveryProxy.NAME) as DeliveryProxy;
    }

    public override void Execute(INotification notification)
    {
        object body = notification.Body;
        string name = notification.Name;
        switch (name)
        {
            case ("sEnterSelfDelivery"):
                proxy.sEnterSelfDelivery();
                break;
            case ("s_StartDelivery"):
                // The body must be a boxed int, as StartSelfDelivery sends with
                // DeliveryData.selectType.
                proxy.sStartDelivery((int)body);
                break;
            case ("s_OpenCarChooseWin"):
                proxy.sOpenCarChoose();
                break;
        }
    }
}
