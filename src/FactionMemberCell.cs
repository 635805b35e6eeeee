/*
 * A member card for a team. The first setData call lazily builds the background, an optional
 * leader badge and three labels. Each call then fills in name, level and force from a ProtoTeamer,
 * and a career icon is added once.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class FactionMemberCell : MonoBehaviour 
{
	UILabel lblName;
	UILabel lblLvl;
	UILabel lblBattle;
	UISprite headIcon;
	/// <summary>
	/// isLeader is read only when initUI first runs. It must be set before the first setData call
	/// to affect the badge.
	/// </summary>
	public bool isLeader = false;
	void Start () {
	
	}

	private void initUI()
	{
		UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("factionVS","bg3","uiatlas"),160,0).SetDimensions(247,74);
		if (isLeader)
			UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("factionVS","team","uiatlas"),-37,24).depth = 2;
		lblName = UICreate.createNormalLabel(gameObject,"",46,29,200,30,20);
		lblLvl = UICreate.createNormalLabel(gameObject,"",46,7,200,30,20);
		lblBattle = UICreate.createNormalLabel(gameObject,"",46,-12,200,30,20);
	}

	/// <summary>
	/// initUI runs only on the first call; later calls reuse the labels, and the head icon is
	/// likewise guarded against being created twice.
	/// </summary>
	public void setData(ProtoTeamer data)
	{
		if (lblName == null)
			initUI ();
		if (headIcon == null)
			headIcon = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath("factionVS","career_f_" + data.role_career,"uiatlas"),0,0);
		lblName.text = "名称:" + data.role_name;
		lblLvl.text = "等级:" + transLvl(data.role_level);
		lblBattle.text = "战斗力:" + data.role_force;
	}

	/// <summary>
	/// Levels above 1000 are split into thousands and remainder for the formatted text, so 2035
	/// gives 2 and 35. Levels up to 1000 show lvl % 1000 with a suffix, so 1000 itself shows 0.
	/// </summary>
	private string transLvl(int lvl)
	{
		if (lvl > 1000)
			return string.Format(LanUtil.getValue("100362"),lvl / 1000,lvl % 1000);
		else
			return lvl % 1000 + LanUtil.getValue("100363");
	}

}
