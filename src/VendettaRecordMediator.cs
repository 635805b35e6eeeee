/*
 * Wraps a VendettaRecordWindow and passes the body of its one subscribed notification straight to
 * setRecord.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>Passes the record reply to the window.</summary>
public class VendettaRecordMediator : Mediator
{
	public new const string NAME = "VendettaRecordWindowMediator";

	public VendettaRecordMediator(object viewComponent) : base(NAME, viewComponent) { }

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rGetVendettaRecordInfo" };
	}

	/// <summary>
	/// Only one name is subscribed, so the handler does not check the name.
	/// </summary>
	public override void HandleNotification(INotification notification)
	{
		(ViewComponent as VendettaRecordWindow).setRecord(notification.Body);
	}
}
