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

	public CoupleInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		createFrame(80);
		createKill(42);

		if (info != null)
			setData(info);
	}

	public void setData(Proto50400903 data)
	{
		showInfo(data);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (instance == this)
			instance = null;
	}
}
