using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The cornucopia dungeon's game: buttons to begin a game, ask for the result, take the reward and
/// see the ranking. While it is open the main screen plays no wealth-from-the-sky effect.
/// </summary>
public class CornucopiaWindow : Window
{
	public static CornucopiaWindow instance;

	private static readonly string[] REQUESTS = { "sBeginGameCor", "sCorResult", "sRewardCor" };

	private Button[] buttons = new Button[REQUESTS.Length];
	private Button rankBtn;

	protected override void OnStart()
	{
		instance = this;
		setSize(978, 510);
		gameObject.name = "fubenCornucopia";
		for (int i = 0; i < REQUESTS.Length; i++)
		{
			buttons[i] = UICreate.createButton(content, "", 200 + i * 190, -400, 125, 60, 24);
			buttons[i].name = REQUESTS[i];
			buttons[i].onClick = onButton;
		}
		rankBtn = UICreate.createButton(content, "", 770, -400, 125, 60, 24);
		rankBtn.name = "rankBtn";
		rankBtn.onClick = onRank;
	}

	/// <summary>Each game button sends the request it is named after.</summary>
	private void onButton(GameObject go)
	{
		AppFacade.getInstance().SendNotification(go.name);
	}

	private void onRank(GameObject go)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("corFubenRank", 1));
	}

	public override void destroy()
	{
		instance = null;
		base.destroy();
	}
}
