using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The ranking of the guilds' hegemony brawl, with the button to enter the brawl. Opening asks the
/// server for the ranking.
/// </summary>
public class FactionHegemontRankWindow : Window
{
	private static FactionHegemontRankWindow instance;

	private Button enterBtn;

	public static FactionHegemontRankWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<FactionHegemontRankWindow>();
			go.name = "FactionHegemontRankWindow";
		}
		return instance;
	}

	protected override void OnStart()
	{
		setSize(978, 510);
		enterBtn = UICreate.createButton(content, "", 800, -400, 125, 60, 24);
		enterBtn.name = "enterBtn";
		enterBtn.onClick = onEnter;
		AppFacade.getInstance().SendNotification("sRankHegemont");
	}

	private void onEnter(GameObject go)
	{
		HegemontUtil.enterHegemont();
		destroy();
	}

	public override void destroy()
	{
		instance = null;
		base.destroy();
	}
}
