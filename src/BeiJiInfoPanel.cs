using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the north-peak wave dungeon: scene name, time left, wave, monsters of the wave
/// and revives left. FuBenProxy pushes the server's updates into the live instance.
/// </summary>
public class BeiJiInfoPanel : FubenSidePanel
{
	public static BeiJiInfoPanel instance;

	/// <summary>The highest wave seen; FuBenProxy sets it to -1 after the last wave.</summary>
	public int lastBo = -1;

	private Proto50400903 data;

	public BeiJiInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		initUI();
	}

	private void initUI()
	{
		createFrame(110);
		lblWave = UICreate.createLabel(gameObject, "", -81, 78, 100, 30, 20);
		lblWave.name = "lblWave";
		lblWave.color = new Color(1, 0.8745098f, 0.1764706f);
		lblRevive = UICreate.createLabel(gameObject, "", -81, 46, 100, 30, 20);
		lblRevive.name = "lblRevive";
		lblRevive.color = new Color(0.38039216f, 0.8745098f, 0.16078432f);
		lblKillInfo = UICreate.createLabel(gameObject, "", -81, 20, 100, 30, 20);
		lblKillInfo.name = "lblKillInfo";
		lblKillInfo.pivot = UIWidget.Pivot.TopLeft;
		lblKillInfo.color = new Color(1, 0.8745098f, 0.1764706f);

		// Data that came before the labels existed is shown now.
		if (data != null)
			setData(data);
	}

	public void setData(Proto50400903 data)
	{
		this.data = data;
		leftCount = data.left_sec;
		if (data.current_wave > lastBo)
			lastBo = data.current_wave;
		FuBenUtil.left_relive = data.left_relive;
		if (lblLeftTime == null)
			return;

		showTime();
		lblWave.text = data.current_wave + "/" + data.total_wave;
		lblRevive.text = data.left_relive + "/" + data.total_relive;
		lblKillInfo.text = monsterText(data.monster_rec);
		startTimer();
	}

	public void updateBo(Proto80400904 data)
	{
		if (data.current_wave > lastBo)
			lastBo = data.current_wave;
		if (lblWave != null)
			lblWave.text = data.current_wave + "/" + data.total_wave;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (instance == this)
			instance = null;
	}
}
