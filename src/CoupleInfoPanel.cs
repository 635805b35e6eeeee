using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Side panel of the couple dungeon: scene name, time left and monsters killed out of the total.
/// FuBenProxy pushes the dungeon info into the live instance.
/// </summary>
public class CoupleInfoPanel : MonoBehaviour
{
	public static CoupleInfoPanel instance;

	private UISprite bg;
	private UISprite titleBg;
	private UILabel lblName;
	private UILabel lblLeftTime;
	private UILabel lblKill;

	private Proto50400903 data;
	private int leftCount;

	public CoupleInfoPanel()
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

		lblLeftTime = UICreate.createLabel(gameObject, "", -81, 80, 100, 30, 20);
		lblLeftTime.name = "lblLeftTime";
		lblLeftTime.color = Color.red;
		lblKill = UICreate.createLabel(gameObject, "", -81, 42, 100, 30, 20);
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
		lblKill.text = LanUtil.getValue("102632") + data.killed_monster + "/" + data.total_monster;
		if (leftCount > 0)
			TimeManager.add(onFresh);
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
