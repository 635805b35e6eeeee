/*
 * Maps each notification name to one ActivityProxy request; the list, qualification and VIP
 * requests ignore the body, and names not listed do nothing. The proxy is looked up while the
 * field is still null and then reused.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Forwards activity list, detail and click requests to ActivityProxy.
	/// </summary>
	public class ActivityCommand : SimpleCommand
	{
		private ActivityProxy proxy;

		public override void Execute (INotification notification)
		{
			string name = notification.Name;
			object body = notification.Body;

			if (proxy == null) {
				proxy = Facade.RetrieveProxy (ActivityProxy.NAME) as ActivityProxy;
			}

			switch (name) {
			case "sGetActivityListInfo":
				proxy.sGetActivityListInfo ();
				break;
			case "sGetActivityInfo":
				// The body must be a boxed int here and for sClickActivity, or the cast throws.
				proxy.sGetActivityInfo ((int)body);
				break;
			case "sClickActivity":
				proxy.sClickActivity ((int)body);
				break;
			case "s_GetTowardsWelikinQulify":
				proxy.sGetTowardsWelkinQualification ();
				break;
			case "sExtremeVIP":
				proxy.sExtremeVIP ();
				break;
			}
		}
	}
}
