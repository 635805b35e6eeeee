/*
 * Draws one team member's panel: background, an optional leader badge, a frame, a career head
 * icon, and name, level and combat-power labels. Start does nothing, so nothing appears until
 * setData runs initUI. isLeader must be set before setData, because initUI reads it to decide on
 * the badge.
 */
using Proto;
using UnityEngine;

public class PeakMemberCell : MonoBehaviour
{

    private UILabel lblName;
    private UILabel lblLvl;
    private UILabel lblBattle;
    private UISprite headIcon;
    public bool isLeader = false;

    void Start()
    {
    }

    private void initUI()
    {

        UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS", "bg3", "uiatlas"), 152, 0).SetDimensions(247, 74);
        if (isLeader)
            UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("peakVS","team","uiatlas"),-37,24).depth = 2;
    
        UISprite sprite = UICreate.createUISprite(gameObject,"single_grid");
        sprite.depth = 1;
        sprite.SetDimensions(80,80);
    
        lblName = UICreate.createNormalLabel(gameObject,"", 46, 29, 200, 30, 20);
        lblLvl = UICreate.createNormalLabel(gameObject, "" , 46, 7, 200, 30, 20);
        lblBattle = UICreate.createNormalLabel(gameObject, "", 46, -12, 200, 30, 20);
    }

    public void setData(ProtoTeamer data)
    {
        initUI();

        // The head icon is created only once, so the career in the first data passed decides it.
        if (headIcon == null)
            headIcon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS","career_f_"+data.role_career,"uiatlas") , 0, 0);
        headIcon.depth = 2;

        lblName.text = "名称:" + data.role_name;
        lblLvl.text = "等级:" + transLvl(data.role_level);
        lblBattle.text = "战斗力:" + data.role_force.ToString();
    }

    /// <summary>
    /// Levels above 1000 are split for format text 100362, so 2015 fills in 2 and 15. Otherwise lvl
    /// % 1000 gets suffix 100363, so 85 shows as 85 followed by that text.
    /// </summary>
    private string transLvl(int lvl)
    {
        if (lvl > 1000)
            return string.Format(LanUtil.getValue("100362"), lvl / 1000, lvl % 1000);
        else
            return (lvl % 1000) + LanUtil.getValue("100363");
    }
}
