/*
 * Connects ShuShanWindow to PureMVC. Its only notification is "rGetShushanBossInfo", which
 * ShuShanProxy sends after storing new boss data, and each one calls the window's UpdateBossInfo.
 */
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class ShuShanMediator : Mediator
{
    public new const string NAME = "ShuShanMediator";
    public ShuShanMediator(object viewComponent) : base(NAME, viewComponent) { }

    /// <summary>
    /// Returns null when the view component is not a ShuShanWindow.
    /// </summary>
    public ShuShanWindow getView() { return (ViewComponent as ShuShanWindow); }

    public override System.Collections.Generic.IList<string> ListNotificationInterests() {
        var noties = new System.Collections.Generic.List<string>();
        noties.Add("rGetShushanBossInfo");
        return noties;
    }

    public override void HandleNotification(INotification notification) {
        var name = notification.Name;
        var body = notification.Body;
        switch (name) {
            case "rGetShushanBossInfo":
                getView().UpdateBossInfo();
                break;
        }
    }
}
