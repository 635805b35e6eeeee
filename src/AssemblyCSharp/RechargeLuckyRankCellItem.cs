using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// One line of the lucky recharge prize list (an entry of the reply's "list"): its place and
	/// the entry.
	/// </summary>
	public class RechargeLuckyRankCellItem : DragListCell
	{
		private UILabel rankLabel;
		private UILabel infoLabel;

		protected override void createChildren ()
		{
			base.createChildren ();
			rankLabel = UICreate.createLabel (gameObject, "", 10, 0, 50, 30, 18);
			rankLabel.name = "rank";
			infoLabel = UICreate.createLabel (gameObject, "", 70, 0, w - 80, 30, 18);
			infoLabel.name = "info";
		}

		protected override void setData (object obj)
		{
			base.setData (obj);
			rankLabel.text = (cellSeqIndex + 1).ToString ();
			infoLabel.text = obj != null ? obj.ToString () : "";
		}
	}
}
