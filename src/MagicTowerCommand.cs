/*
 * PureMVC command that routes three notification names to MagicTowerProxy and caches the proxy on
 * first use. The body is cast to int for sGetWindowInfo, ignored for sFuBenTeam, and converted to
 * long for sSavePeople.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 魔塔
/// </summary>
public class MagicTowerCommand : SimpleCommand
{
    MagicTowerProxy proxy;

    public override void Execute(INotification notification)
    {
        object body = notification.Body;
        string name = notification.Name;
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(MagicTowerProxy.NAME) as MagicTowerProxy;         
        }

        switch (name)
        {
            case "sGetWindowInfo":
                proxy.sGetWindowInfo((int)body);
                break;
            case "sFuBenTeam":
                proxy.sGetFubenTeam();
                break;
            case "sSavePeople":
                // Convert.ToInt64 accepts an int or long body, or a numeric string.
                proxy.sSavePeople(System.Convert.ToInt64(body));
                break;
        }
    }
}
