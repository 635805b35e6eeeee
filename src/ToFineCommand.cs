/*
 * A PureMVC command that forwards the s_ToFine notification body to ToFineProxy.sToFine. The proxy
 * is looked up in the constructor, so it must be registered first.
 */
using UnityEngine;

/// <summary>
/// 转精
/// </summary>
/// 
public class ToFineCommand : PureMVC.Patterns.SimpleCommand
{
    private ToFineProxy proxy;
    public ToFineCommand()
    {
        proxy = Facade.RetrieveProxy(ToFineProxy.NAME) as ToFineProxy;
	}
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        object body = notification.Body;
        string name = notification.Name;
        switch (name)
        {
            // 发送转精请求
            case "s_ToFine":
                proxy.sToFine(body);
                break;
        }

    }
}
