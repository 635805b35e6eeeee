using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the dragon den team dungeon: scene name, time left, monsters killed out of the
/// total and the name of the last gathered skill. FuBenProxy pushes the updates into it.
/// </summary>
public class DragonDenInfoPanel : MonoBehaviour
{
	public static DragonDenInfoPanel instance;

	private UISprite bg;
	private UISprite titleBg;
	private UILabel lblName;
	private UILabel lblLeftTime;
	private UILabel lblKill;
	private UILabel lblSkill;

	private Proto50400903 data;
	private int leftCount;
	private int skillId;

	public DragonDenInfoPanel()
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
		lblKill = UICreate.createLabel(gameObject, "", -81, 78, 100, 30, 20);
		lblKill.name = "lblKill";
		lblKill.color = new Color(1, 223f / 255, 45f / 255);
		lblSkill = UICreate.createLabel(gameObject, "", -81, 46, 100, 30, 20);
		lblSkill.name = "lblSkill";
		lblSkill.color = new Color(0.38039216f, 0.8745098f, 0.16078432f);

		if (data != null)
			setData(data);
		if (skillId != 0)
			showSkill(skillId);
	}

	public void setData(Proto50400903 data)
	{
		this.data = data;
		leftCount = data.left_sec;
		if (lblLeftTime == null)
			return;
		showTime();
		lblKill.text = LanUtil.getValue("102632") + data.killed_monster + "/" + data.total_monster;
		if (leftCount > 0)
			TimeManager.add(onFresh);
	}

	/// <summary>
	/// The den's own push is taken, but the panel has no field of it to show; the kill count comes
	/// with the dungeon info.
	/// </summary>
	public void updateMonster(Proto80400926 data)
	{
	}

	/// <summary>Shows the name of the skill a gather gave, from the player skill table.</summary>
	public void showSkill(int id)
	{
		skillId = id;
		if (lblSkill != null)
			lblSkill.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("player_skill"), id + ".name");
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
