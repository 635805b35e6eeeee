/*
 * Draws one ranking row, a FubenRankVo, as three labels: rank, name and score. createChildren
 * builds the labels once and records the rank label's starting colour. setData and setSelfData
 * store the row and fill the labels 0.1 seconds later through the parameterless setData. A row
 * whose name equals the player's nickname turns green; any other row goes back to the recorded
 * colour, so a reused cell does not keep the green.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class MountainKingRankCellItem : DragListCell
	{
		UILabel rankLabel;
		UILabel nameLabel;
		UILabel scoreLabel;
		
		object data;
		Color defaultColor;
		
		public MountainKingRankCellItem ()
		{
		}
		
		protected override void createChildren ()
		{
			transform.localScale = Vector3.one;
			base.createChildren ();


			// The null checks keep a repeated createChildren call from adding duplicate labels.
			if (rankLabel == null) {
				rankLabel = UICreate.createLabel (gameObject, "", 54, -20, 100, 30, 20);
				rankLabel.pivot = UIWidget.Pivot.Left;
				rankLabel.transform.localPosition = new Vector3 (46, -20, -1);

				rankLabel.depth = 1;
				rankLabel.effectStyle = UILabel.Effect.None;
				defaultColor = rankLabel.color;
			}
			
			if (nameLabel == null) {
				nameLabel = UICreate.createLabel (gameObject, "", 180, -20, 100, 30, 20);
				nameLabel.pivot = UIWidget.Pivot.Center;
				nameLabel.transform.localPosition = new Vector3 (230, -20, -1);

				nameLabel.depth = 1;
				nameLabel.effectStyle = UILabel.Effect.None;
			}

			if (scoreLabel == null) {
				scoreLabel = UICreate.createLabel (gameObject, "", 358, -20, 100, 30,20);
				scoreLabel.pivot = UIWidget.Pivot.Right;
				scoreLabel.transform.localPosition = new Vector3 (414, -20, -1);
				
				scoreLabel.depth = 1;
				scoreLabel.effectStyle = UILabel.Effect.None;
			}


			
		}
		
		protected override void setData (object data)
		{
			base.setData (data);
			this.data = data;
			
			// Invoke finds the method by name and calls the parameterless overload, so the labels
			// change 0.1 seconds later, not during this call.
			Invoke ("setData", 0.1f);
		}
		
		void setData () {

				if ((data as FubenRankVo).name == PlayerData.getInstance().data.nickname) {

					rankLabel.color = Color.green;
					nameLabel.color = Color.green;
					scoreLabel.color = Color.green;
				} else {
					rankLabel.color = defaultColor;
					nameLabel.color = defaultColor;
					scoreLabel.color = defaultColor;
				}
			// A rank of 0 leaves the rank label with its earlier text.
			if((data as FubenRankVo).index!=0)
			{
				rankLabel.text = (data as FubenRankVo).index.ToString ();
			}

			nameLabel.text = (data as FubenRankVo).name;
			scoreLabel.text = (data as FubenRankVo).value.ToString ();
				
		}

		public
		void setSelfData (object v) {
			base.setData (v);
			data = v;
			Invoke ("setData", 0.1f);
		}

		
	}
}
