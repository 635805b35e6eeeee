/*
 * Shows one side of a finished match, taken from PeakVSData.combatResultData. Start builds the
 * panel once, so isWin must be set and the result data filled before Start runs. isWin picks the
 * win_ or loss_ fields for the name, average combat power, survivor count and remaining-blood
 * percentage.
 */
using Proto;
using UnityEngine;

public class PeakMemberResultCell :MonoBehaviour 
{
	public bool isWin;
	private UILabel lblName;
	private UILabel lblBattle;
	private UILabel lblLeft;
    private UILabel lblHp;
	private UISprite teamIcon;
	
	void Start()
	{
		initUI();	
	}
	
	private void initUI()
	{
        UICreate.createUISprite(gameObject,"single_grid").SetDimensions(76,76);

        if (isWin)
        {     
            // The icon value is offset by one, so a win_team_icon of 0 loads "team_1".
            teamIcon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (PeakVSData.combatResultData.win_team_icon+1), "uiatlas"), 0, 0);
            teamIcon.depth = 2;
            lblName = UICreate.createYellowLabel(gameObject, "战队:" + PeakVSData.combatResultData.win_team_name, 55, 44, 200, 30, 20);
            lblBattle = UICreate.createYellowLabel(gameObject, "平均战力:" + PeakVSData.combatResultData.win_team_force, 55, 20, 200, 30, 20);
            lblLeft = UICreate.createYellowLabel(gameObject, "存活人数:" + PeakVSData.combatResultData.win_alive_teamer, 55, -2, 200, 30, 20);
            // The remaining-blood value is put before the '%' sign through string.Format.
            lblHp = UICreate.createYellowLabel(gameObject, string.Format("剩余血量比:{0}%",PeakVSData.combatResultData.win_left_blood), 55, -25, 200, 30, 20);
        }
        else
        {     
            // This branch also uses win_team_icon for its icon.
            teamIcon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (PeakVSData.combatResultData.win_team_icon+1), "uiatlas"), 0, 0);
            teamIcon.depth = 2;
            lblName = UICreate.createYellowLabel(gameObject, "战队:" + PeakVSData.combatResultData.loss_team_name, 55, 44, 200, 30, 20);
            lblBattle = UICreate.createYellowLabel(gameObject, "平均战力:" + PeakVSData.combatResultData.loss_team_force, 55, 20, 200, 30, 20);
            lblLeft = UICreate.createYellowLabel(gameObject, "存活人数:" + PeakVSData.combatResultData.loss_alive_teamer, 55, -2, 200, 30, 20);
            lblHp = UICreate.createYellowLabel(gameObject, string.Format("剩余血量比:{0}%", PeakVSData.combatResultData.loss_left_blood), 55, -25, 200, 30, 20);
        }
        
    } 
}
