/*
 * Passes four scene notifications to the MapWorldProxy request of the same name, looking the proxy
 * up on first use. sSceneChange expects a boxed int scene id, the two transfers expect a BaseVo,
 * and sEnterMainCity takes no body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the scene change and transfer requests to MapWorldProxy.
/// </summary>
public class MapWorldCommand : SimpleCommand
{
	private MapWorldProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		if (proxy == null) {
			proxy = Facade.RetrieveProxy (MapWorldProxy.NAME) as MapWorldProxy;
		}

		// Any other name is ignored; the body is cast only inside the proxy.
		switch (name) {
		case "sSceneChange":
			proxy.sSceneChange (body);
			break;
		case "sTransferToSpecialPosition":
			proxy.sTransferToSpecialPosition (body);
			break;
		case "sTransferNewBie":
			proxy.sTransferNewBie (body);
			break;
		case "sEnterMainCity":
			proxy.sEnterMainCity ();
			break;
		}
	}
}
