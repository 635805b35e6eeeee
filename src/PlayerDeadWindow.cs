using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Plain death dialog: a countdown tip and a revive button; at the end of the countdown the player
/// revives at the revive point. Used where the button may be hidden (setShowBtn) and the tip
/// moved (setTipLocation).
/// </summary>
public class PlayerDeadWindow : Window
{
	public static PlayerDeadWindow instance;

	private UILabel tipLabel;
	private Button revialBtn;
	private int time;
	private bool showBtn = true;
	private Vector3 tipPos = new Vector3(26, -38, 0);
	private string tipText = "";

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(500, 252);

		tipLabel = UICreate.createYellowLabel1(content, tipText, 0, 0, 100, 30, 20);
		tipLabel.name = "tipLabel";
		tipLabel.fontSize = 22;
		tipLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		tipLabel.SetDimensions(448, 80);
		tipLabel.transform.localPosition = tipPos;

		revialBtn = UICreate.createButton(gameObject, LanUtil.getValue("107269"), 312, -144, 254, 50, 24);
		revialBtn.name = "revialBtn";
		revialBtn.onClick = onRevial;
		revialBtn.gameObject.SetActive(showBtn);

		// Closes itself once the player is alive again.
		InvokeRepeating("check", 5f, 1f);
	}

	/// <summary>Shows the dialog with a countdown of time seconds.</summary>
	public void showWindow(int time = 15)
	{
		show();
		this.time = time;
		updateText();
		if (!IsInvoking("countDown"))
			InvokeRepeating("countDown", 1, 1);
		AudioManager.play("death_" + PlayerData.getInstance().data.career, false);
	}

	public void setShowBtn(bool isShow)
	{
		showBtn = isShow;
		if (revialBtn != null)
			revialBtn.gameObject.SetActive(isShow);
	}

	public void setTipLocation(int x, int y)
	{
		tipPos = new Vector3(x, y, 0);
		if (tipLabel != null)
			tipLabel.transform.localPosition = tipPos;
	}

	private void countDown()
	{
		if (time <= 0)
		{
			CancelInvoke("countDown");
			pointRevial();
			return;
		}
		time--;
		updateText();
	}

	private void updateText()
	{
		tipText = string.Format(LanUtil.getValue("107447") + "," + LanUtil.getValue("107463"), time);
		if (tipLabel != null)
			FontConfig.changeNumLabel(tipLabel, tipText, 20);
	}

	private void check()
	{
		if (GlobalVar.player != null && !GlobalVar.player.isDead && GlobalVar.player.usData.hp > 0)
			destroy();
	}

	private void onRevial(GameObject go)
	{
		pointRevial();
	}

	private void pointRevial()
	{
		Hashtable h = new Hashtable();
		h.Add("reliveType", 1);
		h.Add("itemId", 0);
		PlayerConnect.sPlayerRevive(h);
	}

	public override void destroy()
	{
		CancelInvoke();
		base.destroy();
		instance = null;
	}

	public static PlayerDeadWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<PlayerDeadWindow>();
			go.name = "PlayerDeadWindow";
		}
		return instance;
	}
}
