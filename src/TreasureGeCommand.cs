using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the treasure pavilion notifications to TreasureGeProxy.
/// </summary>
public class TreasureGeCommand : SimpleCommand
{
	private TreasureGeProxy proxy;

	public override void Execute (INotification notification)
	{
		object body = notification.Body;
		if (proxy == null)
			proxy = Facade.RetrieveProxy (TreasureGeProxy.NAME) as TreasureGeProxy;

		switch (notification.Name) {
		case "sGetTreasureInfo":
			proxy.sGetTreasureInfo ();
			break;
		case "sRefurbishTreasure":
			// The body must be a boxed int, or the unboxing throws.
			proxy.sRefurbishTreasure ((int)body);
			break;
		case "sBuyTreasure":
			proxy.sBuyTreasure (body);
			break;
		}
	}
}
