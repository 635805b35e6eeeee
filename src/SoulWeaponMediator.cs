/*
 * Mediator registered under "SoulWeaponMediator" that passes four notifications to a
 * SoulWeaponWindow view, casting each body to the proto or bool that the view method expects.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class SoulWeaponMediator : Mediator {
    public const string NAME = "SoulWeaponMediator";

    public SoulWeaponMediator(object viewComponent) : base(NAME, viewComponent) {
    }

    /// <summary>
    /// Returns null when the view component is not a SoulWeaponWindow.
    /// </summary>
    public SoulWeaponWindow view {
        get { return ViewComponent as SoulWeaponWindow; }
    }

    public override IList<string> ListNotificationInterests() {
        List<string> list = new List<string>();
        list.Add("rSoulWeaponInfo");
        list.Add("rSoulWeaponSkillInfo");
        // Names are matched exactly, so this capitalised name must match the sender's spelling.
        list.Add("RSoulWeaponShowModel");
        list.Add("aShowCastingMoreTips");
        return list;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification) {
        string nct = notification.Name;
        object data = notification.Body;
        switch (nct) {
            case "rSoulWeaponInfo":
                // An as cast yields null when the body has another type, and the view receives
                // that null.
                view.setData(data as Proto51403401);
                break;
            case "rSoulWeaponSkillInfo":
                view.setSkillData(data as Proto51403404);
                break;
            case "RSoulWeaponShowModel":
                // A non-bool body throws here.
                view.setSoulWeaponModelActive((bool) data);
                break;
            case "aShowCastingMoreTips":
                view.showCritTips(data as Proto81400110);
                break;
        }
    }
}
