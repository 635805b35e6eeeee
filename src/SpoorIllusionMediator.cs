/*
 * Forwards four notifications to the illusion window. The server info and data refresh messages
 * are passed on as their proto types, and the id sent when a tile is clicked or an illusion is set
 * is cast to int. A body of another type reaches the view as null in the proto cases and throws in
 * the int cases.
 */
using UnityEngine;
using PureMVC.Patterns;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;

public class SpoorIllusionMediator:Mediator
{
    public const string NAME = "SpoorIllusionMediator";

    public SpoorIllusionMediator (object viewComponent):base(NAME,viewComponent)
    {

    }

    /// <summary>
    /// Null if the view component is not a SpoorIllusionWindow.
    /// </summary>
    public SpoorIllusionWindow view
    {
        get {
            return ViewComponent as SpoorIllusionWindow;
        }
    }

    override public IList<string> ListNotificationInterests ()
    {
        List<string> list=new List<string>();
        list.Add("aSpoorIllusionInfo");
        list.Add("loockSpoorIllusionInfo");
        list.Add("rSetSpoorIllusion");
        list.Add("refreshMountIllusiondata");
        return list;
    }

    override public void HandleNotification (PureMVC.Interfaces.INotification notification)
    {
        string type=notification.Name;
        object obj=notification.Body;
        switch (type)
        {
        case "aSpoorIllusionInfo":
            view.spoorIllusionInfo(obj as Proto51403205);
                break;
        case "loockSpoorIllusionInfo":
                view.setSpoorModel((int)obj);
                break;
        case "rSetSpoorIllusion":
                view.setSpoorIllusion((int)obj);
                break;
        case "refreshMountIllusiondata":
                view.refreshSpoorIllusionData(obj as Proto80400604);
                break;
        }
    }
}
