using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the north-peak wave dungeon: scene name, time left, wave, monsters of the wave
/// and revives left. FuBenProxy pushes the server's updates into the live instance.
/// </summary>
public class BeiJiInfoPanel : MonoBehaviour
{
	public static BeiJiInfoPanel instance;

	/// <summary>The highest wave seen; FuBenProxy sets it to -1 after the last wave.</summary>
	public int lastBo = -1;

	private UISprite bg;
	private UISprite titleBg;
	private UILabel lblName;
	private UILabel lblLeftTime;
	private UILabel lblWave;
	private UILabel lblKillInfo;
	private UILabel lblRevive;

	private Proto50400903 data;
	private int leftCount;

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
		if (leftCount > 0)
			TimeManager.add(onFresh);
	}

	public void updateBo(Proto80400904 data)
	{
		if (data.current_wave > lastBo)
			lastBo = data.current_wave;
		if (lblWave != null)
			lblWave.text = data.current_wave + "/" + data.total_wave;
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

	/// <summary>One line per monster kind: its name, the killed and the total count.</summary>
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

	public void startTimer()
	{
		if (leftCount > 0)
			TimeManager.add(onFresh);
	}

	/// <summary>Called each second by TimeManager; paused while the start countdown is up.</summary>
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
