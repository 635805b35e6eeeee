/*
 * Forwards notifications to an MECompoundWindow: it subscribes to a fixed list of names, and
 * HandleNotification casts each body and calls the matching window method.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using ProtoBuf;
using UnityEngine;

public class MECompoundMediator : Mediator
{
    public new const string NAME = "MECompoundMediator";
	
	public MECompoundMediator( object viewComponent ) : base( NAME, viewComponent )
	{
		
	}

    public MECompoundWindow view {
        get {
            return ViewComponent as MECompoundWindow;
        }
    }

	public override IList<string> ListNotificationInterests( ) {
		List<string> attentionList = new List<string>();
		attentionList .Add ("updateMountEquipList");
        attentionList.Add("putInMountEquip");
        attentionList.Add("TransEquipInfo");
        attentionList.Add("rEquipCompound");
        return attentionList;
	}

	public override void HandleNotification( INotification notification ) {
		string name = notification.Name;
		object body = notification.Body;
		
		switch( name ) {
            case "putInMountEquip":
                // The body must be a boxed int, or this cast throws InvalidCastException.
                view.putIn((int)body);
                break;
            case "TransEquipInfo":
                // The body must be an EquipVO. With any other type the as-cast yields null and
                // reading id throws. Only bodies whose id ToolUtil.isMountEquip accepts reach
                // putOut.
                if(ToolUtil.isMountEquip((body as EquipVO).id))
                    view.putOut(body as EquipVO);
                break;
            case "rEquipCompound":
                view.compoundFinish((int)body);
                break;

		}
	}
}
