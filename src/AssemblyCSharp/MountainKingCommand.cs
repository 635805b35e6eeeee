/*
 * Sends three mountain king notifications to MountainKingProxy, fetching the proxy only while the
 * cached field is null. The rank case unboxes its body as an int and the build case as a long, so
 * a body of another type throws.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Forwards mountain king exit, rank and boss build notifications to MountainKingProxy.
	/// </summary>
	public class MountainKingCommand : SimpleCommand
	{
		private MountainKingProxy proxy;

		public override void Execute (INotification notification)
		{
			if (proxy == null) {
				proxy = Facade.RetrieveProxy (MountainKingProxy.NAME) as MountainKingProxy;
			}

			switch (notification.Name) {
			case "sExitMountainKing":
				proxy.sExitMountainKing ();
				break;
			case "sGetMountainKingRank":
				proxy.sGetMountainKingRank ((int)notification.Body);
				break;
			case "setMountainKingBuildData":
				proxy.SetMountainKingBuild ((long)notification.Body);
				break;
			}
		}
	}
}
