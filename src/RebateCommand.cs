/*
 * Turns an "sEnterRebateInfo" notification into a RebateProxy request. The proxy is looked up by
 * RebateProxy.NAME on the first Execute and kept in the field, and other notification names do
 * nothing.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;

public class RebateCommand : SimpleCommand
{
    private RebateProxy proxy;
    public override void Execute(INotification notification)
    {
        base.Execute(notification);

        string name = notification.Name;
        object body = notification.Body;
        if (proxy == null)
        {
            proxy = this.Facade.RetrieveProxy(RebateProxy.NAME) as RebateProxy;
        }
        switch (name)
        {
            case "sEnterRebateInfo": // 数据更新
                proxy.sEnterRebateInfo();
                break;
        }
    }
}
