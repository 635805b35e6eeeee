using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The extreme VIP service: the introduction the server sends and the service's QQ number.
/// ActivityProxy keeps the number here (-1 until it comes: no icon on the main screen) and hands the
/// introduction to the open window.
/// </summary>
public class ExtremeVIPWindow : Window
{
	public static ExtremeVIPWindow instance;

	public static int qq = -1;

	private UILabel lblIntro;
	private UILabel lblQQ;

	protected override void OnStart()
	{
		instance = this;
		setSize(978, 510);
		gameObject.name = "ExtremeVIP";
		lblIntro = UICreate.createLabel(content, "", 40, -40, 100, 30, 20);
		lblIntro.name = "lblIntro";
		lblIntro.pivot = UIWidget.Pivot.TopLeft;
		lblIntro.overflowMethod = UILabel.Overflow.ResizeHeight;
		lblIntro.SetDimensions(900, 30);
		lblQQ = UICreate.createLabel(content, qq > 0 ? qq.ToString() : "", 40, -400, 100, 30, 20);
		lblQQ.name = "lblQQ";
		AppFacade.getInstance().SendNotification("sExtremeVIP");
	}

	public void setIntroInfo(string content)
	{
		if (lblIntro != null)
			lblIntro.text = content;
	}

	public override void destroy()
	{
		instance = null;
		base.destroy();
	}
}
