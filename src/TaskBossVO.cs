/*
 * Carries one boss row for the boss panel's list: name, born time, pixel position, scene and
 * level, copied from a ProtoBossVO.
 */
using UnityEngine;

public class TaskBossVO
{
	public string boss_name;

	public int boss_time;

	public Vector2 boss_pos;

	public int scene_id;

	public int boss_level;

	public TaskBossVO(string _boss_name, int _boss_time, Vector2 _boss_pos, int _scene_id, int _lvl)
	{
		this.boss_name = _boss_name;
		this.boss_time = _boss_time;
		this.boss_pos = _boss_pos;
		this.scene_id = _scene_id;
		this.boss_level = _lvl;
	}
}
