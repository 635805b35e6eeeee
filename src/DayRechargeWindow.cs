/*
 * OnStart registers the nested mediator, builds buttons from the cached states and then asks for
 * fresh ones. Each "DRRGetReward" makes the mediator call refresh, which rebuilds every button. A
 * click sends the button's index as the body of "DRSGetReward".
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

/// <summary>
/// The daily recharge rewards: a claim button for each reward DayRechargeUtil knows, usable while
/// the reward can be taken, the first claimable one marked.
/// </summary>
public class DayRechargeWindow : Window
{
	private List<Button> rewardButtons = new List<Button>();
	private UISprite selectBg;
	private DayRechargeWindowMediator mediator;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "DayRechargeWindow";
		selectBg = UICreate.createUISprite(content, "cellSelect", 0, 0);
		selectBg.name = "selectBg";
		selectBg.depth = 4;
		selectBg.gameObject.SetActive(false);
		mediator = new DayRechargeWindowMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		// Runs before the request, so cached states show at once; with none cached, no button is
		// built and the marker stays hidden.
		refresh();
		AppFacade.getInstance().SendNotification("DRSGetRewardInfo");
	}

	/// <summary>Builds the buttons again from the states DayRechargeUtil holds now.</summary>
	public void refresh()
	{
		// Destroy waits until the frame ends, but the list is cleared now, so onReward only
		// matches new buttons.
		for (int i = 0; i < rewardButtons.Count; i++)
			Destroy(rewardButtons[i].gameObject);
		rewardButtons.Clear();

		List<int> states = DayRechargeUtil.GetInstance().rewardStates;
		for (int i = 0; i < states.Count; i++)
		{
			// Buttons sit 150 apart from x 120: 120, 270, 420.
			Button btn = UICreate.createButton(content, "", 120 + i * 150, -380, 125, 60, 24);
			btn.name = "reward" + i;
			btn.enable = states[i] == 1;
			btn.onClick = onReward;
			rewardButtons.Add(btn);
		}

		// With states [0,1,1], index 0 can't be taken, so this gives 1 and the marker goes to x
		// 270.
		int index = DayRechargeUtil.GetInstance().CheckSeletedIndexNeedToJump(0);
		selectBg.gameObject.SetActive(index >= 0);
		if (index >= 0)
			selectBg.transform.localPosition = new Vector3(120 + index * 150, -380, 0);
	}

	private void onReward(GameObject go)
	{
		int index = rewardButtons.FindIndex(b => b.gameObject == go);
		if (index >= 0)
			AppFacade.getInstance().SendNotification("DRSGetReward", index);
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			// Removed before base.destroy, so later notices no longer reach refresh.
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		base.destroy();
	}

	/// <summary>Shows the rewards' states again when they come ("DRRGetReward").</summary>
	private class DayRechargeWindowMediator : Mediator
	{
		public new const string NAME = "DayRechargeWindowMediator";

		public DayRechargeWindowMediator(object viewComponent) : base(NAME, viewComponent) { }

		public override IList<string> ListNotificationInterests()
		{
			return new List<string> { "DRRGetReward" };
		}

		public override void HandleNotification(INotification notification)
		{
			(ViewComponent as DayRechargeWindow).refresh();
		}
	}
}
