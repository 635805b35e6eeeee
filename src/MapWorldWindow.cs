using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

/// <summary>
/// Map window: the map of the scene the player is in, with its NPC, monster and exit icons
/// (CurrentMapPanel); the escort carts' places from the server move their icons.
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
		AppFacade.getInstance().RegisterMediator(new MapWorldMediator(this));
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
		AppFacade.getInstance().RemoveMediator(MapWorldMediator.NAME);
		if (mapPanel != null)
		{
			mapPanel.dispose();
			mapPanel = null;
		}
		base.destroy();
	}

	/// <summary>Passes an escort cart's place to the map.</summary>
	private class MapWorldMediator : Mediator
	{
		public new const string NAME = "MapWorldMediator";

		public MapWorldMediator(object viewComponent) : base(NAME, viewComponent) { }

		public override IList<string> ListNotificationInterests()
		{
			return new List<string> { "r_FECarPositionInfo" };
		}

		public override void HandleNotification(INotification notification)
		{
			(ViewComponent as MapWorldWindow).mapPanel.dartMove(notification.Body as UsData);
		}
	}
}
