/*
 * Connects the sacrifice notifications to SacrificeWindow. A ball info reply refreshes the info
 * panel, a finished sacrifice triggers a new ball info request, and an effect notification plays
 * the named effect.
 */
using System;
using System.Collections.Generic;

using PureMVC.Patterns;
using PureMVC.Interfaces;

//祭祀的中介
public class SacrificeMediator : Mediator
{
    public new const string NAME = "SacrificeMediator";
    public SacrificeMediator(System.Object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    public SacrificeWindow GetView()
    {
        // Returns null if the view component is not a SacrificeWindow.
        return this.ViewComponent as SacrificeWindow;
    }

    // List all notifications this Mediator is interested in.
    // 描述中介感兴趣的消息
    public override IList<string> ListNotificationInterests()
    {
        List<string> interests = new List<string>();
        interests.Add("rSacrificeBallInfo");
        interests.Add("rSacrificeResultInfo");
		interests.Add("lSacrificeShowUIEffect");

        return interests;
    }

    //消息处理
    public override void HandleNotification(INotification notification)
    {
        String name = notification.Name;
        System.Object body = notification.Body;
        switch (name)
        {
            case "rSacrificeBallInfo":
                GetView().UpdateInfoPanel();
                break;
            case "rSacrificeResultInfo":
                GetView().RequesetBallInfo();
                break;
			case "lSacrificeShowUIEffect":
				// body carries the effect key string sent by SacrificePorxy, such as "baoji",
				// "normal" or "advance".
				GetView().PlayEffectWithName(body.ToString());
				break;
            default:
                break;
        }
    }

}
