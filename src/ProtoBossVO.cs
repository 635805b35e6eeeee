/*
 * Describes one boss as sent through protobuf-net. Fields with a ProtoMember number travel on the
 * wire under that number; the rest, such as BossName, BossLevel, State and color, are filled
 * locally by InfoVO from config.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using ProtoBuf;

[ProtoContract]
public class ProtoBossVO
{
	[ProtoMember(2)]
	public int BossSort;

	[ProtoMember(3)]
	public ProtoRoleInfo aim_role;

	public string BossName;

	public int State;

	[ProtoMember(1)]
	public long BossId;

	public string Location;

	public int BossLevel;

	public string BossTime;

	public string BossNeed;

	[ProtoMember(8)]
	public string last_role_name;

	[ProtoMember(7)]
	public long last_role_id;

	public List<object> PresentList;

	[ProtoMember(9)]
	public int lefttime;

	[ProtoMember(10)]
	public int packenough;

	public int color;

	[ProtoMember(5)]
	public int floor;

	[ProtoMember(6)]
	public bool is_deleter;

	public long now_id;

	[ProtoMember(4)]
	public int born_time;

	[ProtoMember(11)]
	public int scene_id;

	[ProtoMember(12)]
	public ProtoCoord vec2pos;

	public ProtoBossVO()
	{
	}
}
