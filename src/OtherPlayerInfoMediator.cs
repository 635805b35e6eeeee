/*
 * Passes another player's data from two server-reply notifications to the info window.
 * "rOtherPetMountInfo" carries pet/mount data and "rGetOtherInfo" carries player data. Each body
 * is cast with as and handed to the matching view setter.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

using AssemblyCSharp;

public class OtherPlayerInfoMediator : Mediator
{
	public new const string NAME = "OtherPetMountMediator";

	public OtherPlayerInfoMediator(System.Object viewComponent):base(NAME, viewComponent)
	{
		
	}
	
	public OtherPlayerInfoWinodw getView()
	{
		return ViewComponent as OtherPlayerInfoWinodw;
	}
	
	/// <summary>
	/// The mediator hears only these two names, and each is sent by OtherPlayerInforProxy after a
	/// successful reply.
	/// </summary>
	public override IList<string> ListNotificationInterests()
	{
		List<string> arr = new List<string>();
		arr.Add("rOtherPetMountInfo");
		arr.Add("rGetOtherInfo");
		return arr;
	}

	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		System.Object body = notification.Body;
		switch(name)
		{
		case "rOtherPetMountInfo":
			// A body of any other type reaches the setter as null because the cast uses as.
			getView().setPetMountData(body as Proto50100031);
			break;
		
		case "rGetOtherInfo":
			getView().setPlayerData(body as Proto50100156);
			break;
		}
	}
}
