/*
 * Builds a panel with three localized tip lines, each placed 30 units lower and further right than
 * the one before, and a buy button. Clicking the button sets the mall's selected tab to fashion.
 * It then sends two menuOpen notifications: the first closes the fashion module and the second
 * opens the Mall module.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class EmptyTips:BasePanel
	{
		private UILabel tipsLabel1;
		private UILabel tipsLabel2;
		private UILabel tipsLabel3;

		private Button buyButton;

		protected override void OnStart()
		{
			// Each widget is created only while its field is null, so running OnStart again does
			// not duplicate labels or the button.
			if(tipsLabel1 == null)
			{
				tipsLabel1 = UICreate.createLabel(gameObject,"");
				tipsLabel1.text = LanUtil.getValue(107492);
				tipsLabel1.SetDimensions(420,30);
				tipsLabel1.transform.localPosition = new Vector3(0,0,0);
				tipsLabel1.depth = 1;
			}
			if(tipsLabel2 == null)
			{
				tipsLabel2 = UICreate.createLabel(gameObject,"");
				tipsLabel2.text = LanUtil.getValue(107493);
				tipsLabel2.SetDimensions(400,30);
				tipsLabel2.transform.localPosition = new Vector3(30,-30,0);
			}
			if(tipsLabel3 == null)
			{
				tipsLabel3 = UICreate.createLabel(gameObject,"");
				tipsLabel3.text = LanUtil.getValue(107494);
				tipsLabel3.SetDimensions(400,30);
				tipsLabel3.transform.localPosition = new Vector3(60,-60,0);
			}

			if(buyButton == null)
			{
				buyButton = UICreate.createButton(gameObject,LanUtil.getValue(100212),240,-60,125,60,24);
				buyButton.onClick = OnBuyClick;
				buyButton.setDepth(1);
			}
		}

		private void OnBuyClick(GameObject go)
		{
			// The static tab index is set before the Mall open notification is sent.
			MallWindow.selectIndex = MallConfig.FASHION;

			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fashion",-1,ModuleParam.ACTION_CLOSE));
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("Mall",0,ModuleParam.ACTION_AUTO));
		}

		public override void dispose ()
		{
			base.dispose ();
		}
	}
}
