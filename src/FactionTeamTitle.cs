/*
 * A header that shows a team's icon, name, average force and server, filled from either a
 * Proto50101510 or a ProtoTravelTeam. Both setData overloads first build the grid and labels
 * through initUI. They then replace the icon sprite and rewrite the labels.
 */
using UnityEngine;
using Proto;

public class FactionTeamTitle : MonoBehaviour 
{
	UILabel lblName;
	UILabel lblServerName;
	UILabel lblBattle;

	UISprite grid;
	UISprite teamIcon;

	private void initUI()
	{
		// grid doubles as the built flag, so repeated setData calls create the frame and labels
		// only once.
		if (grid != null)
			return;
		grid = UICreate.createUISprite (gameObject, "single_grid", 0, 0);
		grid.SetDimensions(76, 76);
		
		lblName = UICreate.createNormalLabel(gameObject, "", 46, 30, 200, 30, 20);
		lblBattle = UICreate.createNormalLabel(gameObject, "", 46, 8, 200, 30, 20);
		lblServerName = UICreate.createNormalLabel(gameObject, "", 46, -12, 200, 30, 20);
	}

	public void setData(Proto50101510 data)
	{
		initUI ();
		if (teamIcon != null)
			Destroy (teamIcon.gameObject);
		// The icon sprite names start at 1, so a zero-based team_icon of 0 maps to "team_1".
		// The icon is recreated on each call so it matches the current team.
		teamIcon = UICreate.createUIAtlasSimpleBg (grid.gameObject, UrlManager.ModuleAtlasPath("factionVS","team_" + (data.team_icon + 1),"uiatlas"),0,0);
		teamIcon.depth = 2;

		lblName.text = "战队名称:" + data.team_name;
		lblBattle.text = "平均战力:" + data.team_force;
		lblServerName.text = "服务器:" + data.server_name;
	}

	public void setData(ProtoTravelTeam data)
	{
		initUI ();
		if (teamIcon != null)
			Destroy (teamIcon.gameObject);
		teamIcon = UICreate.createUIAtlasSimpleBg (grid.gameObject, UrlManager.ModuleAtlasPath("factionVS","team_" + (data.team_icon + 1),"uiatlas"),0,0);
		teamIcon.depth = 2;
		lblName.text = "战队名称:" + data.team_name;
		lblBattle.text = "平均战力:" + data.team_force;
		// Unlike the other overload, this server label starts with an ideographic space.
		lblServerName.text = "　服务器:" + data.server_name;
	}
}
