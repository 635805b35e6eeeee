/*
 * Routes the fashion box's request notifications to FashionBoxProxy. The proxy is fetched when the
 * command is constructed, and Execute casts the body to each method's parameter type. Names it
 * does not list are ignored.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class FashionBoxCommand : SimpleCommand
{

    private FashionBoxProxy proxy;

    public FashionBoxCommand()
    {
        proxy = Facade.RetrieveProxy(FashionBoxProxy.NAME) as FashionBoxProxy;
    }

    public override void Execute(INotification notification)
    {

        object Data = notification.Body;
        string noteName = notification.Name;
        switch (noteName) {
            case "sGetBoxInfo":
                proxy.sFashionBoxInfo();
                break;
            case "sShowFashion":
                proxy.sShowFashion((EquipVO)Data);
                break;
            case "sChooseFashion":
                proxy.sChooseFashion((int)Data);
                break;
            }
    }
}
