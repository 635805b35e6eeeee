/*
 * Routes soul weapon request notifications to matching SoulWeaponProxy methods, unboxing the
 * notification body to the type each method takes. The proxy is looked up once on the first
 * Execute and cached in a field; names not listed are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SoulWeaponCommand : SimpleCommand {
    private SoulWeaponProxy proxy;

    public override void Execute(PureMVC.Interfaces.INotification notification) {
        base.Execute(notification);
        string name = notification.Name;
        object data = notification.Body;
        // Lazy lookup, so the proxy has to be registered before the first command runs.
        if (proxy == null) {
            proxy = Facade.RetrieveProxy(SoulWeaponProxy.NAME) as SoulWeaponProxy;
        }
        switch (name) {
            case "sSoulWeaponInfo":
                proxy.sSoulWeaponInfo();
                break;
            case "sSoulWeaponSkillInfo":
                // These casts unbox the body, so it must be a boxed int or bool as shown; a null
                // or different type throws.
                proxy.sSoulWeaponSkillInfo((int) data);
                break;
            case "sSoulWeaponUpgrade":
                proxy.sUptradeSoulWeapon((bool) data);
                break;
            case "sSoulWeaponSkillUpgrade":
                proxy.sUpgradeSoulWeaponSkill((int) data);
                break;
            case "sSoulWeaponShowInfo":
                proxy.sSoulWeaponShowInfo(data);
                break;
            case "sSoulWeaponShowModel":
                proxy.sSoulWeaponShowModle((bool) data);
                break;
        }
    }
}
