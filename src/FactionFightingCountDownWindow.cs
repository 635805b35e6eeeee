using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The count down before a duel of the guild fight: FactionFightingProxy opens it with the seconds
/// left when an opponent is matched; it closes itself at zero, or when the duel scene begins.
/// </summary>
public class FactionFightingCountDownWindow : Window
{
	public static FactionFightingCountDownWindow instance;

	private UILabel lblTime;
	private int leftTime;

	public static FactionFightingCountDownWindow getInstance()
	{
		if (instance == null)
		{
			GameObject container = new GameObject();
			instance = container.AddComponent<FactionFightingCountDownWindow>();
			container.name = "FactionFightingCountDownWindow";
		}
		return instance;
	}

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(355, 219);
		lblTime = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
		lblTime.name = "lblTime";
		lblTime.pivot = UIWidget.Pivot.Center;
		lblTime.fontSize = 26;
		lblTime.transform.localPosition = new Vector3(w / 2, -60, 0);
		showTime();
	}

	public void showWindow(int leftTime)
	{
		this.leftTime = leftTime;
		show();
		showTime();
		CancelInvoke("countDown");
		InvokeRepeating("countDown", 1, 1);
	}

	private void countDown()
	{
		leftTime--;
		showTime();
		if (leftTime <= 0)
			destroy();
	}

	private void showTime()
	{
		if (lblTime != null)
			lblTime.text = TimeTransform.getInstance().transSeconds6(leftTime < 0 ? 0 : leftTime);
	}

	public override void destroy()
	{
		CancelInvoke("countDown");
		instance = null;
		base.destroy();
	}
}
