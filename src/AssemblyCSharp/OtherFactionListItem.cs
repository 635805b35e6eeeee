/*
 * Shows one row in a list of factions: rank, name, level, leader, member count against the level's
 * maximum, and fighting value. createChildren builds the background and six labels at fixed x
 * offsets. setData then fills them from a FactionVo and colours the whole row green when the
 * faction is the player's own. setData writes to the labels, so createChildren must have run
 * first.
 */
using System;

namespace AssemblyCSharp
{
	public class OtherFactionListItem:DragListCell
	{
		protected UILabel nameLabel;
		protected UILabel lvLabel;
		protected UILabel indexLabel;
		protected UILabel countLabel;
		protected UILabel fightingLabel;
		protected UILabel leaderNameLabel;
		
		/// <summary>
		/// Keeps the last valid FactionVo passed to setData; a non-FactionVo argument leaves it as
		/// it was.
		/// </summary>
		private FactionVo factionVo;
		private bool isApply;

		protected UISprite bg;	
		public OtherFactionListItem ()
		{
		}
		/// <summary>
		/// Each widget is created only while its field is null, so running this again does not add
		/// duplicate children. base.createChildren runs after the row's own widgets exist.
		/// </summary>
		protected override void createChildren()
		{
			if(bg==null){
				bg = UICreate.createUISprite(gameObject,"defaultBaseboard13");
				bg.depth = NGUITools.CalculateNextDepth(gameObject);		
				// The x of 438 is about half of the 875-pixel width set below. The z of 0.2 puts
				// the backdrop slightly behind the labels, which sit at z 0.
				bg.transform.localPosition = new UnityEngine.Vector3(438,0,0.2f);
				bg.SetDimensions(875,29);
			}

			if(indexLabel == null){
				indexLabel = 
					UICreate.createLabel(gameObject, "", 0, 0,100, 30,20);
				indexLabel.depth = NGUITools.CalculateNextDepth(gameObject);		
				indexLabel.name = "indexLabel";
				// Each label gets its own fixed x so that it lines up under a column: index at 81,
				// name at 214, level at 352, leader at 489, count at 608 and fighting at 778.
				indexLabel.transform.localPosition = new UnityEngine.Vector3(81,-2,0);
				indexLabel.depth = NGUITools.CalculateNextDepth(gameObject);
				indexLabel.effectStyle = UILabel.Effect.None;
				indexLabel.color = HtmlUtil.fontBule;
			}
			if(nameLabel == null){
				nameLabel = 
					UICreate.createLabel(gameObject, "", 0, 0,100, 30,20);
				nameLabel.depth = NGUITools.CalculateNextDepth(gameObject);		
				nameLabel.name = "nameLabel";
				nameLabel.pivot = UIWidget.Pivot.Center;
				nameLabel.transform.localPosition = new UnityEngine.Vector3(214,-2,0);
				nameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			}
			if(lvLabel == null){
				lvLabel = 
					UICreate.createLabel(gameObject, "", 0, 0,100, 30,20);
				lvLabel.depth = NGUITools.CalculateNextDepth(gameObject);		
				lvLabel.name = "lvLabel";
				lvLabel.pivot = UIWidget.Pivot.Center;
				lvLabel.transform.localPosition = new UnityEngine.Vector3(352,-2,0);
				lvLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			}
			if(countLabel == null){
				countLabel = 
					UICreate.createLabel(gameObject, "", 0, 0,100, 30,20);
				countLabel.depth = NGUITools.CalculateNextDepth(gameObject);		
				countLabel.name = "countLabel";
				countLabel.transform.localPosition = new UnityEngine.Vector3(608,-2,0);
				countLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			}
			if(fightingLabel == null){
				fightingLabel = 
					UICreate.createLabel(gameObject, "", 0, 0,100, 30,20);
				fightingLabel.depth = NGUITools.CalculateNextDepth(gameObject);		
				fightingLabel.name = "fightingLabel";
				fightingLabel.pivot = UIWidget.Pivot.Center;
				fightingLabel.transform.localPosition = new UnityEngine.Vector3(778,-2,0);
				fightingLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			}
			if(leaderNameLabel == null){
				leaderNameLabel = 
					UICreate.createLabel(gameObject, "", 0, 0,100, 30,20);
				leaderNameLabel.depth = NGUITools.CalculateNextDepth(gameObject);		
				leaderNameLabel.name = "leaderNameLabel";
				leaderNameLabel.pivot = UIWidget.Pivot.Center;
				leaderNameLabel.transform.localPosition = new UnityEngine.Vector3(489,-2,0);
				leaderNameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			}

			base.createChildren();
		}

		protected override void setData(System.Object v)
		{
			// A null value or one of another type returns early, leaving the previous text and
			// colours in place.
			FactionVo vo = v as FactionVo;
			if(vo==null)	return;
			factionVo = vo;
			indexLabel.text = vo.rank.ToString();
			// Appending "" turns a null name into an empty string instead of passing null to the
			// label.
			nameLabel.text = vo.name+"";
			lvLabel.text = vo.lvl.ToString();
			leaderNameLabel.text = vo.leaderName+"";
			// Gives members over capacity, for example a count of 12 and a maxMember result of 30
			// for the level shows "12/30".
			countLabel.text = vo.count+"/"+FactionUtil.maxMember(vo.lvl);
			fightingLabel.text = vo.fighting.ToString();
			// The row is the player's own faction when its index equals the index of the faction
			// stored in PlayerData.
			if(factionVo.index == PlayerData.getInstance().data.factionVo.index) {
				indexLabel.color = UnityEngine.Color.green;
				nameLabel.color = UnityEngine.Color.green;
				lvLabel.color = UnityEngine.Color.green;
				leaderNameLabel.color = UnityEngine.Color.green;
				countLabel.color = UnityEngine.Color.green;
				fightingLabel.color = UnityEngine.Color.green;
			} else {
				// Every label is set back to white in this branch, so a row that was green for the
				// player's faction does not stay green when it is later filled with another
				// faction.
				indexLabel.color = UnityEngine.Color.white;
				nameLabel.color = UnityEngine.Color.white;
				lvLabel.color = UnityEngine.Color.white;
				leaderNameLabel.color = UnityEngine.Color.white;
				countLabel.color = UnityEngine.Color.white;
				fightingLabel.color = UnityEngine.Color.white;
			}
		}

		public override void clean()
		{
			
		}
	}
}
