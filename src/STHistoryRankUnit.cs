using ProtoBuf;

/// <summary>
/// One row of the hunter ranking as the server sends it (rank_info of the ranking reply).
/// </summary>
[ProtoContract]
public class STHistoryRankUnit
{
	[ProtoMember(1)]
	public int rank;
	[ProtoMember(2)]
	public string name;
	[ProtoMember(3)]
	public int level;
	[ProtoMember(4)]
	public int fight;
	[ProtoMember(5)]
	public int val;
}
