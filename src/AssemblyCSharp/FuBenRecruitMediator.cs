/*
 * Routes two facade notifications to the recruit window: a team request update makes the window
 * rebuild its recruit list from player data, and a friend-list reply is passed on as a list of
 * ProtoTeamer for the friend list.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FuBenRecruitMediator:PureMVC.Patterns.Mediator
	{
		public const string NAME = "FuBenRecruitMediator";
		
		public FuBenRecruitMediator (string mediatorName = null, Component viewComponent = null):base(mediatorName,viewComponent)
		{
		}
		
		public FuBenRecruitWindow view{
			// Null when the mediator was built without a FuBenRecruitWindow as its view component.
			get { return ViewComponent as FuBenRecruitWindow; }
		}

        public override IList<string> ListNotificationInterests()
        {
            List<string> list = new List<string>();
            list.Add("rFubenTeamFriend");
            list.Add("teamRequestUpdate");
            return list;
        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            string handleCMD = notification.Name;
            object body = notification.Body;

			switch (handleCMD)
			{
			case "teamRequestUpdate":
				view.updateRecruit();
				break;
			case "rFubenTeamFriend":
				view.updateFriend(body as List<ProtoTeamer>);
				break;
			}
        }
	}
}
