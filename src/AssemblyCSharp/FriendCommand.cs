/*
 * Gets FriendProxy on this instance's first Execute, then dispatches on the notification name,
 * casting the body to what each proxy method takes; unlisted names do nothing.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Forwards friend, enemy and power requests, and the copy-dungeon team apply and invite, to
	/// FriendProxy.
	/// </summary>
	public class FriendCommand : SimpleCommand
	{
		private FriendProxy proxy;

		public override void Execute (INotification notification)
		{
			string name = notification.Name;
			object body = notification.Body;

			if (proxy == null) {
				proxy = Facade.RetrieveProxy (FriendProxy.NAME) as FriendProxy;
			}

			switch (name) {
			case "sFindFriend":
				proxy.sFindFriend ((string)body);
				break;
			case "sLookFriendInfo":
				// A (long) cast needs a boxed long; a boxed int throws InvalidCastException,
				// unlike the Convert.ToInt64 cases.
				proxy.sLookAtFriendInfo ((long)body);
				break;
			case "sDelBlack":
				// These three pass the body untyped; FriendUtil.addTo sends sAddFriendToList a
				// Hashtable with "list" and "type".
				proxy.sDelBlack (body);
				break;
			case "sDelFriend":
				proxy.sDelFriend (body);
				break;
			case "sAddFriendToList":
				proxy.sAddFriendToList (body);
				break;
			case "sGoodFriendInfo":
				proxy.sGoodFriendInfo ();
				break;
			case "sNearInfo":
				proxy.sNearInfo ();
				break;
			case "sBlackInfo":
				proxy.sBlackInfo ();
				break;
			case "sFoesInfo":
				proxy.sFoesInfo ();
				break;
			case "sFubenApplyToTeam":
				// as gives null for a body that is not a List<long>, and that null is passed on.
				proxy.sReplyRequest (body as List<long>);
				break;
			case "sFubenInviteToTeam":
				proxy.sInvite ((long)body);
				break;
			case "sFriendPushInfo":
				proxy.sFriendPushInfo ();
				break;
			case "sGoToFoe":
				proxy.sGoToFoe ((long)body);
				break;
			case "sSendAuto":
				// FriendPanel sends a boxed int here.
				proxy.sSendAuto (Convert.ToInt64 (body));
				break;
			case "sSendPower":
				proxy.sSendPower ((long)body);
				break;
			case "sGetAuto":
				proxy.sGetAuto (Convert.ToInt64 (body));
				break;
			}
		}
	}
}
