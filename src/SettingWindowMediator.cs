/*
 * Forwards each "rSettingInfo" notification's body to the SettingWindow it was built with; the
 * window registers it in OnStart and removes it in destroy.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>Passes the settings reply to the window.</summary>
public class SettingWindowMediator : Mediator
{
	public new const string NAME = "SettingWindowMediator";

	public SettingWindowMediator(object viewComponent) : base(NAME, viewComponent) { }

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rSettingInfo" };
	}

	/// <summary>
	/// Only "rSettingInfo" is listed, so the name is not checked; a body that is not a SettingVO
	/// makes the window show SettingData's own copy.
	/// </summary>
	public override void HandleNotification(INotification notification)
	{
		(ViewComponent as SettingWindow).setSettingInfo(notification.Body);
	}
}
