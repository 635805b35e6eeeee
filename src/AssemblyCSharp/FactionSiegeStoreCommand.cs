/*
 * Gets FactionSiegeStoreProxy on this instance's first Execute, then passes the body, cast to int,
 * to sGetFactionSiegeStoreInfo.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Forwards the faction siege store request to FactionSiegeStoreProxy.
	/// </summary>
	public class FactionSiegeStoreCommand : SimpleCommand
	{
		private FactionSiegeStoreProxy proxy;

		public override void Execute (INotification notification)
		{
			if (proxy == null) {
				proxy = Facade.RetrieveProxy (FactionSiegeStoreProxy.NAME) as FactionSiegeStoreProxy;
			}

			switch (notification.Name) {
			case "sGetFactionSiegeStoreInfo":
				// The body must be a boxed int; any other type throws InvalidCastException here.
				proxy.sGetFactionSiegeStoreInfo ((int)notification.Body);
				break;
			}
		}
	}
}
