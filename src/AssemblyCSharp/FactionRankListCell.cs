/*
 * Renders one row of a faction ranking list. createChildren builds a divider and four centered
 * labels for rank, name, force and resource. setData fills those labels from a PTLeagueItem and
 * colors the whole row.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

namespace AssemblyCSharp{
	public class FactionRankListCell : DragListCell
	{
		UILabel lblNo;
		UILabel lblName;
		UILabel lblBattle;
		UILabel lblScore;
		protected override void createChildren ()
		{
			base.createChildren ();

			UISprite line = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("factionVS","line","uiatlas"),0,-23);
			line.SetDimensions (540,2);

			lblNo = UICreate.createNormalLabel(gameObject,"1",0,0,150,30,20);
			lblNo.pivot = UIWidget.Pivot.Center;
			lblNo.transform.localPosition = new Vector3 (-204,-8,0);

			lblName = UICreate.createNormalLabel(gameObject,"",0,0,425,30,20);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3 (-68,-8,0);

			lblBattle = UICreate.createNormalLabel(gameObject,"",0,0,425,30,20);
			lblBattle.pivot = UIWidget.Pivot.Center;
			lblBattle.transform.localPosition = new Vector3 (64,-8,0);

			lblScore = UICreate.createNormalLabel(gameObject,"",0,0,425,30,20);
			lblScore.pivot = UIWidget.Pivot.Center;
			lblScore.transform.localPosition = new Vector3 (209,-8,0);
		}

		protected override void setData (object obj)
		{
			PTLeagueItem vo = obj as PTLeagueItem;
			lblNo.text = vo.rank.ToString ();
			// The name label joins the prev field to the faction name, with no separator between
			// them.
			lblName.text = vo.prev + vo.name;
			lblBattle.text = vo.force.ToString ();
			lblScore.text = vo.resource.ToString ();
			// The player's own faction, found by matching FactionVSData.factionId, is shown in
			// green. Every other row uses brown (100,58,31), which is the same color as the
			// [643a1f] tag used in the other list cells.
			if (vo.id == FactionVSData.factionId) {
				Color c;
				lblScore.color = lblBattle.color = lblName.color = lblNo.color = c = Color.green;
			} else {
				Color c;
				lblScore.color = lblBattle.color = lblName.color = lblNo.color = c = new Color(100f/255,58f/255,31f/255);
			}
		}
	}
}
