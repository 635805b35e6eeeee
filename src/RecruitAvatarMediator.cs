/*
 * Connects a RecruitAvatarWindow to three notifications and forwards each one to a window method
 * with no other work. NAME hides the base constant with "new", and the window removes the mediator
 * using this value.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class RecruitAvatarMediator : Mediator
{
    public new const string NAME = "RecruitAvatarMediator";

    public RecruitAvatarMediator(string mediatorName = null, Component viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    public RecruitAvatarWindow view
    {
        get
        {
            // This is null when the view component is not a RecruitAvatarWindow, and the
            // forwarding calls below would then throw.
            return ViewComponent as RecruitAvatarWindow;
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> ret = new List<string>();
        ret.Add("rFubenAvatarList");
        ret.Add("rFubenAvatarConfirmClick");
        ret.Add("rFubenAvatarFirstClick");
        return ret;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rFubenAvatarList":
                // The body is cast with "as", so a body that is not a List<ProtoRpmRoleInfo>
                // reaches the window as null.
                view.onAvatarList(body as List<ProtoRpmRoleInfo>);
                break;
            case "rFubenAvatarConfirmClick":
                view.onAvatarClick();
                break;
            case "rFubenAvatarFirstClick":
                view.onChooseFirst();
                break;
        }

    }
}
