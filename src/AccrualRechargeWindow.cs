using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The gift of the recharges added up: opening asks the server for it.
/// </summary>
public class AccrualRechargeWindow : Window
{
	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "accrualRechareWindow";
		AppFacade.getInstance().SendNotification("sAccrualRecharge");
	}
}
