// The start's own protocol messages, named by no other code: the role's login (10100001), the heartbeat (10100002), the random role name (10100003) and their replies; the role's moves and acts that PlayerConnect sends (104001xx, 104002xx, 104014xx).
// Fields are numbered 1..n in ordinal order of their names, as in the other Proto files.
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// login of the account's role on the server chosen from the server list; the role's data
	// follows the reply in the push 80400101
	[ProtoContract]
	public class Proto10100001
	{
		[ProtoMember(1)] public string flag;
		[ProtoMember(2)] public int market;
		[ProtoMember(3)] public int server_id;
		[ProtoMember(4)] public string sign;
		[ProtoMember(5)] public string time;
		[ProtoMember(6)] public string token;
		[ProtoMember(7)] public string user_id;
	}

	[ProtoContract]
	public class Proto50100001
	{
		[ProtoMember(1)] public long role_id;
	}

	// heartbeat reply: the server's time in seconds
	[ProtoContract]
	public class Proto50100002
	{
		[ProtoMember(1)] public long server_tick;
	}

	// reply to the request of a random role name
	[ProtoContract]
	public class Proto50100003
	{
		[ProtoMember(1)] public string name;
	}

	// the role's walk: the cells' pixel points of the path and the facing
	[ProtoContract]
	public class Proto10400101
	{
		[ProtoMember(1)] public List<ProtoCoord> step_list = new List<ProtoCoord> ();
		[ProtoMember(2)] public int toward;
	}

	// picking up a dropped item
	[ProtoContract]
	public class Proto10400102
	{
		[ProtoMember(1)] public int item_id;
	}

	// an attack with a skill on targets, or on a point
	[ProtoContract]
	public class Proto10400201
	{
		[ProtoMember(1)] public int attack_step;
		[ProtoMember(2)] public int pixel_x;
		[ProtoMember(3)] public int pixel_y;
		[ProtoMember(4)] public int skill_id;
		[ProtoMember(5)] public List<long> target_list = new List<long> ();
	}

	// revival: the way (reliveType) and the item it uses (itemId, 0 for none)
	[ProtoContract]
	public class Proto10400202
	{
		[ProtoMember(1)] public int item_id;
		[ProtoMember(2)] public int relive_type;
	}

	// use of the medicine in a pack cell
	[ProtoContract]
	public class Proto10400203
	{
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int type;
	}

	// asks whether the thing can be gathered; answered by 50401403 (state, ai_id)
	[ProtoContract]
	public class Proto10401403
	{
		[ProtoMember(1)] public long ai_id;
	}

	// gathering of a thing that is itself the attack's target
	[ProtoContract]
	public class Proto10401406
	{
		[ProtoMember(1)] public long ai_id;
	}
}
