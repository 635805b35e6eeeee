/*
 * Routes each of the four activity request notifications to the matching TopWarProxy call. The
 * proxy is looked up once, when the command is constructed.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TopWarCommand : SimpleCommand
{
    TopWarProxy proxy;

    public TopWarCommand()
        : base()
    {
        proxy = Facade.RetrieveProxy(TopWarProxy.NAME) as TopWarProxy;
    }

    public override void Execute(INotification notification)
    {
        object data = notification.Body;

        string n = notification.Name;

        switch (n)
        {
            case "sEnterTopWar":
                proxy.sEnterTopWar();
                break;
            case "sGetTopWarInfo":
                proxy.sGetTopWarInfo();
                break;
            case "sGetTopWarRank":
                // The body must be a boxed int; any other body makes this unboxing cast throw.
                proxy.sGetTopWarRank((int)data);
                break;
            case "sExitTopWar":
                proxy.sExitTopWar();
                break;
        }

    }
}
