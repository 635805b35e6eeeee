/*
 * Draws a card with the restore cost and a restore button; setVo may come before or after Start,
 * since refresh waits for both the label and the data. The button sends sGetOneExpRestore with the
 * held ProtoExpRestore.
 */
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	/// <summary>
	/// One experience that can be won back (ProtoExpRestore): what it costs in gold, and a button
	/// that wins back this one.
	/// </summary>
	public class ExpCellItem : MonoBehaviour
	{
		private ProtoExpRestore vo;
		private UILabel costLabel;

		void Start ()
		{
			UISprite bg = UICreate.createUISprite (gameObject, "defaultBaseboard6");
			bg.SetDimensions (200, 150);
			costLabel = UICreate.createLabel (gameObject, "", 0, 20, 180, 30, 20);
			costLabel.name = "cost";
			costLabel.pivot = UIWidget.Pivot.Center;
			costLabel.transform.localPosition = new Vector3 (0f, 20f, 0f);
			costLabel.depth = 2;
			Button btn = UICreate.createButton (gameObject, LanUtil.getValue ("找回"), 0, -40, 100, 45, 20);
			btn.setText (LanUtil.getValue ("找回"));
			btn.name = "restoreBtn";
			btn.setDepth (3);
			btn.onClick = onRestore;
			refresh ();
		}

		public void setVo (ProtoExpRestore data)
		{
			vo = data;
			refresh ();
		}

		private void refresh ()
		{
			// The cost is need_money formatted as money type 3.
			if (costLabel != null && vo != null)
				costLabel.text = MoneyConfig.makeMoneyString (vo.need_money, 3, true);
		}

		private void onRestore (GameObject go)
		{
			// After dispose clears vo, a click sends nothing.
			if (vo != null)
				AppFacade.getInstance ().SendNotification ("sGetOneExpRestore", vo);
		}

		public void dispose ()
		{
			vo = null;
		}
	}
}
