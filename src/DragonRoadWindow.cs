using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The dragon road dungeon, opened by the entry's reply: buttons to begin a round, throw the dice,
/// take the reward and clear the cool down.
/// </summary>
public class DragonRoadWindow : Window
{
	private static readonly string[] REQUESTS = { "sBeginDragonRoad", "sDragonBoatDice", "sGetWardDragonroad", "sClearCoolTimeRoad" };

	private Button[] buttons = new Button[REQUESTS.Length];

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "fubenDragonRoad";
		for (int i = 0; i < REQUESTS.Length; i++)
		{
			buttons[i] = UICreate.createButton(content, "", 200 + i * 190, -400, 125, 60, 24);
			buttons[i].name = REQUESTS[i];
			buttons[i].onClick = onButton;
		}
	}

	/// <summary>Each button sends the request it is named after.</summary>
	private void onButton(GameObject go)
	{
		AppFacade.getInstance().SendNotification(go.name);
	}
}
