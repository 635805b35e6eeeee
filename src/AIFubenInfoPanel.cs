using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the timed challenge dungeon: scene name, time left, the wave and the monsters
/// killed. FuBenProxy pushes the dungeon info, wave, monster and blood updates into it.
/// </summary>
public class AIFubenInfoPanel : FubenSidePanel
{
	public static AIFubenInfoPanel instance;

	public AIFubenInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		createFrame(110);
		lblWave = UICreate.createLabel(gameObject, "", -81, 78, 100, 30, 20);
		lblWave.name = "lblWave";
		lblWave.color = new Color(1, 0.8745098f, 0.1764706f);
		createKill(46);

		if (info != null)
			setData(info);
	}

	public void setData(Proto50400903 data)
	{
		showInfo(data);
	}

	public void updateBo(Proto80400904 data)
	{
		showWave(data.current_wave, data.total_wave);
	}

	public void updateMonster(Proto80400902 data)
	{
		showKill(data.killed_monster, data.total_monster);
	}

	/// <summary>
	/// The blood push is taken, but the panel has no field of it to show.
	/// </summary>
	public void updateBlood(Proto80400909 data)
	{
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (instance == this)
			instance = null;
	}
}
