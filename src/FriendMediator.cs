/*
 * Registered under NAME with a FriendWindow as its view component, it subscribes to ten
 * notifications and turns each one into a single call on that window; six calls take no argument,
 * and four pass the notification body on unchanged.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the friend list replies of FriendProxy and FriendUtil to FriendWindow.
/// </summary>
public class FriendMediator : Mediator
{
	public new const string NAME = "FriendMediator";

	public FriendMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	/// <summary>
	/// Cast with as, so a view component of any other type yields null here.
	/// </summary>
	public FriendWindow view {
		get { return ViewComponent as FriendWindow; }
	}

	/// <summary>
	/// PureMVC delivers to HandleNotification only the names listed here, so a new case in the
	/// switch also needs its name added to this list.
	/// </summary>
	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rGoodFriendInfo");
		list.Add ("rNearInfo");
		list.Add ("rBlackInfo");
		list.Add ("rFoesInfo");
		list.Add ("rFriendPushInfo");
		list.Add ("rDelPushFriend");
		list.Add ("rDelFriendInfo");
		list.Add ("rFindFriendInfo");
		list.Add ("sGetPowerInfo");
		list.Add ("sClickMainFriendItem");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rGoodFriendInfo":
			view.rFriendInfo ();
			break;
		case "rNearInfo":
			view.rNearInfo ();
			break;
		case "rBlackInfo":
			view.rBlackInfo ();
			break;
		case "rFoesInfo":
			view.rFoesInfo ();
			break;
		case "rFriendPushInfo":
			view.rFriendPushInfo (body);
			break;
		case "rDelPushFriend":
			view.delPushFriendInfo ();
			break;
		case "rDelFriendInfo":
			view.delFriendInfo ();
			break;
		case "rFindFriendInfo":
			view.rFindFriendInfo (body);
			break;
		case "sGetPowerInfo":
			view.rPower (body);
			break;
		case "sClickMainFriendItem":
			view.showFriendMenu (body);
			break;
		}
	}
}
