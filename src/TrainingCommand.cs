using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the training notifications to TrainingProxy. The project names no reply for "sDirect",
/// so that name has no case.
/// </summary>
public class TrainingCommand : SimpleCommand
{
	private TrainingProxy proxy;

	public override void Execute (INotification notification)
	{
		object body = notification.Body;
		if (proxy == null)
			proxy = Facade.RetrieveProxy (TrainingProxy.NAME) as TrainingProxy;

		switch (notification.Name) {
		case "sTrainingInfo":
			proxy.sTrainingInfo ();
			break;
		case "sYungong":
			// The bodies below must be boxed ints, or the unboxing throws.
			proxy.sYungong ((int)body);
			break;
		case "sShougong":
			proxy.sShougong ();
			break;
		case "sXianqiExchange":
			proxy.sXianqiExchange ((int)body);
			break;
		}
	}
}
