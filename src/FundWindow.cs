using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The funds: the week card and the month card, each with its buy and its award button. Opening
/// asks the server for the funds' state.
/// </summary>
public class FundWindow : Window
{
	private Button[] buyButtons = new Button[2];
	private Button[] awardButtons = new Button[2];

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "FundWindow";
		for (int i = 0; i < 2; i++)
		{
			FundCardType card = (FundCardType)i;
			buyButtons[i] = UICreate.createButton(content, "", 250 + i * 480, -340, 125, 60, 24);
			buyButtons[i].name = "buy" + card;
			buyButtons[i].onClick = onBuy;
			awardButtons[i] = UICreate.createButton(content, "", 250 + i * 480, -410, 125, 60, 24);
			awardButtons[i].name = "award" + card;
			awardButtons[i].onClick = onAward;
		}
		AppFacade.getInstance().SendNotification("S_FundInformation");
	}

	private void onBuy(GameObject go)
	{
		for (int i = 0; i < 2; i++)
			if (buyButtons[i].gameObject == go)
				AppFacade.getInstance().SendNotification("S_FundBuy", i);
	}

	private void onAward(GameObject go)
	{
		for (int i = 0; i < 2; i++)
			if (awardButtons[i].gameObject == go)
				AppFacade.getInstance().SendNotification("S_FundGetAward", i);
	}
}
