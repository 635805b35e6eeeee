using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the timed challenge dungeon: scene name, time left, the wave and the monsters
/// killed. FuBenProxy pushes the dungeon info, wave, monster and blood updates into it.
/// </summary>
public class AIFubenInfoPanel : MonoBehaviour
{
	public static AIFubenInfoPanel instance;

	private UISprite bg;
	private UISprite titleBg;
	private UILabel lblName;
	private UILabel lblLeftTime;
	private UILabel lblWave;
	private UILabel lblKill;

	private Proto50400903 data;
	private int leftCount;

	public AIFubenInfoPanel()
	{
		instance = this;
	}

	void Start()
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
		lblKill = UICreate.createLabel(gameObject, "", -81, 46, 100, 30, 20);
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
		lblWave.text = data.current_wave + "/" + data.total_wave;
		lblKill.text = LanUtil.getValue("102632") + data.killed_monster + "/" + data.total_monster;
		if (leftCount > 0)
			TimeManager.add(onFresh);
	}

	public void updateBo(Proto80400904 data)
	{
		if (lblWave != null)
			lblWave.text = data.current_wave + "/" + data.total_wave;
	}

	public void updateMonster(Proto80400902 data)
	{
		if (lblKill != null)
			lblKill.text = LanUtil.getValue("102632") + data.killed_monster + "/" + data.total_monster;
	}

	/// <summary>
	/// The blood push is taken, but the panel has no field of it to show.
	/// </summary>
	public void updateBlood(Proto80400909 data)
	{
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
