using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Map window: the map of the scene the player is in, with its NPC, monster and exit icons
/// (CurrentMapPanel).
/// </summary>
public class MapWorldWindow : Window
{
	private CurrentMapPanel mapPanel;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "mapWorld";
		GameObject go = new GameObject("currentMapPanel");
		go.layer = content.layer;
		go.transform.parent = content.transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		mapPanel = go.AddComponent<CurrentMapPanel>();
		// The panel builds itself in its Start, so the map is picked one frame later.
		Invoke("showCurrentMap", 0.05f);
	}

	private void showCurrentMap()
	{
		if (mapPanel != null)
			mapPanel.changeMap(PlayerData.getInstance().data.sceneId);
	}

	public override void destroy()
	{
		CancelInvoke();
		if (mapPanel != null)
		{
			mapPanel.dispose();
			mapPanel = null;
		}
		base.destroy();
	}
}
