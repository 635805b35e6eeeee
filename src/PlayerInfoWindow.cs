using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The player's own info window (module playerInfo): worn slots, model and combat power
/// (PlayerInfoPanel); the player's properties are asked for on opening.
/// </summary>
public class PlayerInfoWindow : Window
{
	private PlayerInfoPanel infoPanel;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "playerInfo";
		GameObject go = new GameObject("PlayerInfoPanel");
		go.layer = content.layer;
		go.transform.parent = content.transform;
		go.transform.localPosition = new Vector3(73, -114, 0);
		infoPanel = go.AddComponent<PlayerInfoPanel>();
		infoPanel.imageType = 8;
		AppFacade.getInstance().SendNotification("sGetPlayerPropertyInfo");
	}

	public override void destroy()
	{
		if (infoPanel != null)
		{
			infoPanel.dispose();
			infoPanel = null;
		}
		base.destroy();
	}
}
