using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the four-symbol void dungeon: scene name, time left, monsters, revives left and
/// the four puppets, the one named by the server's tip marked. FuBenProxy pushes the updates.
/// </summary>
public class FourXiangInfoPanel : FubenSidePanel
{
	public static FourXiangInfoPanel instance;

	private UISprite[] puppets = new UISprite[4];

	private Proto50400903 data;
	private int puppetIndex = -1;

	public FourXiangInfoPanel()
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
		lblRevive = UICreate.createLabel(gameObject, "", -81, 78, 100, 30, 20);
		lblRevive.name = "lblRevive";
		lblRevive.color = new Color(0.38039216f, 0.8745098f, 0.16078432f);
		// The four puppets in a row; the one the last tip named is drawn at full alpha.
		for (int i = 0; i < puppets.Length; i++)
		{
			puppets[i] = UICreate.createUISprite(gameObject, "gem", -54 + i * 36, 46);
			puppets[i].name = "puppet" + i;
		}
		lblKillInfo = UICreate.createLabel(gameObject, "", -81, 20, 100, 30, 20);
		lblKillInfo.name = "lblKillInfo";
		lblKillInfo.pivot = UIWidget.Pivot.TopLeft;
		lblKillInfo.color = new Color(1, 0.8745098f, 0.1764706f);

		UpdatePuppet(puppetIndex);
		if (data != null)
			setData(data);
	}

	public void setData(Proto50400903 data)
	{
		this.data = data;
		leftCount = data.left_sec;
		FuBenUtil.left_relive = data.left_relive;
		if (lblLeftTime == null)
			return;

		showTime();
		lblRevive.text = data.left_relive + "/" + data.total_relive;
		lblKillInfo.text = monsterText(data.monster_rec);
		startTimer();
	}

	/// <summary>Marks puppet index (0 to 3); any other index marks none.</summary>
	public void UpdatePuppet(int index)
	{
		puppetIndex = index;
		for (int i = 0; i < puppets.Length; i++)
		{
			if (puppets[i] != null)
				puppets[i].alpha = i == index ? 1f : 0.3f;
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (instance == this)
			instance = null;
	}
}
