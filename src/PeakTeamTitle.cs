/*
 * Shows a team header: an icon inside a frame, plus labels for the team name, combat power and
 * server name. The two setData overloads fill it the same way, one from a Proto50101510 reply and
 * one from a ProtoTravelTeam list entry.
 */
using Proto;
using UnityEngine;

public class PeakTeamTitle : MonoBehaviour {



    private UILabel lblName;
    private UILabel lblServerName;
    private UILabel lblBattle;
    private UISprite grid;
    private UISprite teamIcon;

    private void initUI()
    {
        grid = UICreate.createUISprite(gameObject, "single_grid");
        grid.SetDimensions(76, 76);
        lblName = UICreate.createYellowLabel(gameObject, "", 46, 30, 200, 30, 20);
        lblBattle = UICreate.createYellowLabel(gameObject, "", 46, 8, 200, 30, 20);
        lblServerName = UICreate.createYellowLabel(gameObject, "", 46, -12, 200, 30, 20);
    }

    public void setData(Proto50101510 data)
    {
        // initUI builds the grid and labels once; the icon is rebuilt on every call so it
        // follows the current team.
        if (grid == null)
            initUI();

        if (teamIcon != null)
            Destroy(teamIcon.gameObject);
        // team_icon is offset by one, so 0 loads "team_1". The icon is parented to the grid so it
        // stays centred in the frame.
        teamIcon = UICreate.createUIAtlasSimpleBg(grid.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (data.team_icon+1), "uiatlas"), 0, 0);
        teamIcon.depth = 2;

        // Each label is a localized caption, a colon, then the value.
        lblName.text = LanUtil.getValue(111720)+":" + data.team_name;
        lblBattle.text = LanUtil.getValue(111716)+":" + data.team_force;
        lblServerName.text = LanUtil.getValue(111719)+":" + data.server_name;    
    }

    /// <summary>
    /// Same rebuild as the other overload, for a team taken from the travel team list.
    /// </summary>
    public void setData(ProtoTravelTeam data)
    {
        if (grid == null)
            initUI();

        if (teamIcon != null)
            Destroy(teamIcon.gameObject);
        teamIcon = UICreate.createUIAtlasSimpleBg(grid.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (data.team_icon+1), "uiatlas"), 0, 0);
        teamIcon.depth = 2;

        lblName.text = LanUtil.getValue(111720) + ":" + data.team_name;
        lblBattle.text = LanUtil.getValue(111716) + ":" + data.team_force;
        lblServerName.text = LanUtil.getValue(111719) + ":" + data.server_name;
    }
}
