/*
 * Shows a singleton window with a title, a multi-line description and one OK button. ShowWindow
 * stores the texts in statics because the labels are built only when OnStart runs InitUI, and it
 * also writes them into labels that already exist. OK invokes the stored callback, if any, then
 * destroys the window.
 */
using UnityEngine;

public class SacrificeIntroPanel : Window
{
	public delegate void OnButtonDidClickEventHandler();

	public static SacrificeIntroPanel.OnButtonDidClickEventHandler okButtonDelegate;

	/// <summary>
	/// Static so that text set by ShowWindow before OnStart still reaches the labels built in
	/// InitUI.
	/// </summary>
	public static string descString = string.Empty;

	public static string titleString = string.Empty;

	public static string OK_STR = LanUtil.getValue(102218);

	private static SacrificeIntroPanel instance;

	public UILabel titleLabel;

	public UILabel desLabel;

	public Button okBtn;

	protected override void OnStart()
	{
		this.InitUI();
	}

	private void InitUI()
	{
		this.setSize(400, 371);
		this.setBGStyle("defaultBaseboard0");
		this.updateReaderQ(3400);
		base.closeBtn.gameObject.SetActive(false);
		base.gameObject.name = "SacrificeIntroPanel";
		// The description is left-aligned and wraps, and ClampContent cuts off whatever does not
		// fit in 364 by 238.
		this.desLabel = UICreate.createBlackLabel(this.content, "label", 0, 0, 100, 30, 20);
		this.desLabel.effectStyle = UILabel.Effect.None;
		this.desLabel.text = SacrificeIntroPanel.descString;
		this.desLabel.name = "desLabel";
		this.desLabel.pivot = UIWidget.Pivot.Center;
		this.desLabel.alignment = NGUIText.Alignment.Left;
		this.desLabel.fontSize = 19;
		this.desLabel.multiLine = true;
		this.desLabel.spacingY = 15;
		this.desLabel.overflowMethod = UILabel.Overflow.ClampContent;
		this.desLabel.SetDimensions(364, 238);
		this.desLabel.transform.localPosition = new UnityEngine.Vector3(202f, -127f, 0f);
		this.titleLabel = UICreate.createBlackLabel(this.content, string.Empty, 150, 23, 100, 30, 20);
		this.titleLabel.name = "Titlelabel";
		this.titleLabel.fontSize = 26;
		this.titleLabel.text = SacrificeIntroPanel.titleString;
		this.titleLabel.pivot = UIWidget.Pivot.Center;
		this.titleLabel.alignment = NGUIText.Alignment.Center;
		// Centers the title over the window's width.
		this.titleLabel.transform.localPosition = new UnityEngine.Vector3(this.w / 2, 15f, 0f);
		this.okBtn = UICreate.createButton(this.content, "button", 0, 0, 125, 60, 24);
		// The button text comes from MyAlert.OK_STR, a static that other windows also set, falling
		// back to string 110364 when it is empty.
		this.okBtn.setText(string.IsNullOrEmpty(MyAlert.OK_STR) ? LanUtil.getValue(110364) : MyAlert.OK_STR);
		this.okBtn.setLocation(this.w / 2, -280, -10);
		this.okBtn.setSize(125, 60);
		this.okBtn.isClickSound = true;
		this.okBtn.onClick = new UIEventListener.VoidDelegate(this.OnOkButtonDidClick);
	}

	private void OnOkButtonDidClick(GameObject obj)
	{
		if (SacrificeIntroPanel.okButtonDelegate != null)
		{
			SacrificeIntroPanel.okButtonDelegate();
		}
		// The callback runs before destroy, so it can still use the window.
		this.destroy();
	}

	public override void destroy()
	{
		base.destroy();
	}

	public void ShowWindow(string title = "", string desc = "", SacrificeIntroPanel.OnButtonDidClickEventHandler _callback = null)
	{
		this.show();
		SacrificeIntroPanel.titleString = title;
		SacrificeIntroPanel.descString = desc;
		if (this.titleLabel != null)
		{
			this.titleLabel.text = title;
		}
		if (this.desLabel != null)
		{
			this.desLabel.text = desc;
		}
		// Replaced on every call, so a call without a callback clears any earlier one.
		SacrificeIntroPanel.okButtonDelegate = _callback;
	}

	public static SacrificeIntroPanel GetInstance()
	{
		// Unity's == reports a destroyed component as null, so a destroyed instance is replaced
		// here by a new GameObject.
		if (SacrificeIntroPanel.instance == null)
		{
			GameObject go = new GameObject();
			SacrificeIntroPanel.instance = go.AddComponent<SacrificeIntroPanel>();
			go.name = "SacrificeIntroPanel";
		}
		return SacrificeIntroPanel.instance;
	}
}
