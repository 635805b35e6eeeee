/*
 * Routes the artifact replies to ArtifactWindow. The info reply's body goes to setData as a list
 * of ProtoMagicActBase, a fragment-use reply's body goes to setData as a single one, and an
 * auto-use reply goes to setAutoUse. The as-casts choose the setData overload at compile time, so
 * a body of any other type reaches that overload as null.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// Routes the artifact replies of ArtifactProxy to ArtifactWindow.
/// </summary>
public class ArtifactMediator : Mediator
{
	public new const string NAME = "ArtifactMediator";

	public ArtifactMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public ArtifactWindow view {
		get { return ViewComponent as ArtifactWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rGetArtifactInfo");
		list.Add ("rUserArtifactFragment");
		list.Add ("rSetAutoUseFragment");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rGetArtifactInfo":
			view.setData (body as List<ProtoMagicActBase>);
			break;
		case "rUserArtifactFragment":
			view.setData (body as ProtoMagicActBase);
			break;
		case "rSetAutoUseFragment":
			view.setAutoUse (body as ProtoMagicActBase);
			break;
		}
	}
}
