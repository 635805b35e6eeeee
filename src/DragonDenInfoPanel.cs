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

	private UILabel lblKill;
	private UILabel lblSkill;

	private Proto50400903 data;
	private int skillId;

	public DragonDenInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		createFrame(110);
		lblKill = UICreate.createLabel(gameObject, "", -81, 78, 100, 30, 20);
		lblKill.name = "lblKill";
		lblKill.color = new Color(1, 223f / 255, 45f / 255);
		lblSkill = UICreate.createLabel(gameObject, "", -81, 46, 100, 30, 20);
		lblSkill.name = "lblSkill";
		lblSkill.color = new Color(0.38039216f, 0.8745098f, 0.16078432f);

		if (data != null)
			setData(data);
		if (skillId != 0)
			showSkill(skillId);
	}

	public void setData(Proto50400903 data)
	{
		this.data = data;
		leftCount = data.left_sec;
		if (lblLeftTime == null)
			return;
		showTime();
		lblKill.text = LanUtil.getValue("102632") + data.killed_monster + "/" + data.total_monster;
		startTimer();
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
