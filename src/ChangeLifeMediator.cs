/*
 * Each reply notification's body is cast with as to its reply type and handed on, so a body of any
 * other type reaches the view as null. The two change-life replies go to the ChangeLifeWindow this
 * mediator was built on. The exchange and quick-buy replies go through ExchangeBehaviourWindow's
 * static Instance instead, because that window is not this mediator's view component.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// Routes the change-life replies to ChangeLifeWindow, and the exchange replies to the exchange
/// window that ChangeLifeWindow opens (it has no mediator of its own).
/// </summary>
public class ChangeLifeMediator : Mediator
{
	public new const string NAME = "ChangeLifeMediator";

	public ChangeLifeMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	/// <summary>
	/// This is null when the view component is not a ChangeLifeWindow, and the change-life cases
	/// then fail.
	/// </summary>
	public ChangeLifeWindow view {
		get { return ViewComponent as ChangeLifeWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rEnterChangeLife");
		list.Add ("rDoChangeLife");
		list.Add ("rEnterExchange");
		list.Add ("rDoExchange");
		list.Add ("rQuickBuy");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rEnterChangeLife":
			view.setData (body as Proto51402701);
			break;
		case "rDoChangeLife":
			view.ShowResult (body as Proto51402702);
			break;
		case "rEnterExchange":
			ExchangeBehaviourWindow.Instance.setData (body as Proto51402704);
			break;
		case "rDoExchange":
			ExchangeBehaviourWindow.Instance.ShowResult (body as Proto51402703);
			break;
		case "rQuickBuy":
			ExchangeBehaviourWindow.Instance.ShowBuyResult (body as Proto51402705);
			break;
		}
	}
}
