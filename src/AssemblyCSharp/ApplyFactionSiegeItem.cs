/*
 * Restyles the faction row inherited from OtherFactionListItem for a wider siege-application list.
 * createChildren lets the base build its labels and background, then widens the background to 820
 * and moves each column label to a centered position. setData lets the base fill the row, then
 * forces every label to white.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class ApplyFactionSiegeItem : OtherFactionListItem
	{
		public ApplyFactionSiegeItem ()
		{
		}

		protected override void createChildren ()
		{
			base.createChildren ();
			
			// The background is widened and shifted right by 332 so that it spans all five columns
			// placed below.
			bg.SetDimensions(820,30);
			bg.transform.localPosition = new Vector3(332, 0);
			
			indexLabel.transform.localPosition = new Vector2(-8, -2);
			nameLabel.transform.localPosition = new Vector3 (88, -2);
			nameLabel.color= Color.white;
			nameLabel.pivot = UIWidget.Pivot.Center;
			// This is the same transform as two lines up, so this later value (113, not 88) is
			// where the name column ends up.
			nameLabel.gameObject.transform.localPosition = new Vector3 (113, -2);
			
			lvLabel.transform.localPosition = new Vector3 (222, -2);
			lvLabel.color= Color.white;
			lvLabel.pivot = UIWidget.Pivot.Center;
			lvLabel.gameObject.transform.localPosition = new Vector3 (222, -2);
			
			leaderNameLabel.transform.localPosition = new Vector3 (338, -2);
			leaderNameLabel.color= Color.white;
			leaderNameLabel.pivot = UIWidget.Pivot.Center;
			leaderNameLabel.gameObject.transform.localPosition = new Vector3 (361, -2);
			
			countLabel.transform.localPosition = new Vector3 (470, -2);
			countLabel.color= Color.white;
			countLabel.pivot = UIWidget.Pivot.Center;
			countLabel.gameObject.transform.localPosition = new Vector3 (504, -2);
			
			fightingLabel.transform.localPosition = new Vector3 (630, -2);
			fightingLabel.color= Color.white;
			fightingLabel.pivot = UIWidget.Pivot.Center;
			fightingLabel.gameObject.transform.localPosition = new Vector3 (649,0);
		}

		/// <summary>
		/// Colors are reset after base.setData so that any color the base assigns to a row is
		/// replaced by white.
		/// </summary>
		protected override void setData(object v)
		{
			base.setData (v);
			indexLabel.color = Color.white;
			nameLabel.color= Color.white;
			lvLabel.color= Color.white;
			leaderNameLabel.color= Color.white;
			countLabel.color= Color.white;
			fightingLabel.color= Color.white;
		}
		
	}
}
