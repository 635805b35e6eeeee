using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Info panel of the TaiXu dungeon: scene name, time left and the current wave. The time counts
/// down each second between stopTimer and startTimer (the pause button).
/// </summary>
public class TaiXuInfoPanel : MonoBehaviour
{
	public static TaiXuInfoPanel instance;

	private UILabel lblName;
	private UILabel lblLeftTime;
	private UILabel lblWave;
	private int leftCount;
	private Proto50400903 data903;
	private Proto80400904 data904;
	/// <summary>Last blood and mana pushes of the dungeon, kept for the panel.</summary>
	private Proto80400909 bloodData;
	private Proto80400910 mpData;

	public TaiXuInfoPanel()
	{
		instance = this;
	}

	void Start()
	{
		gameObject.name = "TaiXuInfoPanel";
		UISprite bg = UICreate.createUISprite(gameObject, "fuben_titile_bg", -4, 28, null, null);
		bg.SetDimensions(216, 300);
		bg.depth = -1;

		lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
		lblName.name = "lblName";
		lblName.pivot = UIWidget.Pivot.Center;
		lblName.transform.localPosition = new Vector3(0, 158, 0);
		lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");

		lblLeftTime = UICreate.createLabel(gameObject, "", -96, 74, 100, 30);
		lblLeftTime.name = "lblLeftTime";
		lblLeftTime.color = Color.red;

		lblWave = UICreate.createLabel(gameObject, "", -96, 45, 100, 30);
		lblWave.name = "lblWave";

		if (data903 != null) setData(data903);
		if (data904 != null) updateBo(data904);
	}

	public void setData(Proto50400903 data)
	{
		data903 = data;
		if (lblWave == null)
			return;
		leftCount = data.left_sec;
		showTime();
		lblWave.text = data.current_wave + "/" + data.total_wave;
		TimeManager.remove(onFresh);
		if (leftCount > 0)
			TimeManager.add(onFresh);
	}

	public void updateBo(Proto80400904 data)
	{
		data904 = data;
		if (lblWave != null)
			lblWave.text = data.current_wave + "/" + data.total_wave;
	}

	public void updateBlood(Proto80400909 data)
	{
		bloodData = data;
	}

	public void updateMp(Proto80400910 data)
	{
		mpData = data;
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

	/// <summary>Back to the plain label colour once the dungeon is over.</summary>
	public void ResetColor()
	{
		if (lblLeftTime != null)
			lblLeftTime.color = Color.white;
	}

	/// <summary>The panel shows no guide effect of its own, so there is nothing to remove.</summary>
	public void DestroyGuideEffect()
	{
	}

	private void onFresh()
	{
		if (FubenCountDownPanel2.instance != null)
			return;
		leftCount--;
		if (leftCount <= 0)
		{
			leftCount = 0;
			TimeManager.remove(onFresh);
		}
		showTime();
	}

	private void showTime()
	{
		if (lblLeftTime != null)
			lblLeftTime.text = string.Format(LanUtil.getValue("105302"), leftCount / 60, leftCount % 60);
	}

	void OnDestroy()
	{
		TimeManager.remove(onFresh);
		if (instance == this)
			instance = null;
	}
}
