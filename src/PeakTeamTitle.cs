using Proto;
using UnityEngine;

/// <summary>
/// Team header showing emblem, name, combat power and server, from either the team-info or the
/// team-list message.
/// </summary>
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
        // initUI runs again on every call while the icon is created only once, so repeated calls
        // stack new labels and a new grid while the icon stays on the first grid.
        initUI();

        if (teamIcon == null)
        {
            teamIcon = UICreate.createUIAtlasSimpleBg(grid.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (data.team_icon+1), "uiatlas"), 0, 0);
            teamIcon.depth = 2;
        }

        lblName.text = LanUtil.getValue(111720)+":" + data.team_name;
        lblBattle.text = LanUtil.getValue(111716)+":" + data.team_force;
        lblServerName.text = LanUtil.getValue(111719)+":" + data.server_name;    
    }

    public void setData(ProtoTravelTeam data)
    {
        initUI();

        if (teamIcon == null)
        {
            teamIcon = UICreate.createUIAtlasSimpleBg(grid.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (data.team_icon+1), "uiatlas"), 0, 0);
            teamIcon.depth = 2;
        }

        lblName.text = LanUtil.getValue(111720) + ":" + data.team_name;
        lblBattle.text = LanUtil.getValue(111716) + ":" + data.team_force;
        lblServerName.text = LanUtil.getValue(111719) + ":" + data.server_name;
    }
}
