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

	private UILabel lblWave;
	private UILabel lblKill;

	private Proto50400903 data;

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
		lblKill = UICreate.createLabel(gameObject, "", -81, 46, 100, 30, 20);
		lblKill.name = "lblKill";
		lblKill.color = new Color(1, 223f / 255, 45f / 255);

		if (data != null)
			setData(data);
	}

	public void setData(Proto50400903 data)
	{
		this.data = data;
		leftCount = data.left_sec;
		if (lblLeftTime == null)
			return;
		showTime();
		lblWave.text = data.current_wave + "/" + data.total_wave;
		lblKill.text = LanUtil.getValue("102632") + data.killed_monster + "/" + data.total_monster;
		startTimer();
	}

	public void updateBo(Proto80400904 data)
	{
		if (lblWave != null)
			lblWave.text = data.current_wave + "/" + data.total_wave;
	}

	public void updateMonster(Proto80400902 data)
	{
		if (lblKill != null)
			lblKill.text = LanUtil.getValue("102632") + data.killed_monster + "/" + data.total_monster;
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
