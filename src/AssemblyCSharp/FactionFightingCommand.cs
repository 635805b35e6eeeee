/*
 * Maps each faction fighting notification to the FactionFightingProxy method of the same name;
 * names not listed do nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Forwards faction fighting requests to FactionFightingProxy.
	/// </summary>
	public class FactionFightingCommand : SimpleCommand
	{
		private FactionFightingProxy proxy;

		public override void Execute (INotification notification)
		{
			string name = notification.Name;
			object body = notification.Body;

			// Fetched on first use and kept; if no such proxy is registered it stays null and the
			// call below throws.
			if (proxy == null) {
				proxy = Facade.RetrieveProxy (FactionFightingProxy.NAME) as FactionFightingProxy;
			}

			switch (name) {
			case "sRegisterFactionFighting":
				proxy.sRegisterFactionFighting ();
				break;
			case "sEnterFactionFighting":
				proxy.sEnterFactionFighting ();
				break;
			case "sGetFactionFightingAward":
				proxy.sGetFactionFightingAward ();
				break;
			case "sGetFactionFightingPlayerList":
				// The body must be a boxed int, or the cast throws.
				proxy.sGetFactionFightingPlayerList ((int)body);
				break;
			case "sGetFactionFightingFactionList":
				proxy.sGetFactionFightingFactionList ((int)body);
				break;
			case "sOpenFactionFightingWindow":
				proxy.sOpenFactionFightingWindow ();
				break;
			case "sCloseFactionFightingWindow":
				proxy.sCloseFactionFightingWindow ();
				break;
			case "sGetFactionFightingState":
				proxy.sGetFactionFightingState ();
				break;
			}
		}
	}
}
