/*
 * PureMVC mediator for the member club window. It subscribes only to "rMemberClubInfo" and passes
 * that notification's body, as Proto51400205, to the window's setData.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class MemberClubMediator : Mediator
{
	public const string NAME = "MemberClubMediator";

	public MemberClubMediator(object viewComponent) : base("MemberClubMediator", viewComponent)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		IList<string> list = new List<string>();
		list.Add("rMemberClubInfo");
		return list;
	}

	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		string notificationName = name;
		if (notificationName != null)
		{
			if (!(notificationName == "rMemberClubInfo"))
			{
				return;
			}
			// A body of another type arrives as null, because the as-cast does not throw.
			this.view.setData(body as Proto.Proto51400205);
		}
	}

	/// <summary>
	/// The view component given to the constructor, cast to memberClubWindow.
	/// </summary>
	public memberClubWindow view
	{
		get
		{
			return this.ViewComponent as memberClubWindow;
		}
	}
}
