using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

/// <summary>
/// Wonderful activities window (module WonderActivityWindow): the activity info is asked for on
/// opening; a claim button for each award, usable while its state is 1 (can be taken).
/// </summary>
public class WonderActivityWindow : Window
{
	private List<Button> awardButtons = new List<Button>();
	private WonderActivityWindowMediator mediator;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "WonderActivityWindow";
		mediator = new WonderActivityWindowMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		AppFacade.getInstance().SendNotification("S_GetWonderActivityInfo");
	}

	/// <summary>Builds the claim buttons again from the awards' states.</summary>
	public void refresh(List<int> states)
	{
		for (int i = 0; i < awardButtons.Count; i++)
			Destroy(awardButtons[i].gameObject);
		awardButtons.Clear();
		for (int i = 0; i < states.Count; i++)
		{
			Button btn = UICreate.createButton(content, "", 120 + i * 150, -380, 125, 60, 24);
			btn.name = "award" + i;
			btn.enable = states[i] == 1;
			btn.onClick = onAward;
			awardButtons.Add(btn);
		}
	}

	private void onAward(GameObject go)
	{
		int index = awardButtons.FindIndex(b => b.gameObject == go);
		if (index >= 0)
			AppFacade.getInstance().SendNotification("S_GetWonderAcitvityAward", index);
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		base.destroy();
	}

	/// <summary>Passes the awards' states to the window ("L_RefleshWonderActivityPanel").</summary>
	private class WonderActivityWindowMediator : Mediator
	{
		public new const string NAME = "WonderActivityWindowMediator";

		public WonderActivityWindowMediator(object viewComponent) : base(NAME, viewComponent) { }

		public override IList<string> ListNotificationInterests()
		{
			return new List<string> { "L_RefleshWonderActivityPanel" };
		}

		public override void HandleNotification(INotification notification)
		{
			(ViewComponent as WonderActivityWindow).refresh(notification.Body as List<int>);
		}
	}
}
