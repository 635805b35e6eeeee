using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The guild war: buttons to join it, leave it and see its ranking; opening asks the server for
/// the war's first information.
/// </summary>
public class FactionWarWindow : Window
{
	private static readonly string[] REQUESTS = { "sJoinFactionWar", "sExitFactionWar", "sGetFactionWarRank" };

	private Button[] buttons = new Button[REQUESTS.Length];

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "factionWarWindow";
		for (int i = 0; i < REQUESTS.Length; i++)
		{
			buttons[i] = UICreate.createButton(content, "", 300 + i * 190, -400, 125, 60, 24);
			buttons[i].name = REQUESTS[i];
			buttons[i].onClick = onButton;
		}
		AppFacade.getInstance().SendNotification("sRequestInfoFirstTime");
	}

	/// <summary>Each button sends the request it is named after.</summary>
	private void onButton(GameObject go)
	{
		AppFacade.getInstance().SendNotification(go.name);
	}
}
