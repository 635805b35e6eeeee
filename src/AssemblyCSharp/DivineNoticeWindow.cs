/*
 * Small confirmation dialog for a divine refresh: confirm raises sDivineAndRefresh and closes,
 * cancel just closes, and a check box writes its inverted state into DivineUtil.fresh_tip.
 */
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	public class DivineNoticeWindow : Window
	{
		private Button btnConfirm;
		private Button btnCancel;
		private CheckBox noMoreTips;
		private UILabel tipsLabel;
		private string tips;
		public static DivineNoticeWindow instance;
		
		/// <summary>
		/// Lazily creates one shared instance and returns that same instance on every later call.
		/// </summary>
		public static DivineNoticeWindow getInstance()
		{
			if (instance == null)
			{
				instance = new DivineNoticeWindow();
			}
			return instance;
		}
	
		public DivineNoticeWindow()
		{
		}
		
		public void setData()
		{
		}
		
		/// <summary>
		/// Each control is created behind a null check, so running OnStart again reuses what exists
		/// instead of duplicating it.
		/// </summary>
		protected override void OnStart ()
		{
			setSize(350, 240);
			setBGStyle("defaultBaseboard0");
			gameObject.name = "divinenotice";
			// Loaded before the label is built, since the label takes its text from this field.
			tips = LanUtil.getValue(101208);
			if (btnConfirm == null)
			{
				btnConfirm = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
				btnConfirm.setText(LanUtil.getValue(101210));
				btnConfirm.setLocation(100, -140, -10);
				btnConfirm.setSize(87, 50);
				btnConfirm.name = "btnConfirm";
				btnConfirm.onClick = onConfirm;
			}
			
			if (btnCancel == null)
			{
				btnCancel = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
				btnCancel.setText(LanUtil.getValue(101211));
				btnCancel.setLocation(250, -140, -10);
				btnCancel.setSize(87, 50);
				btnCancel.name = "btnCancel";
				btnCancel.onClick = onCancel;
			}
			
			if (tipsLabel == null)
			{
				tipsLabel = UICreate.createBlackLabel(content, "label", 0, 0, 100, 30, 20);
				tipsLabel.depth = NGUITools.CalculateNextDepth(content);
				tipsLabel.name = "tipsLabel";
				tipsLabel.transform.localPosition = new Vector3(60, -35, 0);
				tipsLabel.text = tips;
				tipsLabel.pivot = UIWidget.Pivot.Left;
			}
			if (noMoreTips == null)
			{
				noMoreTips = UICreate.createCheckBox(content, LanUtil.getValue(101300), 70, -80);
				noMoreTips.onStateChange = onChecked;
			}
		}
		
		private void onConfirm(GameObject btn)
		{
			AppFacade.getInstance().SendNotification("sDivineAndRefresh");
			destroy();
		}
		
		private void onChecked(bool state)
		{
			// Checking the box sets fresh_tip to false; unchecking sets it back to true.
			DivineUtil.fresh_tip = !state;
		}
		
		private void onCancel(GameObject btn)
		{
			destroy();
		}
	}
}
