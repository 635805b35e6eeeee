/*
 * Looks up ArtifactProxy once, keeps it in a field and forwards the three artifact requests to it.
 * The fragment-use and auto-use requests pass their notification body through unchanged; the info
 * request takes none.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards artifact requests to ArtifactProxy.
/// </summary>
public class ArtifactCommand : SimpleCommand
{
	private ArtifactProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		if (proxy == null) {
			proxy = Facade.RetrieveProxy (ArtifactProxy.NAME) as ArtifactProxy;
		}

		switch (name) {
		case "sGetArtifactInfo":
			proxy.sGetArtifactInfo ();
			break;
		case "sUserArtifactFragment":
			proxy.sUseArtifactFragment (body);
			break;
		case "sSetAutoUseFragment":
			proxy.sSetAutoUseFragment (body);
			break;
		}
	}
}
