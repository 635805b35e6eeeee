/*
 * Sends each of four marriage notifications to the matching MarriageKeepsakeProxy request. The
 * proxy is looked up only while the cached field is still null. Only sMendMarry passes its body
 * on.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Forwards keepsake and divorce requests to MarriageKeepsakeProxy.
	/// </summary>
	public class MarriageKeepsakeCommand : SimpleCommand
	{
		private MarriageKeepsakeProxy proxy;

		public override void Execute (INotification notification)
		{
			if (proxy == null) {
				proxy = Facade.RetrieveProxy (MarriageKeepsakeProxy.NAME) as MarriageKeepsakeProxy;
			}

			switch (notification.Name) {
			case "sJieYuanInfo":
				proxy.sJieYuanInfo ();
				break;
			case "sDivorce":
				proxy.sDivorce ();
				break;
			case "sUpgradeKeepsake":
				proxy.sUpgradeKeepsake ();
				break;
			case "sMendMarry":
				// The body is unboxed, so anything but a boxed int throws here.
				proxy.sMendMarry ((int)notification.Body);
				break;
			}
		}
	}
}
