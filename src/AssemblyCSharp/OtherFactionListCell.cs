/*
 * Draws one member of another league as a list row. It shows name, level, position and combat
 * power under a divider line, and each text gets the same color-tag prefix. createChildren builds
 * the four yellow labels once. setData casts each row's item to ProtoLeagueMember and fills them.
 * Two helpers turn the raw numbers into text: ShowCareer maps the league position to localized
 * text, and transLvl splits a packed level into its two parts.
 */
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	public class OtherFactionListCell : DragListCell
	{
		UILabel lblLvl;
		UILabel lblName;
		UILabel lblBattle;
		UILabel lblCareer;

		protected override void createChildren ()
		{
			base.createChildren ();
			UISprite line = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("factionVS", "line", "uiatlas"), -5, -23, 1, 1);
			
			line.SetDimensions (623, 2);

			lblName = UICreate.createYellowLabel1 (gameObject,"", 0, 0, 200, 30, 20);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3 (-238, -1, 0);

			lblLvl = UICreate.createYellowLabel1 (gameObject,"", 0, 0, 150, 30, 20);
			lblLvl.pivot = UIWidget.Pivot.Center;
			lblLvl.transform.localPosition = new Vector3 (-55, -1, 0);

			lblCareer = UICreate.createYellowLabel1 (gameObject,"", 0, 0, 200, 30, 20);
			lblCareer.pivot = UIWidget.Pivot.Center;
			lblCareer.transform.localPosition = new Vector3 (70, -1, 0);

			lblBattle = UICreate.createYellowLabel1 (gameObject,"", 0, 0, 200, 30, 20);
			lblBattle.pivot = UIWidget.Pivot.Center;
			lblBattle.transform.localPosition = new Vector3 (212, -1, 0);

		}

		protected override void setData (object obj)
		{
			// obj must be a ProtoLeagueMember; otherwise data is null and reading role_lvl throws.
			ProtoLeagueMember data = obj as ProtoLeagueMember;

			lblLvl.text="[643a1f]"+transLvl(data.role_lvl);
			lblName.text="[643a1f]"+data.role_name;
			lblBattle.text="[643a1f]"+data.role_force.ToString();
			lblCareer.text = "[643a1f]" + ShowCareer (data.league_pos);
		}

		/// <summary>
		/// Shows the career.
		/// </summary>
		/// <param name="leaguePos">The position in the league.</param>
		private string ShowCareer(int leaguePos)
		{
			// Positions 1, 2 and 3 map to localized text ids 110310 to 110312. Any other position
			// leaves the label empty.
			string ret = "";
			switch (leaguePos)
			{
				case 1:
				{
					ret = LanUtil.getValue (110310);
				}
					break;
				
				case 2:
				{
					ret = LanUtil.getValue (110311);
				}
					break;
				
				case 3:
				{
					ret = LanUtil.getValue (110312);
				}
					break;
			}
			return ret;
		}

		/// <summary>
		/// Levels above 1000 pack two counts: the thousands and the remainder. For example, 2035
		/// gives 2 and 35, which the localized format 100362 fills in. Smaller levels print the
		/// remainder plus the suffix 100363, so 35 prints as 35 followed by that suffix.
		/// </summary>
		private string transLvl(int lvl)
		{
			if (lvl > 1000)
				return string.Format(LanUtil.getValue ("100362"),lvl/1000,lvl % 1000);//"{0}转{1}级";
			
			return (lvl % 1000)+LanUtil.getValue ("100363");//"级";
		}

	}
}
