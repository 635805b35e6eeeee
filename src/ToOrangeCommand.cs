/*
 * Routes the "s_ToOrange" notification to ToOrangeProxy.sToOrange, using the proxy fetched from
 * the facade when the command is built; other notification names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class ToOrangeCommand : SimpleCommand
{
	private ToOrangeProxy proxy;
	public ToOrangeCommand()
	{
		proxy = Facade.RetrieveProxy(ToOrangeProxy.NAME) as ToOrangeProxy;
	}
	
	public override void Execute(PureMVC.Interfaces.INotification notification)
	{
		object body = notification.Body;
		string name = notification.Name;
		switch (name)
		{
		case "s_ToOrange":
			proxy.sToOrange(body);
			break;
		}
	}
}
