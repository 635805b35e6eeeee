using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The guild siege: the player's model, buttons to enter the siege, see the guilds that applied,
/// proclaim a siege and open the siege store. The store and the guild list hide the model while
/// they are open over it and show it again when they close.
/// </summary>
public class FactionSiegeActionWindow : Window
{
	private static FactionSiegeActionWindow instance;

	public static FactionSiegeActionWindow Instance
	{
		get { return instance; }
	}

	private static readonly string[] REQUESTS = { "sEnterFactionSiege", "sGetFactionSiegeApply", "sProclaimSiege" };

	private Button[] buttons = new Button[REQUESTS.Length];
	private Button storeBtn;
	private RotationPlayer player;

	protected override void OnStart()
	{
		instance = this;
		setSize(978, 510);
		gameObject.name = "factionsiegeaction";
		player = new RotationPlayer(content, "", null, null, null);
		player.setLocation(200, -400, -250);
		for (int i = 0; i < REQUESTS.Length; i++)
		{
			buttons[i] = UICreate.createButton(content, "", 420 + i * 150, -400, 125, 60, 24);
			buttons[i].name = REQUESTS[i];
			buttons[i].onClick = onButton;
		}
		storeBtn = UICreate.createButton(content, "", 870, -400, 125, 60, 24);
		storeBtn.name = "storeBtn";
		storeBtn.onClick = onStore;
		AppFacade.getInstance().SendNotification("sGetFactionSiegeActiveInfo");
	}

	/// <summary>Each button sends the request it is named after.</summary>
	private void onButton(GameObject go)
	{
		AppFacade.getInstance().SendNotification(go.name);
	}

	private void onStore(GameObject go)
	{
		SetPlayerActive(false);
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionsiegestore", 0, ModuleParam.ACTION_OPEN));
	}

	public void SetPlayerActive(bool isActive)
	{
		if (player != null)
			player.SetVisible(isActive);
	}

	public override void destroy()
	{
		if (player != null)
		{
			player.destroy();
			player = null;
		}
		instance = null;
		base.destroy();
	}
}
