/*
 * List cell for one log entry. createChildren builds an event label, a time label and a row
 * background, and setData fills the labels from a Hashtable row, formatting "time" through
 * TimeTransform. clean returns both labels to UIPool.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;
namespace AssemblyCSharp {
	public class LogListItem : DragListCell {
		private UILabel titleLabel;
		private UILabel timeLabel;
		private UISprite titlebg;
		public LogListItem()
		{
		}

		protected override void createChildren () {
			base.createChildren();
			if (titleLabel == null) {
				titleLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				titleLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				titleLabel.name = "titleLabel";
				titleLabel.transform.localPosition = new Vector3 (-158f / 2, -2);
				titleLabel.text = "";
				titleLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				titleLabel.effectStyle = UILabel.Effect.None;
			}
			if (timeLabel == null) {
				timeLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				timeLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				timeLabel.name = "timeLabel";
				timeLabel.transform.localPosition = new Vector3 (352, -2);
				timeLabel.text = "";
				timeLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				timeLabel.effectStyle = UILabel.Effect.None;
			}
			if (titlebg == null) {
				titlebg = UICreate.createUISprite (base.gameObject, "defaultBaseboard13", 0, 0);
				// Depth 0 and z 0.2 keep the background behind both labels.
				titlebg.depth = 0;
				titlebg.transform.localPosition = new Vector3 (214, 0, 0.2f);
				titlebg.SetDimensions (656, 29);
			}
		}

		protected override void setData (object v) {
			// Input that is not a Hashtable is ignored.
			Hashtable result = v as Hashtable;
            if (result == null) return;
			titleLabel.text = (string)result ["content"];
			// The unboxing cast needs "time" boxed as a long; a boxed int would throw
			// InvalidCastException, as would a non-string "content" in the line above.
			timeLabel.text = TimeTransform.getInstance ().transSeconds2 ((long)result ["time"]);
		}

		public override void clean () {
			UIPool.retrunUILabel (titleLabel);
			UIPool.retrunUILabel (timeLabel);

		}
	}
}
