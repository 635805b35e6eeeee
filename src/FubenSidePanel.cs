using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// What the dungeon side panels share: the board with the scene name (the side board, the plain
/// title board or the ranking board), the red time left that counts down once a second (paused
/// while the start countdown is up), the wave, the monsters killed, the monster lines and the
/// revives left (the panels that show them create lblWave, lblKill, lblKillInfo and lblRevive).
/// </summary>
public class FubenSidePanel : MonoBehaviour
{
	protected UISprite bg;
	protected UISprite titleBg;
	protected UILabel lblName;
	protected UILabel lblLeftTime;
	protected int leftCount;
	protected UILabel lblWave;
	protected UILabel lblKill;
	protected UILabel lblKillInfo;
	protected UILabel lblRevive;
	/// <summary>The last dungeon info, shown again once Start has made the labels.</summary>
	protected Proto50400903 info;

	/// <summary>The board, the scene name on its title and the time label at height timeY.</summary>
	protected void createFrame(int timeY)
	{
		createBoard();
		createTime(-81, timeY);
	}

	/// <summary>The board and the scene name on its title.</summary>
	protected void createBoard()
	{
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard8", -10, 46);
		bg.SetDimensions(230, 257);
		bg.depth = -1;
		titleBg = UICreate.createUISprite(gameObject, "titleBg5", -1, 158);
		titleBg.SetDimensions(220, 31);
		createName(0, 156);
	}

	/// <summary>The plain title board of the TaiXu, XianZhong and holy flame panels, with the scene name.</summary>
	protected void createTitleBoard()
	{
		bg = UICreate.createUISprite(gameObject, "fuben_titile_bg", -4, 28, null, null);
		bg.SetDimensions(216, 300);
		bg.depth = -1;
		createName(0, 158);
	}

	/// <summary>The ranking board, hanging from the top left, with the scene name on its title.</summary>
	protected void createRankBoard()
	{
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard8", 0, 0);
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.SetDimensions(253, 275);
		bg.transform.localPosition = new Vector3(-2, -50);
		titleBg = UICreate.createUISprite(gameObject, "titleBg5", 125, -65);
		titleBg.SetDimensions(250, 31);
		createName(125, -65);
	}

	/// <summary>The scene name, centred at (x, y).</summary>
	private void createName(int x, int y)
	{
		lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		lblName.pivot = UIWidget.Pivot.Center;
		lblName.name = "lblName";
		lblName.transform.localPosition = new Vector3(x, y, 0);
		lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");
	}

	/// <summary>The red time left at (x, y).</summary>
	protected void createTime(int x, int y)
	{
		lblLeftTime = UICreate.createLabel(gameObject, "", x, y, 100, 30, 20);
		lblLeftTime.name = "lblLeftTime";
		lblLeftTime.color = Color.red;
	}

	/// <summary>The monsters killed out of the total, at height y.</summary>
	protected void createKill(int y)
	{
		lblKill = UICreate.createLabel(gameObject, "", -81, y, 100, 30, 20);
		lblKill.name = "lblKill";
		lblKill.color = new Color(1, 223f / 255, 45f / 255);
	}

	/// <summary>
	/// The dungeon info: the time left counts down from it; the wave and the monsters killed show on
	/// the panels that have lblWave and lblKill.
	/// </summary>
	protected void showInfo(Proto50400903 data)
	{
		info = data;
		leftCount = data.left_sec;
		if (lblLeftTime == null)
			return;
		showTime();
		showWave(data.current_wave, data.total_wave);
		showKill(data.killed_monster, data.total_monster);
		startTimer();
	}

	protected void showWave(int current, int total)
	{
		if (lblWave != null)
			lblWave.text = current + "/" + total;
	}

	protected void showKill(int killed, int total)
	{
		if (lblKill != null)
			lblKill.text = LanUtil.getValue("102632") + killed + "/" + total;
	}

	/// <summary>One line per monster kind: its name, the killed and the total count.</summary>
	protected string monsterText(List<ProtoMonster> list)
	{
		string text = "";
		for (int i = 0; i < list.Count; i++)
		{
			ProtoMonster monster = list[i];
			string name = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), monster.sort + ".name");
			text += string.Format(LanUtil.getValue("102631"), name, monster.total_amount - monster.left_amount, monster.total_amount) + "\n";
		}
		return text;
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
