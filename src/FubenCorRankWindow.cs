using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The cornucopia dungeon's ranking: opening asks the server for it.
/// </summary>
public class FubenCorRankWindow : Window
{
	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "corFubenRank";
		AppFacade.getInstance().SendNotification("sCorRank");
	}
}
