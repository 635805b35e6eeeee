using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the dragon den team dungeon: scene name, time left, monsters killed out of the
/// total and the name of the last gathered skill. FuBenProxy pushes the updates into it.
/// </summary>
public class DragonDenInfoPanel : FubenSidePanel
{
	public static DragonDenInfoPanel instance;

	private UILabel lblSkill;

	private int skillId;

	public DragonDenInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		createFrame(110);
		createKill(78);
		lblSkill = UICreate.createLabel(gameObject, "", -81, 46, 100, 30, 20);
		lblSkill.name = "lblSkill";
		lblSkill.color = new Color(0.38039216f, 0.8745098f, 0.16078432f);

		if (info != null)
			setData(info);
		if (skillId != 0)
			showSkill(skillId);
	}

	public void setData(Proto50400903 data)
	{
		showInfo(data);
	}

	/// <summary>
	/// The den's own push is taken, but the panel has no field of it to show; the kill count comes
	/// with the dungeon info.
	/// </summary>
	public void updateMonster(Proto80400926 data)
	{
	}

	/// <summary>Shows the name of the skill a gather gave, from the player skill table.</summary>
	public void showSkill(int id)
	{
		skillId = id;
		if (lblSkill != null)
			lblSkill.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("player_skill"), id + ".name");
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (instance == this)
			instance = null;
	}
}
