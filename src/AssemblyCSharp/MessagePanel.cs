/*
 * Shows DivineUtil.messageListDic in one label, a line per record: the winner's name, a localised
 * phrase, then the item's name from the pack config. setData rebuilds the whole text each call.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	/// <summary>
	/// The last divine records (at most four): who won which item.
	/// </summary>
	public class MessagePanel : BasePanel
	{
		private UILabel recordLabel;

		protected override void OnStart()
		{
			createLabel();
		}

		private void createLabel()
		{
			// This guard lets setData run before OnStart without making a second label.
			if (recordLabel != null)
				return;
			recordLabel = UICreate.createLabel(gameObject, "", 640, -330, 100, 30, 18);
			recordLabel.name = "recordLabel";
			recordLabel.pivot = UIWidget.Pivot.TopLeft;
			// With the width fixed at 300, the label grows downward from its top-left corner as
			// lines are added.
			recordLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
			recordLabel.SetDimensions(300, 30);
		}

		public override void setData(System.Object data)
		{
			createLabel();
			string text = "";
			List<ProtoDivineRecord> list = DivineUtil.messageListDic;
			for (int i = 0; i < list.Count; i++)
			{
				string itemName = JsonUtil.getString(PackConfig.getConfig(), list[i].item_id + ".name");
				text += list[i].role_name + LanUtil.getValue(110425) + " " + itemName + "\n";
			}
			recordLabel.text = text;
		}

		public override void dispose()
		{
			if (recordLabel != null)
			{
				Destroy(recordLabel.gameObject);
				recordLabel = null;
			}
			base.dispose();
		}
	}
}
