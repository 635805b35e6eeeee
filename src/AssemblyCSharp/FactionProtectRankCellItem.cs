/*
 * One row of the faction protect ranking, showing a RankInfoVO's rank, name and score in three
 * outlined labels over a background strip. createChildren builds the widgets only when their
 * fields are null. setData(object) stores the row object and schedules the private setData 0.1
 * seconds later through Unity's Invoke; that method fills the labels and picks the row colour.
 */
namespace AssemblyCSharp
{
	using UnityEngine;

	public class FactionProtectRankCellItem : DragListCell
	{
		private UILabel rankLabel;
		private UILabel nameLabel;
		private UILabel scoreLabel;
		private UISprite cellBg;
		private object data;

		public FactionProtectRankCellItem()
		{
		}

		protected override void createChildren()
		{
			this.transform.localScale = Vector3.one;
			base.createChildren();
			if (this.cellBg == null)
			{
				this.cellBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard14", 315f, -20f);
				this.cellBg.SetDimensions(627, 30);
			}
			if (this.rankLabel == null)
			{
				this.rankLabel = UICreate.createBlackLabel(this.gameObject, "", 25, -20, 100, 30, 20);
				this.rankLabel.transform.localPosition = new Vector3(25f, -21f, -1f);
				this.rankLabel.depth = 1;
				this.rankLabel.effectStyle = UILabel.Effect.Outline;
			}
			if (this.nameLabel == null)
			{
				this.nameLabel = UICreate.createBlackLabel(this.gameObject, "", 280, -20, 100, 30, 20);
				this.nameLabel.pivot = UIWidget.Pivot.Center;
				this.nameLabel.transform.localPosition = new Vector3(310f, -21f, -1f);
				this.nameLabel.depth = 1;
				this.nameLabel.effectStyle = UILabel.Effect.Outline;
			}
			if (this.scoreLabel == null)
			{
				this.scoreLabel = UICreate.createBlackLabel(this.gameObject, "", 540, -20, 100, 30, 20);
				this.scoreLabel.pivot = UIWidget.Pivot.Right;
				this.scoreLabel.transform.localPosition = new Vector3(618f, -21f, -1f);
				this.scoreLabel.depth = 1;
				this.scoreLabel.effectStyle = UILabel.Effect.Outline;
			}
		}

		/// <summary>
		/// Reached only through Invoke by its name, so it must keep this name and take no
		/// parameters. It reads whatever object is stored at the moment it runs.
		/// </summary>
		private void setData()
		{
			this.rankLabel.text = (data as RankInfoVO).lastRankHang.ToString();
			this.nameLabel.text = (data as RankInfoVO).rankName;
			this.scoreLabel.text = (data as RankInfoVO).rankFighting.ToString();
			// A row whose name equals the local player's nickname turns green and every other row
			// is white. Both branches set all three colours, so a row given new data never keeps
			// its earlier colour.
			if ((data as RankInfoVO).rankName != PlayerData.getInstance().data.nickname)
			{
				this.rankLabel.color = Color.white;
				this.nameLabel.color = Color.white;
				this.scoreLabel.color = Color.white;
			}
			else
			{
				this.rankLabel.color = Color.green;
				this.nameLabel.color = Color.green;
				this.scoreLabel.color = Color.green;
			}
		}

		protected override void setData(object data)
		{
			base.setData(data);
			this.data = data;
			// For about 0.1 s after new data arrives, the labels still show their earlier text.
			// Two calls inside that delay schedule two runs, and both display the most recently
			// stored object.
			this.Invoke("setData", 0.1f);
		}
	}
}
