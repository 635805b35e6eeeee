using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The divine window's draw buttons: draw once, draw all and draw with a refresh, each with its
	/// cost from DivineUtil, and the draws left today.
	/// </summary>
	public class DivinePanel : BasePanel
	{
		private Button onceBtn;
		private Button allBtn;
		private Button refreshBtn;
		private UILabel lblOnceCost;
		private UILabel lblAllCost;
		private UILabel lblRefreshCost;
		private UILabel lblTimes;

		protected override void OnStart ()
		{
			onceBtn = UICreate.createButton (gameObject, "", 600, -400, 120, 48, 22);
			onceBtn.name = "onceBtn";
			onceBtn.onClick = onDivine;
			allBtn = UICreate.createButton (gameObject, "", 760, -400, 120, 48, 22);
			allBtn.name = "allBtn";
			allBtn.onClick = onAllDivine;
			refreshBtn = UICreate.createButton (gameObject, "", 440, -400, 120, 48, 22);
			refreshBtn.name = "refreshBtn";
			refreshBtn.onClick = onRefresh;

			lblOnceCost = createCostLabel ("lblOnceCost", 560);
			lblAllCost = createCostLabel ("lblAllCost", 720);
			lblRefreshCost = createCostLabel ("lblRefreshCost", 400);
			lblTimes = UICreate.createLabel (gameObject, "", 600, -470, 100, 30, 20);
			lblTimes.name = "lblTimes";
			setData (null);
		}

		private UILabel createCostLabel (string name, int x)
		{
			UILabel label = UICreate.createLabel (gameObject, "", x, -445, 100, 30, 20);
			label.name = name;
			return label;
		}

		/// <summary>Shows the costs and the draws left that DivineUtil holds now.</summary>
		public override void setData (System.Object data)
		{
			if (lblTimes == null)
				return;
			lblOnceCost.text = costText (DivineUtil.currentMoneyCost);
			lblAllCost.text = costText (DivineUtil.allMoneyCost);
			lblRefreshCost.text = costText (DivineUtil.refreshMoneyCost);
			lblTimes.text = DivineUtil.divineLeftTimes + "/" + DivineUtil.divineMaxTimes;
		}

		/// <summary>The amount in the money colour, red when the player holds less; obj_id is the money type.</summary>
		private string costText (Proto.ProtoPairObj cost)
		{
			if (cost == null)
				return "";
			return MoneyConfig.makeMoneyString (cost.obj_value, cost.obj_id, true);
		}

		public void disableDivineButtons ()
		{
			setButtonsEnable (false);
		}

		public void enableDivineButtons ()
		{
			setButtonsEnable (true);
		}

		private void setButtonsEnable (bool enable)
		{
			if (onceBtn == null)
				return;
			onceBtn.enable = enable;
			allBtn.enable = enable;
			refreshBtn.enable = enable;
		}

		public void onDivine (GameObject go)
		{
			AppFacade.getInstance ().SendNotification ("sDivineOnce");
		}

		public void onAllDivine (GameObject go)
		{
			AppFacade.getInstance ().SendNotification ("sDivineAll");
		}

		private void onRefresh (GameObject go)
		{
			AppFacade.getInstance ().SendNotification ("sDivineAndRefresh");
		}
	}
}
