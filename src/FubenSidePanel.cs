using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// What the dungeon side panels share: the board with the scene name, the red time left that
/// counts down once a second (paused while the start countdown is up), the monster lines and the
/// revives left (the panels that show them create lblKillInfo and lblRevive).
/// </summary>
public class FubenSidePanel : MonoBehaviour
{
	protected UISprite bg;
	protected UISprite titleBg;
	protected UILabel lblName;
	protected UILabel lblLeftTime;
	protected int leftCount;
	protected UILabel lblKillInfo;
	protected UILabel lblRevive;

	/// <summary>The board, the scene name on its title and the time label at height timeY.</summary>
	protected void createFrame(int timeY)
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

		lblLeftTime = UICreate.createLabel(gameObject, "", -81, timeY, 100, 30, 20);
		lblLeftTime.name = "lblLeftTime";
		lblLeftTime.color = Color.red;
	}

	/// <summary>One line per monster kind: its name, the killed and the total count.</summary>
	protected string monsterText(List<ProtoMonster> list)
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

	protected void showTime()
	{
		if (lblLeftTime == null)
			return;
		int count = leftCount < 0 ? 0 : leftCount;
		lblLeftTime.text = string.Format(LanUtil.getValue("105302"), count / 60, count % 60 < 10 ? "0" + count % 60 : (count % 60).ToString());
	}

	protected virtual void OnDestroy()
	{
		TimeManager.remove(onFresh);
	}
}
