/*
 * Mediator for FactionProtectRank. It subscribes only to "rFactionProtectRank" and forwards that
 * notification's body, which must be a List<object>, to setRankingData.
 */
namespace AssemblyCSharp
{
	using System.Collections.Generic;
	using PureMVC.Interfaces;
	using PureMVC.Patterns;

	public class FactionProtectRankMediator : Mediator
	{
		public new const string NAME = "FactionProtectRankMediator";

		/// <summary>
		/// Registered under the same string as NAME, which FactionProtectRank.destroy passes to
		/// RemoveMediator.
		/// </summary>
		public FactionProtectRankMediator(object viewComponent) : base("FactionProtectRankMediator", viewComponent)
		{
		}

		public override IList<string> ListNotificationInterests()
		{
			List<string> list = new List<string>();
			list.Add("rFactionProtectRank");
			return list;
		}

		public FactionProtectRank getView()
		{
			return (base.ViewComponent as FactionProtectRank);
		}

		public override void HandleNotification(INotification notification)
		{
			if (notification.Name == "rFactionProtectRank")
			{
				this.getView().setRankingData((List<object>) notification.Body);
			}
		}
	}
}
