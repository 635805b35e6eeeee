using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Info panel of the TaiXu dungeon: scene name, time left and the current wave. The time counts
/// down each second between stopTimer and startTimer (the pause button).
/// </summary>
public class TaiXuInfoPanel : FubenSidePanel
{
	public static TaiXuInfoPanel instance;

	private Proto80400904 data904;
	/// <summary>Last blood and mana pushes of the dungeon, kept for the panel.</summary>
	private Proto80400909 bloodData;
	private Proto80400910 mpData;

	public TaiXuInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		gameObject.name = "TaiXuInfoPanel";
		createTitleBoard();
		createTime(-96, 74);

		lblWave = UICreate.createLabel(gameObject, "", -96, 45, 100, 30);
		lblWave.name = "lblWave";

		if (info != null) setData(info);
		if (data904 != null) updateBo(data904);
	}

	public void setData(Proto50400903 data)
	{
		showInfo(data);
	}

	public void updateBo(Proto80400904 data)
	{
		data904 = data;
		showWave(data.current_wave, data.total_wave);
	}

	public void updateBlood(Proto80400909 data)
	{
		bloodData = data;
	}

	public void updateMp(Proto80400910 data)
	{
		mpData = data;
	}

	/// <summary>Back to the plain label colour once the dungeon is over.</summary>
	public void ResetColor()
	{
		if (lblLeftTime != null)
			lblLeftTime.color = Color.white;
	}

	/// <summary>The panel shows no guide effect of its own, so there is nothing to remove.</summary>
	public void DestroyGuideEffect()
	{
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (instance == this)
			instance = null;
	}
}
