/*
 * Routes three outgoing pet-evolution notifications to petsEvolutionProxy, casting each body to
 * its request message type. The proxy is fetched from the facade on first use and then cached.
 * Other notification names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;

public class petsEvolutionCommand:SimpleCommand
{
	private petsEvolutionProxy proxy;

	public override void Execute (INotification notification)
	{
		base.Execute (notification);
		string type = notification.Name;
		object body = notification.Body;
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (petsEvolutionProxy.NAME) as petsEvolutionProxy;
		}
		switch (type) {
		case "sResetBtn":
			proxy.sResetBtn ((Proto11400527)body);
			break;
		case "sEvolutionBtn":
			proxy.sEvolutionBtn ((Proto11400528)body);
			break;
		case "sChoosePetsBtn":
			proxy.sChoosePet ((Proto11400529)body);
			break;
		}
	}
}
