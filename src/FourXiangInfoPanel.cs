using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the four-symbol void dungeon: scene name, time left, monsters, revives left and
/// the four puppets, the one named by the server's tip marked. FuBenProxy pushes the updates.
/// </summary>
public class FourXiangInfoPanel : MonoBehaviour
{
	public static FourXiangInfoPanel instance;

	private UISprite bg;
	private UISprite titleBg;
	private UILabel lblName;
	private UILabel lblLeftTime;
	private UILabel lblKillInfo;
	private UILabel lblRevive;
	private UISprite[] puppets = new UISprite[4];

	private Proto50400903 data;
	private int leftCount;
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
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard8", -10, 46);
		bg.SetDimensions(230, 257);
		bg.depth = -1;
		titleBg = UICreate.createUISprite(gameObject, "titleBg5", -1, 158);
		titleBg.SetDimensions(220, 31);

		lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		lblName.pivot = UIWidget.Pivot.Center;
		lblName.name = "lblName";
		lblName.transform.localPosition = new Vector3(0, 156, 0);
		lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");

		lblLeftTime = UICreate.createLabel(gameObject, "", -81, 110, 100, 30, 20);
		lblLeftTime.name = "lblLeftTime";
		lblLeftTime.color = Color.red;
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
		if (leftCount > 0)
			TimeManager.add(onFresh);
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

	public void updateMonster(Proto80400902 data)
	{
		if (lblKillInfo != null)
			lblKillInfo.text = monsterText(data.monster_rec);
	}

	public void updateReveive(Proto80400903 data)
	{
		FuBenUtil.left_relive = data.left_relive;
		if (lblRevive != null)
			lblRevive.text = data.left_relive + "/" + data.total_relive;
	}

	private string monsterText(System.Collections.Generic.List<ProtoMonster> list)
	{
		string info = "";
		for (int i = 0; i < list.Count; i++)
		{
			ProtoMonster monster = list[i];
			string name = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), monster.sort + ".name");
			info += string.Format(LanUtil.getValue("102631"), name, monster.total_amount - monster.left_amount, monster.total_amount) + "\n";
		}
		return info;
	}

	public void stopTimer()
	{
		TimeManager.remove(onFresh);
	}

	private void onFresh()
	{
		if (FubenCountDownPanel2.instance != null)
			return;
		leftCount--;
		showTime();
		if (leftCount <= 0)
			TimeManager.remove(onFresh);
	}

	private void showTime()
	{
		if (lblLeftTime == null)
			return;
		int count = leftCount < 0 ? 0 : leftCount;
		lblLeftTime.text = string.Format(LanUtil.getValue("105302"), count / 60, count % 60 < 10 ? "0" + count % 60 : (count % 60).ToString());
	}

	void OnDestroy()
	{
		TimeManager.remove(onFresh);
		if (instance == this)
			instance = null;
	}
}
