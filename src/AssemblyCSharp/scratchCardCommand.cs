/*
 * Routes scratch-card notifications by name to the registered scratchCardProxy, where each case
 * fires one server request; unknown names are ignored.
 */
using System;

using PureMVC.Patterns;
using PureMVC.Interfaces;

using AssemblyCSharp;

namespace AssemblyCSharp
{
	//命令
	public class scratchCardCommand : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			String name = notification.Name;
			System.Object body = notification.Body;
			scratchCardProxy proxy = Facade.RetrieveProxy(scratchCardProxy.NAME) as scratchCardProxy;
			switch (name)
			{
			case "sGetscratchPrizeInfo":
				proxy.sScratchCardInfo();
				break;
			case "sScratchPrize":
				// body must print as an integer, because int.Parse throws on anything else.
				proxy.sScratchPrize(int.Parse(body.ToString()));
				break;
			case "rPrizeListPreview":
				proxy.sPrizeListPreview();
				break;
			case "sAllScratch":				//全刮
				proxy.sAllScratchBtn();
				break;
			case "sChange":					//洗牌
				proxy.sChangeBtn();
				break;

			default:
				break;
			}
		}

	}
}
