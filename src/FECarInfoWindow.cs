using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The guild express's spoils: the guild whose express is followed, the button to enter the
/// express and the button to its ranking. Opening asks the server where the carts are.
/// </summary>
public class FECarInfoWindow : Window
{
	private UILabel lblFaction;
	private Button enterBtn;
	private Button rankBtn;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "FECarInfoWindow";
		lblFaction = UICreate.createLabel(content, FactionExpressUtil.factionName, 40, -40, 100, 30, 20);
		lblFaction.name = "lblFaction";
		enterBtn = UICreate.createButton(content, "", 640, -400, 125, 60, 24);
		enterBtn.name = "enterBtn";
		enterBtn.onClick = onEnter;
		rankBtn = UICreate.createButton(content, "", 800, -400, 125, 60, 24);
		rankBtn.name = "rankBtn";
		rankBtn.onClick = onRank;
		AppFacade.getInstance().SendNotification("s_FECarPositionInfo");
	}

	private void onEnter(GameObject go)
	{
		AppFacade.getInstance().SendNotification("s_FactionExpressEnter");
		destroy();
	}

	private void onRank(GameObject go)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionExpressRankWindow", 0, ModuleParam.ACTION_OPEN));
	}
}
