/*
 * Connects the mount illusion window to PureMVC notifications by registering four names and
 * passing each body to the matching window method. The server reply and refresh payloads are cast
 * to their proto types, and the look and select messages carry an Int32 mount id.
 * "LookMountIllusionInfo" is sent by a card when it is clicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class MountIllusionMediator : Mediator
{
	public const string NAME = "MountIllusionMediator";

	public MountIllusionMediator(object viewComponent)
		: base(NAME, viewComponent)
	{
	}
	
	public MountIllusionWindow view{
		get { return ViewComponent as MountIllusionWindow; }
	}
	
	public override IList<string> ListNotificationInterests()
	{
		IList<string> list = new List<string>();
		list.Add ("rGetMounIllusion");
		list.Add ("LookMountIllusionInfo");
		list.Add ("rSelectMountIllusion");
		list.Add ("refreshMountIllusiondata");
		return list;
	}
	
	public override void HandleNotification( INotification notification )
	{
		string name = notification.Name;
		object body = notification.Body;

		switch (name){
		case "rGetMounIllusion":
			// A body of another type becomes null through the as cast.
			view.setData(body as Proto51400406);
			break;
		case "LookMountIllusionInfo":
			view.setMountModel((Int32)body);
			break;
		case "rSelectMountIllusion":
			view.setButton((Int32)body);
			break;
		case "refreshMountIllusiondata":
			view.refreshMountIllusionData(body as Proto80400604);
			break;
		}
	}
}
