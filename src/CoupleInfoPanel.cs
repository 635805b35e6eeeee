using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the couple dungeon: scene name, time left and monsters killed out of the total.
/// FuBenProxy pushes the dungeon info into the live instance.
/// </summary>
public class CoupleInfoPanel : FubenSidePanel
{
	public static CoupleInfoPanel instance;

	private UILabel lblKill;

	private Proto50400903 data;

	public CoupleInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		createFrame(80);
		lblKill = UICreate.createLabel(gameObject, "", -81, 42, 100, 30, 20);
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
		lblKill.text = LanUtil.getValue("102632") + data.killed_monster + "/" + data.total_monster;
		startTimer();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (instance == this)
			instance = null;
	}
}
