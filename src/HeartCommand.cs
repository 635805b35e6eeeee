/*
 * Routes heart notifications to HeartProxy requests, casting the body to the type each request
 * takes.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;

class HeartCommand : SimpleCommand {
    
    private HeartProxy proxy;

    public override void Execute( INotification notification )
    {
        base.Execute( notification );
        string NotifyName = notification.Name;
        object notifyBody = notification.Body;
        // Looks the proxy up once and caches it for later calls on this command instance.
        if (proxy == null) {
            proxy = Facade.RetrieveProxy( HeartProxy.NAME ) as HeartProxy;
        }
        switch (NotifyName) {
            case "sHeartInfo":
                proxy.sHeartInfo();
                break;
            case "sHeartSkillInfo":
                // Casting unboxes the body, so it must be an int here and a bool for
                // sUpgradeHeart, or the cast throws.
                proxy.sHeartSkillInfo((int)notifyBody);
                break;
            case "sUpgradeHeart":
                proxy.sUpgradeHeart((bool)notifyBody);
                break;
            case "sUpgradeHeartSkill":
                proxy.sUpgradeHeartSkill((int)notifyBody);
                break;
        }
    }
}
