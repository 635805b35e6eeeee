using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One boss of the boss floor's list (TaskBossVO): name, level and the seconds until it is born
/// (counted down by its panel); a click walks the player to it.
/// </summary>
public class TaskItem : DragListCell
{
	/// <summary>Seconds until the boss is born; 0 or less: it is there.</summary>
	public int time = 0;

	private TaskBossVO vo;
	private UILabel nameLabel;
	private UILabel timeLabel;

	protected override void createChildren ()
	{
		base.createChildren ();
		nameLabel = UICreate.createLabel (gameObject, "", 0, 0, 160, 30, 18);
		nameLabel.name = "name";
		timeLabel = UICreate.createLabel (gameObject, "", 170, 0, 100, 30, 18);
		timeLabel.name = "time";
		UIEventListener.Get (gameObject).onClick += onItemClick;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		vo = obj as TaskBossVO;
		if (vo == null)
			return;
		nameLabel.text = vo.boss_name + " Lv." + vo.boss_level;
		SetTimeLabel (InfoVO.Instance.time_tick + vo.boss_time - GlobalVar.cur_tick);
	}

	public void SetTimeLabel (int seconds)
	{
		time = seconds;
		if (timeLabel != null)
			timeLabel.text = seconds > 0 ? TimeTransform.getInstance ().transSeconds5 (seconds) : "";
	}

	private void onItemClick (GameObject go)
	{
		if (vo == null)
			return;
		HookControl.Instance.Stop ();
		WorldMapUtil.endPoint = new AutoRouteVO () {
			absolute = vo.boss_pos,
			sceneId = vo.scene_id
		};
		WorldMapUtil.moveTo (WorldMapUtil.endPoint);
	}
}
