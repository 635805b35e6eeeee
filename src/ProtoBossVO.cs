using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Boss record from the server; BossName, BossLevel, color and State are filled locally from the
/// boss config.
/// </summary>
public class ProtoBossVO
{
	public int BossSort;

	public ProtoRoleInfo aim_role;

	public string BossName;

	public int State;

	public long BossId;

	public string Location;

	public int BossLevel;

	public string BossTime;

	public string BossNeed;

	public string last_role_name;

	public long last_role_id;

	public List<object> PresentList;

	public int lefttime;

	public int packenough;

	public int color;

	/// <summary>
	/// Index into the InfoVO per-floor arrays.
	/// </summary>
	public int floor;

	public bool is_deleter;

	public long now_id;

	public int born_time;

	public int scene_id;

	public ProtoCoord vec2pos;

	public ProtoBossVO()
	{
	}
}
