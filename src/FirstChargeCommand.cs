/*
 * Routes fight-soul... first-charge request notifications to the first-charge proxy:
 * "sGetChargeInfo" and "sGetChargeAward" each call the matching proxy send method, and other names
 * do nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class FirstChargeCommand : SimpleCommand
{
    private FirstChargeProxy proxy;
    public FirstChargeCommand()
    {
        // Looks up the proxy once when the command is constructed, so it must be registered before
        // then.
        this.proxy = Facade.RetrieveProxy(FirstChargeProxy.NAME) as FirstChargeProxy;
    }

    public override void Execute(INotification notification)
    {
        object body = notification.Body;
        string command = notification.Name;

        switch (command)
        {
            case "sGetChargeInfo":
                {
                    proxy.sGetChargeInfo();
                    break;
                }
            case "sGetChargeAward":
                {
                    proxy.sGetChargeAward();
                    break;
                }
        }
    }
}
