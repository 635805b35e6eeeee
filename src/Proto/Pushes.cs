// Protocol messages the server pushes unasked (type ids 8xxxxxxx), as protobuf-net contracts.
// Fields are numbered 1..n in ordinal order of their names; a number is never reused.
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	/// <summary>
	/// Holds one repeated field. The list is created with the object, so a push carrying no entries
	/// decodes to an empty act_list rather than null. protobuf-net adds each decoded ProtoPairObj
	/// to that same list, so readers can iterate it without a null check.
	/// </summary>
	[ProtoContract]
	public class Proto80100001
	{
		[ProtoMember(1)] public List<ProtoPairObj> act_list = new List<ProtoPairObj> ();
	}

	/// <summary>
	/// Declares no members, so its body encodes to zero bytes and getting the message is all it
	/// tells. When protobuf-net decodes, any field numbers it does not know are skipped, so extra
	/// bytes from the sender do not break reading.
	/// </summary>
	[ProtoContract]
	public class Proto80100002
	{
	}

	[ProtoContract]
	public class Proto80100091
	{
		/// <summary>
		/// An int left off the wire reads as 0. A sent 0 and a missing status therefore look the
		/// same to the reader.
		/// </summary>
		[ProtoMember(1)] public int status;
	}

	[ProtoContract]
	public class Proto80100101
	{
		/// <summary>
		/// A string the sender leaves out stays null, not empty, so code that formats or compares
		/// name has to allow for null.
		/// </summary>
		[ProtoMember(1)] public string name;
	}

	/// <summary>
	/// Four plain ints, each written as a varint under a one-byte key, because every field number
	/// here is below 16.
	/// </summary>
	[ProtoContract]
	public class Proto80100103
	{
		[ProtoMember(1)] public int beast_id;
		[ProtoMember(2)] public int master_id;
		[ProtoMember(3)] public int new_beast_id;
		[ProtoMember(4)] public int update_type;
	}

	[ProtoContract]
	public class Proto80100104
	{
		[ProtoMember(1)] public int brother_id;
	}

	[ProtoContract]
	public class Proto80100105
	{
		[ProtoMember(1)] public string role_name;
	}

	/// <summary>
	/// No fields; as with the other empty contracts, the arrival of this type is the whole signal.
	/// </summary>
	[ProtoContract]
	public class Proto80100107
	{
	}

	[ProtoContract]
	public class Proto80100108
	{
		/// <summary>
		/// Like every string member in these contracts, leaver_name is null when absent.
		/// </summary>
		[ProtoMember(1)] public string leaver_name;
	}

	/// <summary>
	/// protobuf-net writes members in ascending field number, so the record elements come out
	/// between lvl and total_count. A reader accepts the fields in any order, so nothing depends on
	/// that layout.
	/// </summary>
	[ProtoContract]
	public class Proto80100120
	{
		[ProtoMember(1)] public int fresh_count;
		[ProtoMember(2)] public int lvl;
		[ProtoMember(3)] public List<ProtoDivineRecord> record = new List<ProtoDivineRecord> ();
		[ProtoMember(4)] public int total_count;
	}

	[ProtoContract]
	public class Proto80100122
	{
		/// <summary>
		/// Uses the same element type as record in Proto80100120, so one ProtoDivineRecord handler
		/// can read both lists.
		/// </summary>
		[ProtoMember(1)] public List<ProtoDivineRecord> name_list = new List<ProtoDivineRecord> ();
	}

	[ProtoContract]
	public class Proto80100123
	{
		[ProtoMember(1)] public int status;
	}

	[ProtoContract]
	public class Proto80100124
	{
		[ProtoMember(1)] public int free_times;
	}

	[ProtoContract]
	public class Proto80100401
	{
		/// <summary>
		/// A nested message that is not sent leaves invitor null, unlike the list members, which
		/// start out empty. Check it before reading its fields.
		/// </summary>
		[ProtoMember(1)] public ProtoRoleInfo invitor;
	}

	[ProtoContract]
	public class Proto80100403
	{
		[ProtoMember(1)] public int fb_id;
	}

	[ProtoContract]
	public class Proto80100404
	{
		/// <summary>
		/// Starts empty, and each ProtoFBReadyInfo on the wire is added as one element in the order
		/// received.
		/// </summary>
		[ProtoMember(1)] public List<ProtoFBReadyInfo> ready_info = new List<ProtoFBReadyInfo> ();
	}

	[ProtoContract]
	public class Proto80100406
	{
		/// <summary>
		/// Same shape as the other single-list pushes: one repeated nested message under field 1,
		/// and empty when none are sent.
		/// </summary>
		[ProtoMember(1)] public List<ProtoFBUseTimes> use_times_set = new List<ProtoFBUseTimes> ();
	}

	[ProtoContract]
	public class Proto80100505
	{
		/// <summary>
		/// oper_type and score both default to 0 when left out.
		/// </summary>
		[ProtoMember(1)] public int oper_type;
		[ProtoMember(2)] public int score;
	}

	/// <summary>
	/// Empty message body; only its type id carries meaning.
	/// </summary>
	[ProtoContract]
	public class Proto80101102
	{
	}

	/// <summary>
	/// Another member-less contract, encoded as zero bytes.
	/// </summary>
	[ProtoContract]
	public class Proto80101401
	{
	}

	[ProtoContract]
	public class Proto80101501
	{
		[ProtoMember(1)] public string leader_name;
		/// <summary>
		/// team_id is a long, while leader_name and team_name on either side of it are strings that
		/// may arrive null.
		/// </summary>
		[ProtoMember(2)] public long team_id;
		[ProtoMember(3)] public string team_name;
	}

	[ProtoContract]
	public class Proto80101502
	{
		/// <summary>
		/// Five members, and two of them are the lists left_teamers (3) and right_teamers (5).
		/// left_tick sits between them at 4, so the two lists are not adjacent on the wire.
		/// </summary>
		[ProtoMember(1)] public int fight_state;
		/// <summary>
		/// left_team_id is declared int here, while team_id in Proto80101501 is long. Both use
		/// varint encoding, so an int reader takes the value intact only while it is within int
		/// range.
		/// </summary>
		[ProtoMember(2)] public int left_team_id;
		[ProtoMember(3)] public List<ProtoTravelTeamer> left_teamers = new List<ProtoTravelTeamer> ();
		[ProtoMember(4)] public int left_tick;
		[ProtoMember(5)] public List<ProtoTravelTeamer> right_teamers = new List<ProtoTravelTeamer> ();
	}

	[ProtoContract]
	public class Proto80101503
	{
		/// <summary>
		/// is_winner is an int, not a bool, and reads 0 when absent.
		/// </summary>
		[ProtoMember(1)] public int is_winner;
		[ProtoMember(2)] public int loss_alive_teamer;
		[ProtoMember(3)] public int loss_left_blood;
		[ProtoMember(4)] public int loss_team_force;
		[ProtoMember(5)] public string loss_team_name;
		/// <summary>
		/// All eleven members have numbers from 1 to 11. Each key fits in one byte, because a
		/// varint key is (number &lt;&lt; 3) | wireType and stays below 128 up to field 15.
		/// </summary>
		[ProtoMember(6)] public int win_alive_teamer;
		[ProtoMember(7)] public int win_left_blood;
		[ProtoMember(8)] public int win_team_force;
		[ProtoMember(9)] public int win_team_icon;
		[ProtoMember(10)] public int win_team_id;
		[ProtoMember(11)] public string win_team_name;
	}

	[ProtoContract]
	public class Proto80101506
	{
		/// <summary>
		/// Four ints; any that the sender omits decode as 0.
		/// </summary>
		[ProtoMember(1)] public int knock_loss_times;
		[ProtoMember(2)] public int knock_max_loss;
		[ProtoMember(3)] public int left_knock_team;
		[ProtoMember(4)] public int left_tick;
	}

	[ProtoContract]
	public class Proto80101507
	{
		/// <summary>
		/// is_start is int-typed like the other flags in these pushes; absent means 0.
		/// </summary>
		[ProtoMember(1)] public int is_start;
		[ProtoMember(2)] public int left_tick;
		[ProtoMember(3)] public int promot_turns;
		[ProtoMember(4)] public int stop_turns;
	}

	[ProtoContract]
	public class Proto80101508
	{
		/// <summary>
		/// attack_team and self_team are nested ProtoTravelTeam messages that stay null if not
		/// sent. Their teamer lists start empty.
		/// </summary>
		[ProtoMember(1)] public ProtoTravelTeam attack_team;
		[ProtoMember(2)] public List<ProtoTeamer> attack_teamer_list = new List<ProtoTeamer> ();
		[ProtoMember(3)] public int left_tick;
		[ProtoMember(4)] public ProtoTravelTeam self_team;
		[ProtoMember(5)] public List<ProtoTeamer> self_teamer_list = new List<ProtoTeamer> ();
	}

	[ProtoContract]
	public class Proto80102001
	{
		/// <summary>
		/// lose and win are nested results that may be null. rise_lvl, at field 2, sits between
		/// them.
		/// </summary>
		[ProtoMember(1)] public ProtoLadderFightResult lose;
		[ProtoMember(2)] public int rise_lvl;
		[ProtoMember(3)] public ProtoLadderFightResult win;
	}

	[ProtoContract]
	public class Proto80102002
	{
		/// <summary>
		/// role_info starts empty, and total_tick is a plain int beside it.
		/// </summary>
		[ProtoMember(1)] public List<ProtoladderRole> role_info = new List<ProtoladderRole> ();
		[ProtoMember(2)] public int total_tick;
	}

	[ProtoContract]
	public class Proto80102003
	{
		/// <summary>
		/// Eight ints in two mirrored groups, first_* as 1 to 4 and second_* as 5 to 8. The group
		/// prefixes keep each side's fields together in the numbering.
		/// </summary>
		[ProtoMember(1)] public int first_blood;
		[ProtoMember(2)] public int first_magic;
		[ProtoMember(3)] public int first_total_blood;
		[ProtoMember(4)] public int first_total_magic;
		[ProtoMember(5)] public int second_blood;
		[ProtoMember(6)] public int second_magic;
		[ProtoMember(7)] public int second_total_blood;
		[ProtoMember(8)] public int second_total_magic;
	}

	[ProtoContract]
	public class Proto80103201
	{
		/// <summary>
		/// One int; 0 when absent.
		/// </summary>
		[ProtoMember(1)] public int illusion_id;
	}

	[ProtoContract]
	public class Proto80103701
	{
		/// <summary>
		/// status reads 0 if the sender leaves it out.
		/// </summary>
		[ProtoMember(1)] public int status;
	}

	[ProtoContract]
	public class Proto80400100
	{
		/// <summary>
		/// icon_type is a list of ProtoPairObj despite its singular name, and starts empty.
		/// </summary>
		[ProtoMember(1)] public List<ProtoPairObj> icon_type = new List<ProtoPairObj> ();
	}

	[ProtoContract]
	public class Proto80400101
	{
		/// <summary>
		/// Forty-three members. Numbers 16 to 43 need two-byte keys, because the key for field 16
		/// with varint type is (16 &lt;&lt; 3) | 0 = 128, one past the single-byte limit, while
		/// field 15 gives 120.
		/// </summary>
		[ProtoMember(1)] public int blood;
		[ProtoMember(2)] public int brother_id;
		[ProtoMember(3)] public long camp_id;
		/// <summary>
		/// camp_id, career, level, sex and several others are long here but int in Proto80400102.
		/// Non-negative varints decode the same into either width.
		/// </summary>
		[ProtoMember(4)] public long career;
		[ProtoMember(5)] public int chat_scene;
		[ProtoMember(6)] public int cloth_shape;
		[ProtoMember(7)] public int clothes_id;
		[ProtoMember(8)] public long cur_label;
		[ProtoMember(9)] public int equip_refine_view_index;
		[ProtoMember(10)] public int experience;
		[ProtoMember(11)] public int fashion_clothes;
		[ProtoMember(12)] public int fashion_weapon;
		[ProtoMember(13)] public int force;
		[ProtoMember(14)] public int league_id;
		[ProtoMember(15)] public string league_name;
		[ProtoMember(16)] public long level;
		[ProtoMember(17)] public int magic;
		/// <summary>
		/// magic_appliances starts as an empty list and is filled with ProtoMagicAppliancesInfo
		/// entries as they are decoded.
		/// </summary>
		[ProtoMember(18)] public List<ProtoMagicAppliancesInfo> magic_appliances = new List<ProtoMagicAppliancesInfo> ();
		[ProtoMember(19)] public int max_blood;
		[ProtoMember(20)] public int max_magic;
		[ProtoMember(21)] public long mount_lvl;
		[ProtoMember(22)] public int mount_sort;
		[ProtoMember(23)] public int mw_id;
		[ProtoMember(24)] public int mw_rank_level;
		[ProtoMember(25)] public string name;
		[ProtoMember(26)] public int name_color;
		/// <summary>
		/// pixel_x and pixel_y are long in this message, so coordinates beyond int range survive
		/// decoding here.
		/// </summary>
		[ProtoMember(27)] public long pixel_x;
		[ProtoMember(28)] public long pixel_y;
		[ProtoMember(29)] public long pk_state;
		[ProtoMember(30)] public int role_id;
		[ProtoMember(31)] public long scene_id;
		[ProtoMember(32)] public long server_id;
		[ProtoMember(33)] public string server_prev;
		[ProtoMember(34)] public long sex;
		[ProtoMember(35)] public int soul_weapon;
		[ProtoMember(36)] public int space_id;
		[ProtoMember(37)] public int speed;
		[ProtoMember(38)] public long team_id;
		[ProtoMember(39)] public long toward;
		[ProtoMember(40)] public long vip_type;
		[ProtoMember(41)] public int weapon_id;
		[ProtoMember(42)] public int wing_id;
		[ProtoMember(43)] public int wing_level;
	}

	[ProtoContract]
	public class Proto80400102
	{
		/// <summary>
		/// Forty-five members, with the same two-byte key cost from field 16 upward as in
		/// Proto80400101.
		/// </summary>
		[ProtoMember(1)] public int beast_id;
		[ProtoMember(2)] public int blood;
		[ProtoMember(3)] public int camp_id;
		[ProtoMember(4)] public int career;
		[ProtoMember(5)] public int cloth_shape;
		[ProtoMember(6)] public int clothes_id;
		[ProtoMember(7)] public int cur_label;
		[ProtoMember(8)] public int equip_refine_view_index;
		/// <summary>
		/// fairy_act is a single nested ProtoPairObj, left null when not sent.
		/// </summary>
		[ProtoMember(9)] public ProtoPairObj fairy_act;
		[ProtoMember(10)] public int fashion_clothes;
		[ProtoMember(11)] public int fashion_weapon;
		[ProtoMember(12)] public int fight_state;
		[ProtoMember(13)] public int gather_state;
		[ProtoMember(14)] public int is_copy;
		[ProtoMember(15)] public int league_id;
		[ProtoMember(16)] public string league_name;
		[ProtoMember(17)] public int level;
		[ProtoMember(18)] public int magic;
		[ProtoMember(19)] public int max_blood;
		[ProtoMember(20)] public int max_magic;
		[ProtoMember(21)] public int mount_lvl;
		[ProtoMember(22)] public int mount_sort;
		[ProtoMember(23)] public int mw_id;
		[ProtoMember(24)] public int mw_rank_level;
		[ProtoMember(25)] public string name;
		[ProtoMember(26)] public int name_color;
		/// <summary>
		/// pixel_x and pixel_y are int here. A negative int is written as a sign-extended varint,
		/// so -1 takes ten bytes on the wire, not one.
		/// </summary>
		[ProtoMember(27)] public int pixel_x;
		[ProtoMember(28)] public int pixel_y;
		[ProtoMember(29)] public int pk_state;
		[ProtoMember(30)] public int role_id;
		[ProtoMember(31)] public int scene_id;
		[ProtoMember(32)] public int server_id;
		[ProtoMember(33)] public string server_prev;
		[ProtoMember(34)] public int sex;
		[ProtoMember(35)] public int skill_buff_id;
		/// <summary>
		/// sou_weapon sits at 36, in the ordinal slot its name gives it.
		/// </summary>
		[ProtoMember(36)] public int sou_weapon;
		[ProtoMember(37)] public int space_id;
		[ProtoMember(38)] public int speed;
		[ProtoMember(39)] public int spoor_id;
		[ProtoMember(40)] public int toward;
		[ProtoMember(41)] public int vip_type;
		[ProtoMember(42)] public int weapon_id;
		[ProtoMember(43)] public int weapon_lvl;
		[ProtoMember(44)] public int wing_id;
		[ProtoMember(45)] public int wing_level;
	}

	[ProtoContract]
	public class Proto80400103
	{
		/// <summary>
		/// Eleven members under 16, so every key is one byte. beast_name is the only string and may
		/// be null.
		/// </summary>
		[ProtoMember(1)] public int ability;
		[ProtoMember(2)] public int beast_id;
		[ProtoMember(3)] public string beast_name;
		[ProtoMember(4)] public int beast_sort;
		[ProtoMember(5)] public int beast_speed;
		[ProtoMember(6)] public int evolve_lvl;
		[ProtoMember(7)] public int growth_lvl;
		[ProtoMember(8)] public int master_id;
		[ProtoMember(9)] public int pixel_x;
		[ProtoMember(10)] public int pixel_y;
		[ProtoMember(11)] public int space_id;
	}

	[ProtoContract]
	public class Proto80400104
	{
		/// <summary>
		/// mover_id is int here but long in Proto80400105, Proto80400231 and Proto80400376.
		/// </summary>
		[ProtoMember(1)] public int mover_id;
	}

	[ProtoContract]
	public class Proto80400105
	{
		/// <summary>
		/// step_list keeps ProtoCoord entries in the order they arrive on the wire, and starts
		/// empty when no steps are sent.
		/// </summary>
		[ProtoMember(1)] public int arrive_tick;
		[ProtoMember(2)] public long mover_id;
		[ProtoMember(3)] public List<ProtoCoord> step_list = new List<ProtoCoord> ();
		[ProtoMember(4)] public int toward;
	}

	[ProtoContract]
	public class Proto80400106
	{
		/// <summary>
		/// Same four members and numbers as Proto80400114, so bytes written for one decode field by
		/// field into the other.
		/// </summary>
		[ProtoMember(1)] public int effect_id;
		[ProtoMember(2)] public int effect_sort;
		[ProtoMember(3)] public int pixel_x;
		[ProtoMember(4)] public int pixel_y;
	}

	[ProtoContract]
	public class Proto80400107
	{
		/// <summary>
		/// The first two fields of Proto80400106 without the pixel pair.
		/// </summary>
		[ProtoMember(1)] public int effect_id;
		[ProtoMember(2)] public int effect_sort;
	}

	[ProtoContract]
	public class Proto80400108
	{
		/// <summary>
		/// notify_list starts empty, and each ProtoActNotify is appended as it is decoded.
		/// </summary>
		[ProtoMember(1)] public List<ProtoActNotify> notify_list = new List<ProtoActNotify> ();
	}

	[ProtoContract]
	public class Proto80400111
	{
		/// <summary>
		/// Seventeen members. caller_name and league_name are the strings and may be null; fields
		/// 16 and 17 take two-byte keys.
		/// </summary>
		[ProtoMember(1)] public int ai_blood;
		[ProtoMember(2)] public int ai_id;
		[ProtoMember(3)] public int ai_sort;
		[ProtoMember(4)] public int born_tick;
		[ProtoMember(5)] public int caller;
		[ProtoMember(6)] public string caller_name;
		[ProtoMember(7)] public int fight_state;
		[ProtoMember(8)] public int league_index;
		[ProtoMember(9)] public string league_name;
		[ProtoMember(10)] public int max_blood;
		[ProtoMember(11)] public int miss_tick;
		[ProtoMember(12)] public int pixel_x;
		[ProtoMember(13)] public int pixel_y;
		[ProtoMember(14)] public int scene_id;
		[ProtoMember(15)] public int space_id;
		[ProtoMember(16)] public int speed;
		[ProtoMember(17)] public int toward;
	}

	[ProtoContract]
	public class Proto80400112
	{
		/// <summary>
		/// Two long sets, no_viewer_set (9) and viewer_set (12). Each starts empty and holds one
		/// long per decoded element.
		/// </summary>
		[ProtoMember(1)] public int amount;
		[ProtoMember(2)] public long drop_id;
		[ProtoMember(3)] public int drop_type;
		[ProtoMember(4)] public int goods_type;
		[ProtoMember(5)] public int item_id;
		[ProtoMember(6)] public int left_protect_sec;
		[ProtoMember(7)] public int money_type;
		[ProtoMember(8)] public int no_auto_pickup;
		[ProtoMember(9)] public List<long> no_viewer_set = new List<long> ();
		[ProtoMember(10)] public int pixel_x;
		[ProtoMember(11)] public int pixel_y;
		[ProtoMember(12)] public List<long> viewer_set = new List<long> ();
	}

	[ProtoContract]
	public class Proto80400113
	{
		/// <summary>
		/// stop_by_buff is an int, 0 when absent.
		/// </summary>
		[ProtoMember(1)] public int mover_id;
		[ProtoMember(2)] public int skill_id;
		[ProtoMember(3)] public int stop_by_buff;
	}

	[ProtoContract]
	public class Proto80400114
	{
		[ProtoMember(1)] public int effect_id;
		[ProtoMember(2)] public int effect_sort;
		[ProtoMember(3)] public int pixel_x;
		[ProtoMember(4)] public int pixel_y;
	}

	[ProtoContract]
	public class Proto80400117
	{
		/// <summary>
		/// open is an int, so 0 and missing read the same.
		/// </summary>
		[ProtoMember(1)] public int open;
	}

	[ProtoContract]
	public class Proto80400118
	{
		[ProtoMember(1)] public int has_award;
	}

	[ProtoContract]
	public class Proto80400119
	{
		[ProtoMember(1)] public int act_index;
	}

	[ProtoContract]
	public class Proto80400120
	{
		/// <summary>
		/// index and open, both defaulting to 0.
		/// </summary>
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int open;
	}

	[ProtoContract]
	public class Proto80400121
	{
		/// <summary>
		/// One int field under number 1.
		/// </summary>
		[ProtoMember(1)] public int type;
	}

	[ProtoContract]
	public class Proto80400122
	{
		/// <summary>
		/// record starts empty and fills with ProtoMoneyLuckRecord entries in wire order.
		/// </summary>
		[ProtoMember(1)] public List<ProtoMoneyLuckRecord> record = new List<ProtoMoneyLuckRecord> ();
	}

	[ProtoContract]
	public class Proto80400201
	{
		/// <summary>
		/// Nine members, with target_list at 9 holding the ProtoTarget entries. The other eight are
		/// plain ints.
		/// </summary>
		[ProtoMember(1)] public int add_tick;
		[ProtoMember(2)] public int fighter_id;
		[ProtoMember(3)] public int skill_id;
		[ProtoMember(4)] public int skill_level;
		[ProtoMember(5)] public int skill_pixel_x;
		[ProtoMember(6)] public int skill_pixel_y;
		[ProtoMember(7)] public int skill_step;
		[ProtoMember(8)] public int target_id;
		[ProtoMember(9)] public List<ProtoTarget> target_list = new List<ProtoTarget> ();
	}

	[ProtoContract]
	public class Proto80400202
	{
		/// <summary>
		/// fight_info is a nested message and stays null if not sent.
		/// </summary>
		[ProtoMember(1)] public ProtoFightInfo fight_info;
		[ProtoMember(2)] public int fighter_id;
	}

	[ProtoContract]
	public class Proto80400203
	{
		/// <summary>
		/// status_id_list holds plain ints and status_list holds nested details. Both start empty
		/// and fill on their own.
		/// </summary>
		[ProtoMember(1)] public int fighter_id;
		[ProtoMember(2)] public List<int> status_id_list = new List<int> ();
		[ProtoMember(3)] public List<ProtoStatusDetail> status_list = new List<ProtoStatusDetail> ();
	}

	[ProtoContract]
	public class Proto80400205
	{
		/// <summary>
		/// fighter_id is long here, while Proto80400201 and Proto80400202 declare it int.
		/// </summary>
		[ProtoMember(1)] public long fighter_id;
		[ProtoMember(2)] public int status;
	}

	[ProtoContract]
	public class Proto80400206
	{
		/// <summary>
		/// Forty ints plus fighter_id as a long at 11. Each *_lower and *_upper pair gets adjacent
		/// numbers, for example attack_lower 2 and attack_upper 3.
		/// </summary>
		[ProtoMember(1)] public int attack;
		[ProtoMember(2)] public int attack_lower;
		[ProtoMember(3)] public int attack_upper;
		[ProtoMember(4)] public int avoid;
		[ProtoMember(5)] public int crit;
		[ProtoMember(6)] public int damage;
		[ProtoMember(7)] public int defence;
		[ProtoMember(8)] public int defence_lower;
		[ProtoMember(9)] public int defence_upper;
		[ProtoMember(10)] public int experience;
		[ProtoMember(11)] public long fighter_id;
		[ProtoMember(12)] public int fire_attack_lower;
		[ProtoMember(13)] public int fire_attack_upper;
		[ProtoMember(14)] public int fire_defence_lower;
		[ProtoMember(15)] public int fire_defence_upper;
		[ProtoMember(16)] public int force;
		[ProtoMember(17)] public int hit;
		[ProtoMember(18)] public int ice_attack_lower;
		[ProtoMember(19)] public int ice_attack_upper;
		[ProtoMember(20)] public int ice_defence_lower;
		[ProtoMember(21)] public int ice_defence_upper;
		[ProtoMember(22)] public int killing_value;
		[ProtoMember(23)] public int level;
		[ProtoMember(24)] public int lucky;
		[ProtoMember(25)] public int max_blood;
		[ProtoMember(26)] public int max_magic;
		[ProtoMember(27)] public int ray_attack_lower;
		[ProtoMember(28)] public int ray_attack_upper;
		[ProtoMember(29)] public int ray_defence_lower;
		[ProtoMember(30)] public int ray_defence_upper;
		[ProtoMember(31)] public int reduction;
		[ProtoMember(32)] public int toughness;
		[ProtoMember(33)] public int water_attack_lower;
		[ProtoMember(34)] public int water_attack_upper;
		[ProtoMember(35)] public int water_defence_lower;
		[ProtoMember(36)] public int water_defence_upper;
		[ProtoMember(37)] public int wind_attack_lower;
		[ProtoMember(38)] public int wind_attack_upper;
		[ProtoMember(39)] public int wind_defence_lower;
		[ProtoMember(40)] public int wind_defence_upper;
	}

	[ProtoContract]
	public class Proto80400207
	{
		[ProtoMember(1)] public long fighter_id;
		[ProtoMember(2)] public int status;
		/// <summary>
		/// status_detial is a nested ProtoStatusDetail that stays null when absent, so read status
		/// alone if it may be missing.
		/// </summary>
		[ProtoMember(3)] public ProtoStatusDetail status_detial;
	}

	[ProtoContract]
	public class Proto80400208
	{
		/// <summary>
		/// Twenty-seven members. fairy_act (5) is a nested message and may be null,
		/// magic_appliances (11) starts empty, and fields 16 to 27 use two-byte keys.
		/// </summary>
		[ProtoMember(1)] public int camp_id;
		[ProtoMember(2)] public int cloth_shape;
		[ProtoMember(3)] public int clothes_id;
		[ProtoMember(4)] public int cur_label;
		[ProtoMember(5)] public ProtoPairObj fairy_act;
		[ProtoMember(6)] public int fashion_clothes;
		[ProtoMember(7)] public int fashion_weapon;
		[ProtoMember(8)] public int is_protect;
		/// <summary>
		/// league_id and role_id are long here, while most other ids in this message are int.
		/// </summary>
		[ProtoMember(9)] public long league_id;
		[ProtoMember(10)] public string league_name;
		[ProtoMember(11)] public List<ProtoMagicAppliancesInfo> magic_appliances = new List<ProtoMagicAppliancesInfo> ();
		[ProtoMember(12)] public int mount_id;
		[ProtoMember(13)] public int mount_lvl;
		[ProtoMember(14)] public int mw_id;
		[ProtoMember(15)] public int mw_rank_lvl;
		[ProtoMember(16)] public int refine_lvl;
		[ProtoMember(17)] public long role_id;
		[ProtoMember(18)] public int role_level;
		[ProtoMember(19)] public int skill_buff_id;
		[ProtoMember(20)] public int soul_weapon;
		[ProtoMember(21)] public int spoor_id;
		[ProtoMember(22)] public int src_role_id;
		[ProtoMember(23)] public int update_type;
		[ProtoMember(24)] public int value;
		[ProtoMember(25)] public int vip_type;
		[ProtoMember(26)] public int weapon_id;
		[ProtoMember(27)] public int weapon_lvl;
	}

	[ProtoContract]
	public class Proto80400210
	{
		/// <summary>
		/// location is a nested ProtoCoord, null when the sender omits it.
		/// </summary>
		[ProtoMember(1)] public ProtoCoord location;
		[ProtoMember(2)] public int mover_id;
	}

	[ProtoContract]
	public class Proto80400213
	{
		/// <summary>
		/// One int; 0 when absent.
		/// </summary>
		[ProtoMember(1)] public int guide_tick_sec;
	}

	[ProtoContract]
	public class Proto80400214
	{
		/// <summary>
		/// mover_id and a pixel pair, all int.
		/// </summary>
		[ProtoMember(1)] public int mover_id;
		[ProtoMember(2)] public int pixel_x;
		[ProtoMember(3)] public int pixel_y;
	}

	[ProtoContract]
	public class Proto80400216
	{
		/// <summary>
		/// Two parallel sets, TipsItem entries under 1 and plain strings under 2. Both start empty
		/// and are filled on their own.
		/// </summary>
		[ProtoMember(1)] public List<TipsItem> tips_set = new List<TipsItem> ();
		[ProtoMember(2)] public List<string> tips_str_set = new List<string> ();
	}

	[ProtoContract]
	public class Proto80400217
	{
		/// <summary>
		/// cur_blood and max_blood both read 0 when missing.
		/// </summary>
		[ProtoMember(1)] public int cur_blood;
		[ProtoMember(2)] public int max_blood;
	}

	[ProtoContract]
	public class Proto80400220
	{
		/// <summary>
		/// Same first six fields as Proto80400223. Decoding that message's bytes as this type skips
		/// its field 7.
		/// </summary>
		[ProtoMember(1)] public int fighter_id;
		[ProtoMember(2)] public int skill_id;
		[ProtoMember(3)] public int skill_level;
		[ProtoMember(4)] public int skill_pixel_x;
		[ProtoMember(5)] public int skill_pixel_y;
		[ProtoMember(6)] public List<ProtoTarget> target_list = new List<ProtoTarget> ();
	}

	[ProtoContract]
	public class Proto80400222
	{
		/// <summary>
		/// A lone int state.
		/// </summary>
		[ProtoMember(1)] public int state;
	}

	[ProtoContract]
	public class Proto80400223
	{
		/// <summary>
		/// Adds type at 7 to the six fields shared with Proto80400220.
		/// </summary>
		[ProtoMember(1)] public int fighter_id;
		[ProtoMember(2)] public int skill_id;
		[ProtoMember(3)] public int skill_level;
		[ProtoMember(4)] public int skill_pixel_x;
		[ProtoMember(5)] public int skill_pixel_y;
		[ProtoMember(6)] public List<ProtoTarget> target_list = new List<ProtoTarget> ();
		[ProtoMember(7)] public int type;
	}

	[ProtoContract]
	public class Proto80400225
	{
		/// <summary>
		/// attack_id is long, while mover_id and the pixel pair are int.
		/// </summary>
		[ProtoMember(1)] public long attack_id;
		[ProtoMember(2)] public int dart_type;
		[ProtoMember(3)] public int mover_id;
		[ProtoMember(4)] public int pixel_x;
		[ProtoMember(5)] public int pixel_y;
	}

	[ProtoContract]
	public class Proto80400229
	{
		/// <summary>
		/// role_id is a long here but an int in Proto80400241 and Proto80400242.
		/// </summary>
		[ProtoMember(1)] public long role_id;
		[ProtoMember(2)] public string role_name;
	}

	[ProtoContract]
	public class Proto80400230
	{
		/// <summary>
		/// Single int item_id.
		/// </summary>
		[ProtoMember(1)] public int item_id;
	}

	[ProtoContract]
	public class Proto80400231
	{
		/// <summary>
		/// One long field under number 1.
		/// </summary>
		[ProtoMember(1)] public long mover_id;
	}

	[ProtoContract]
	public class Proto80400232
	{
		/// <summary>
		/// item_list under field 1 has the same layout in Proto80400246 and Proto80400247, so their
		/// bytes are interchangeable.
		/// </summary>
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class Proto80400233
	{
		/// <summary>
		/// role_list starts empty.
		/// </summary>
		[ProtoMember(1)] public List<ProtoSceneRole> role_list = new List<ProtoSceneRole> ();
	}

	[ProtoContract]
	public class Proto80400234
	{
		/// <summary>
		/// note is a string that may be null.
		/// </summary>
		[ProtoMember(1)] public int mover_id;
		[ProtoMember(2)] public string note;
	}

	[ProtoContract]
	public class Proto80400235
	{
		/// <summary>
		/// show_ai_name is the only string, at 4; the three ints read 0 when absent.
		/// </summary>
		[ProtoMember(1)] public int flag;
		[ProtoMember(2)] public int hide_ai_id;
		[ProtoMember(3)] public int show_ai_id;
		[ProtoMember(4)] public string show_ai_name;
	}

	[ProtoContract]
	public class Proto80400236
	{
		/// <summary>
		/// One int.
		/// </summary>
		[ProtoMember(1)] public int gather_skill_id;
	}

	[ProtoContract]
	public class Proto80400237
	{
		/// <summary>
		/// Four ints; any that are omitted read 0.
		/// </summary>
		[ProtoMember(1)] public int buff_id;
		[ProtoMember(2)] public int check_tick;
		[ProtoMember(3)] public int fighter_id;
		[ProtoMember(4)] public int last;
	}

	[ProtoContract]
	public class Proto80400238
	{
		/// <summary>
		/// buff_id and fighter_id only.
		/// </summary>
		[ProtoMember(1)] public int buff_id;
		[ProtoMember(2)] public int fighter_id;
	}

	[ProtoContract]
	public class Proto80400241
	{
		/// <summary>
		/// role_name may arrive null.
		/// </summary>
		[ProtoMember(1)] public int role_id;
		[ProtoMember(2)] public string role_name;
	}

	[ProtoContract]
	public class Proto80400242
	{
		/// <summary>
		/// respone_type sorts before role_id, hence number 1.
		/// </summary>
		[ProtoMember(1)] public int respone_type;
		[ProtoMember(2)] public int role_id;
		[ProtoMember(3)] public string role_name;
	}

	[ProtoContract]
	public class Proto80400246
	{
		/// <summary>
		/// Same item_list layout as Proto80400232.
		/// </summary>
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class Proto80400247
	{
		/// <summary>
		/// Again a lone item_list under field 1.
		/// </summary>
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class Proto80400320
	{
		/// <summary>
		/// role_id is long and state is int.
		/// </summary>
		[ProtoMember(1)] public long role_id;
		[ProtoMember(2)] public int state;
	}

	[ProtoContract]
	public class Proto80400322
	{
		/// <summary>
		/// Three ints: id, role and state.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int role;
		[ProtoMember(3)] public int state;
	}

	[ProtoContract]
	public class Proto80400323
	{
		/// <summary>
		/// id and league are both int.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int league;
	}

	[ProtoContract]
	public class Proto80400324
	{
		/// <summary>
		/// league_list starts empty. self and win are long while turn is int, so their widths
		/// differ despite their neighbouring numbers.
		/// </summary>
		[ProtoMember(1)] public List<PTLeagueItem> league_list = new List<PTLeagueItem> ();
		[ProtoMember(2)] public long self;
		[ProtoMember(3)] public int turn;
		[ProtoMember(4)] public long win;
	}

	[ProtoContract]
	public class Proto80400325
	{
		/// <summary>
		/// league_list under 1 has the same layout as in Proto80400324. left_time follows at 2.
		/// </summary>
		[ProtoMember(1)] public List<PTLeagueItem> league_list = new List<PTLeagueItem> ();
		[ProtoMember(2)] public int left_time;
	}

	[ProtoContract]
	public class Proto80400326
	{
		/// <summary>
		/// five_rank is a list with no fixed length on the wire; the name does not limit how many
		/// elements decode.
		/// </summary>
		[ProtoMember(1)] public List<ProtoLMRole> five_rank = new List<ProtoLMRole> ();
		[ProtoMember(2)] public int left_time;
		[ProtoMember(3)] public int self_id;
		[ProtoMember(4)] public int self_league;
		[ProtoMember(5)] public int self_resource;
		[ProtoMember(6)] public int turn;
	}

	[ProtoContract]
	public class Proto80400336
	{
		/// <summary>
		/// Seven members, with the two strings lose_name (4) and win_name (7) nullable.
		/// </summary>
		[ProtoMember(1)] public int fight_state;
		[ProtoMember(2)] public int lose_id;
		[ProtoMember(3)] public int lose_league;
		[ProtoMember(4)] public string lose_name;
		[ProtoMember(5)] public int win_id;
		[ProtoMember(6)] public int win_league;
		[ProtoMember(7)] public string win_name;
	}

	[ProtoContract]
	public class Proto80400337
	{
		/// <summary>
		/// first_role and second_role are nested ProtoTeamer messages and either may be null.
		/// </summary>
		[ProtoMember(1)] public ProtoTeamer first_role;
		[ProtoMember(2)] public int left_time;
		[ProtoMember(3)] public int martial_state;
		[ProtoMember(4)] public ProtoTeamer second_role;
		[ProtoMember(5)] public int total_time;
	}

	[ProtoContract]
	public class Proto80400338
	{
		/// <summary>
		/// result_state reads 0 when absent.
		/// </summary>
		[ProtoMember(1)] public int result_state;
	}

	[ProtoContract]
	public class Proto80400339
	{
		/// <summary>
		/// One int.
		/// </summary>
		[ProtoMember(1)] public int left_time;
	}

	[ProtoContract]
	public class Proto80400340
	{
		/// <summary>
		/// Eight ints numbered like Proto80102003's, first_* 1 to 4 then second_* 5 to 8, with cur_
		/// names in place of the plain ones.
		/// </summary>
		[ProtoMember(1)] public int first_cur_blood;
		[ProtoMember(2)] public int first_cur_magic;
		[ProtoMember(3)] public int first_total_blood;
		[ProtoMember(4)] public int first_total_magic;
		[ProtoMember(5)] public int second_cur_blood;
		[ProtoMember(6)] public int second_cur_magic;
		[ProtoMember(7)] public int second_total_blood;
		[ProtoMember(8)] public int second_total_magic;
	}

	[ProtoContract]
	public class Proto80400365
	{
		/// <summary>
		/// rank_set starts empty.
		/// </summary>
		[ProtoMember(1)] public List<ProtoFERankItem> rank_set = new List<ProtoFERankItem> ();
	}

	/// <summary>
	/// Empty body; the type id is the message.
	/// </summary>
	[ProtoContract]
	public class Proto80400370
	{
	}

	[ProtoContract]
	public class Proto80400371
	{
		/// <summary>
		/// item_set uses the same ProtoItem element as item_list elsewhere, under field 1.
		/// </summary>
		[ProtoMember(1)] public List<ProtoItem> item_set = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class Proto80400373
	{
		/// <summary>
		/// cur_progress and left_time, both int.
		/// </summary>
		[ProtoMember(1)] public int cur_progress;
		[ProtoMember(2)] public int left_time;
	}

	[ProtoContract]
	public class Proto80400375
	{
		/// <summary>
		/// attackor and attackor_id, both plain ints.
		/// </summary>
		[ProtoMember(1)] public int attackor;
		[ProtoMember(2)] public int attackor_id;
	}

	[ProtoContract]
	public class Proto80400376
	{
		/// <summary>
		/// role_id as long.
		/// </summary>
		[ProtoMember(1)] public long role_id;
	}

	[ProtoContract]
	public class Proto80400378
	{
		/// <summary>
		/// left_times reads 0 when missing.
		/// </summary>
		[ProtoMember(1)] public int left_times;
	}

	[ProtoContract]
	public class Proto80400383
	{
		/// <summary>
		/// attack_name may be null.
		/// </summary>
		[ProtoMember(1)] public int attack_career;
		[ProtoMember(2)] public int attack_id;
		[ProtoMember(3)] public string attack_name;
	}

	[ProtoContract]
	public class Proto80400602
	{
		/// <summary>
		/// beast_id and master_id; no other fields.
		/// </summary>
		[ProtoMember(1)] public int beast_id;
		[ProtoMember(2)] public int master_id;
	}

	[ProtoContract]
	public class Proto80400604
	{
		/// <summary>
		/// Same six members and numbers as Proto80401306, so one layout decodes into either type.
		/// </summary>
		[ProtoMember(1)] public int curr_exp;
		[ProtoMember(2)] public int curr_lvl;
		[ProtoMember(3)] public int id;
		[ProtoMember(4)] public int last_sec;
		[ProtoMember(5)] public int type;
		/// <summary>
		/// A bool goes on the wire as a varint 0 or 1, and reads false when absent.
		/// </summary>
		[ProtoMember(6)] public bool unlock;
	}

	[ProtoContract]
	public class Proto80400801
	{
		/// <summary>
		/// One int field.
		/// </summary>
		[ProtoMember(1)] public int left_time;
	}

	[ProtoContract]
	public class Proto80400802
	{
		/// <summary>
		/// vip_type alone; Proto80400803 has the identical layout.
		/// </summary>
		[ProtoMember(1)] public int vip_type;
	}

	[ProtoContract]
	public class Proto80400803
	{
		/// <summary>
		/// Same single vip_type field as Proto80400802.
		/// </summary>
		[ProtoMember(1)] public int vip_type;
	}

	[ProtoContract]
	public class Proto80400901
	{
		/// <summary>
		/// Three ints.
		/// </summary>
		[ProtoMember(1)] public int even_cut;
		[ProtoMember(2)] public int max_even_cut;
		[ProtoMember(3)] public int prop_rate;
	}

	[ProtoContract]
	public class Proto80400902
	{
		/// <summary>
		/// monster_rec at 5 starts empty, and the five ints around it read 0 when missing.
		/// </summary>
		[ProtoMember(1)] public int hatch_cond;
		[ProtoMember(2)] public int hatch_sort;
		[ProtoMember(3)] public int killed_monster;
		[ProtoMember(4)] public int left_monster;
		[ProtoMember(5)] public List<ProtoMonster> monster_rec = new List<ProtoMonster> ();
		[ProtoMember(6)] public int total_monster;
	}

	[ProtoContract]
	public class Proto80400903
	{
		/// <summary>
		/// left_relive and total_relive.
		/// </summary>
		[ProtoMember(1)] public int left_relive;
		[ProtoMember(2)] public int total_relive;
	}

	[ProtoContract]
	public class Proto80400904
	{
		/// <summary>
		/// current_wave, finish_wave and total_wave, each 0 by default.
		/// </summary>
		[ProtoMember(1)] public int current_wave;
		[ProtoMember(2)] public int finish_wave;
		[ProtoMember(3)] public int total_wave;
	}

	[ProtoContract]
	public class Proto80400906
	{
		/// <summary>
		/// Ten members; item at 6 is the only list, placed by name order between is_first_pass and
		/// no_card.
		/// </summary>
		[ProtoMember(1)] public int ai_score;
		[ProtoMember(2)] public int copper;
		[ProtoMember(3)] public int exp;
		[ProtoMember(4)] public int flag;
		[ProtoMember(5)] public int is_first_pass;
		[ProtoMember(6)] public List<ProtoItem> item = new List<ProtoItem> ();
		[ProtoMember(7)] public int no_card;
		[ProtoMember(8)] public int rescue_amount;
		[ProtoMember(9)] public int star_level;
		[ProtoMember(10)] public int used_tick;
	}

	[ProtoContract]
	public class Proto80400907
	{
		/// <summary>
		/// safe_point is a nested ProtoCoord that may be null.
		/// </summary>
		[ProtoMember(1)] public int effect_id;
		[ProtoMember(2)] public int effect_sort;
		[ProtoMember(3)] public ProtoCoord safe_point;
	}

	/// <summary>
	/// No members.
	/// </summary>
	[ProtoContract]
	public class Proto80400909
	{
	}

	/// <summary>
	/// Zero-length body.
	/// </summary>
	[ProtoContract]
	public class Proto80400910
	{
	}

	[ProtoContract]
	public class Proto80400913
	{
		/// <summary>
		/// floor reads 0 when absent.
		/// </summary>
		[ProtoMember(1)] public int floor;
	}

	[ProtoContract]
	public class Proto80400915
	{
		/// <summary>
		/// attackor_id and defender_id, both int.
		/// </summary>
		[ProtoMember(1)] public int attackor_id;
		[ProtoMember(2)] public int defender_id;
	}

	[ProtoContract]
	public class Proto80400916
	{
		/// <summary>
		/// date_tick is an int.
		/// </summary>
		[ProtoMember(1)] public int date_tick;
	}

	[ProtoContract]
	public class Proto80400917
	{
		/// <summary>
		/// One int tip_id.
		/// </summary>
		[ProtoMember(1)] public int tip_id;
	}

	[ProtoContract]
	public class Proto80400918
	{
		/// <summary>
		/// ai_id and poem_text_index.
		/// </summary>
		[ProtoMember(1)] public int ai_id;
		[ProtoMember(2)] public int poem_text_index;
	}

	[ProtoContract]
	public class Proto80400919
	{
		/// <summary>
		/// wave_id alone.
		/// </summary>
		[ProtoMember(1)] public int wave_id;
	}

	[ProtoContract]
	public class Proto80400920
	{
		/// <summary>
		/// Both names are strings and either may be null.
		/// </summary>
		[ProtoMember(1)] public string bekill_name;
		[ProtoMember(2)] public string killer_name;
	}

	[ProtoContract]
	public class Proto80400922
	{
		/// <summary>
		/// bekill_name and red_name, nullable strings.
		/// </summary>
		[ProtoMember(1)] public string bekill_name;
		[ProtoMember(2)] public string red_name;
	}

	[ProtoContract]
	public class Proto80400923
	{
		/// <summary>
		/// Three ints, all defaulting to 0.
		/// </summary>
		[ProtoMember(1)] public int rescue_id;
		[ProtoMember(2)] public int rescue_left;
		[ProtoMember(3)] public int rescue_sort;
	}

	[ProtoContract]
	public class Proto80400924
	{
		/// <summary>
		/// role_id is long and role_name is nullable.
		/// </summary>
		[ProtoMember(1)] public long role_id;
		[ProtoMember(2)] public string role_name;
		[ProtoMember(3)] public int state;
	}

	[ProtoContract]
	public class Proto80400925
	{
		/// <summary>
		/// last_sec and role_id, both int.
		/// </summary>
		[ProtoMember(1)] public int last_sec;
		[ProtoMember(2)] public int role_id;
	}

	/// <summary>
	/// Empty message.
	/// </summary>
	[ProtoContract]
	public class Proto80400926
	{
	}

	[ProtoContract]
	public class Proto80400927
	{
		/// <summary>
		/// notify_type reads 0 when missing.
		/// </summary>
		[ProtoMember(1)] public int notify_type;
	}

	[ProtoContract]
	public class Proto80400929
	{
		/// <summary>
		/// is_ok is an int, not a bool.
		/// </summary>
		[ProtoMember(1)] public int is_ok;
		[ProtoMember(2)] public int left_time;
	}

	/// <summary>
	/// No members; zero bytes on the wire.
	/// </summary>
	[ProtoContract]
	public class Proto80400930
	{
	}

	[ProtoContract]
	public class Proto80400931
	{
		/// <summary>
		/// help_girl holds plain ints, one per decoded element, and starts empty.
		/// </summary>
		[ProtoMember(1)] public List<int> help_girl = new List<int> ();
		[ProtoMember(2)] public int key_num;
	}

	[ProtoContract]
	public class Proto80400932
	{
		/// <summary>
		/// buffs starts empty.
		/// </summary>
		[ProtoMember(1)] public List<ProtoSceneBuff> buffs = new List<ProtoSceneBuff> ();
	}

	[ProtoContract]
	public class Proto80401101
	{
		/// <summary>
		/// boss_info is a list of ProtoShusanBoss.
		/// </summary>
		[ProtoMember(1)] public List<ProtoShusanBoss> boss_info = new List<ProtoShusanBoss> ();
	}

	[ProtoContract]
	public class Proto80401102
	{
		[ProtoMember(1)] public string killer_name;
	}

	[ProtoContract]
	public class Proto80401103
	{
		[ProtoMember(1)] public int bekilled_id;
		[ProtoMember(2)] public string bekilled_name;
	}

	[ProtoContract]
	public class Proto80401201
	{
		/// <summary>
		/// attackers starts empty, and defencer_num sits beside it at 2.
		/// </summary>
		[ProtoMember(1)] public List<ProtoAttacker> attackers = new List<ProtoAttacker> ();
		[ProtoMember(2)] public int defencer_num;
	}

	[ProtoContract]
	public class Proto80401202
	{
		/// <summary>
		/// state alone.
		/// </summary>
		[ProtoMember(1)] public int state;
	}

	[ProtoContract]
	public class Proto80401203
	{
		/// <summary>
		/// time and type.
		/// </summary>
		[ProtoMember(1)] public int time;
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto80401204
	{
		/// <summary>
		/// attacker_id is long, while type and value are int.
		/// </summary>
		[ProtoMember(1)] public long attacker_id;
		[ProtoMember(2)] public int type;
		[ProtoMember(3)] public int value;
	}

	[ProtoContract]
	public class Proto80401301
	{
		/// <summary>
		/// fighter_id, wing_id and wing_level.
		/// </summary>
		[ProtoMember(1)] public int fighter_id;
		[ProtoMember(2)] public int wing_id;
		[ProtoMember(3)] public int wing_level;
	}

	[ProtoContract]
	public class Proto80401302
	{
		/// <summary>
		/// left_sec only.
		/// </summary>
		[ProtoMember(1)] public int left_sec;
	}

	[ProtoContract]
	public class Proto80401303
	{
		/// <summary>
		/// floor reads 0 by default.
		/// </summary>
		[ProtoMember(1)] public int floor;
	}

	[ProtoContract]
	public class Proto80401304
	{
		/// <summary>
		/// wing_id alone.
		/// </summary>
		[ProtoMember(1)] public int wing_id;
	}

	[ProtoContract]
	public class Proto80401306
	{
		/// <summary>
		/// Same shape as Proto80400604, bool unlock included.
		/// </summary>
		[ProtoMember(1)] public int curr_exp;
		[ProtoMember(2)] public int curr_lvl;
		[ProtoMember(3)] public int id;
		[ProtoMember(4)] public int last_sec;
		[ProtoMember(5)] public int type;
		[ProtoMember(6)] public bool unlock;
	}

	[ProtoContract]
	public class Proto80401401
	{
		/// <summary>
		/// show_transfer is an int.
		/// </summary>
		[ProtoMember(1)] public int show_transfer;
	}

	[ProtoContract]
	public class Proto80401402
	{
		/// <summary>
		/// Seven members, with leader_name the only string.
		/// </summary>
		[ProtoMember(1)] public int admire_sort;
		[ProtoMember(2)] public int clothes_id;
		[ProtoMember(3)] public int fashion_clothes;
		[ProtoMember(4)] public int fashion_weapon;
		[ProtoMember(5)] public int leader_id;
		[ProtoMember(6)] public string leader_name;
		[ProtoMember(7)] public int weapon_id;
	}

	[ProtoContract]
	public class Proto80401411
	{
		/// <summary>
		/// hand starts empty, and left_time follows at 2.
		/// </summary>
		[ProtoMember(1)] public List<ProtoPairObj> hand = new List<ProtoPairObj> ();
		[ProtoMember(2)] public int left_time;
	}

	[ProtoContract]
	public class Proto80401412
	{
		/// <summary>
		/// sort alone.
		/// </summary>
		[ProtoMember(1)] public int sort;
	}

	[ProtoContract]
	public class Proto80401501
	{
		/// <summary>
		/// Six ints ordered by name.
		/// </summary>
		[ProtoMember(1)] public int first_round_person;
		[ProtoMember(2)] public int first_round_rate;
		[ProtoMember(3)] public int inc_chest;
		[ProtoMember(4)] public int inc_exp;
		[ProtoMember(5)] public int left_sec;
		[ProtoMember(6)] public int max_chest;
	}

	[ProtoContract]
	public class Proto80401511
	{
		/// <summary>
		/// Same two members and numbers as Proto80401811.
		/// </summary>
		[ProtoMember(1)] public int left_time;
		[ProtoMember(2)] public List<ProtoPairObj> monster = new List<ProtoPairObj> ();
	}

	[ProtoContract]
	public class Proto80401601
	{
		/// <summary>
		/// Three of the four members are lists (boss_id, gather_info, summon) that start empty.
		/// left_tick sits between them at 3.
		/// </summary>
		[ProtoMember(1)] public List<int> boss_id = new List<int> ();
		/// <summary>
		/// gather_info uses ProtoPairLong, not the ProtoPairObj found elsewhere.
		/// </summary>
		[ProtoMember(2)] public List<ProtoPairLong> gather_info = new List<ProtoPairLong> ();
		[ProtoMember(3)] public int left_tick;
		[ProtoMember(4)] public List<int> summon = new List<int> ();

		// MountainKingInfoPanel drops the message after use; it holds nothing to release.
		public void Dispose ()
		{
		}
	}

	[ProtoContract]
	public class Proto80401602
	{
		/// <summary>
		/// pre_morale is a list of plain ints, and total is a separate int.
		/// </summary>
		[ProtoMember(1)] public List<int> pre_morale = new List<int> ();
		[ProtoMember(2)] public int total;
	}

	[ProtoContract]
	public class Proto80401603
	{
		/// <summary>
		/// ai_id is long and type is int.
		/// </summary>
		[ProtoMember(1)] public long ai_id;
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto80401604
	{
		/// <summary>
		/// win_camp reads 0 when absent.
		/// </summary>
		[ProtoMember(1)] public int win_camp;
	}

	[ProtoContract]
	public class Proto80401811
	{
		/// <summary>
		/// Same layout as Proto80401511.
		/// </summary>
		[ProtoMember(1)] public int left_time;
		[ProtoMember(2)] public List<ProtoPairObj> monster = new List<ProtoPairObj> ();
	}

	[ProtoContract]
	public class Proto80403001
	{
		/// <summary>
		/// item_rank and the score_rank of Proto80403002 share the ProtoHunterRank element type.
		/// </summary>
		[ProtoMember(1)] public List<ProtoHunterRank> item_rank = new List<ProtoHunterRank> ();
	}

	[ProtoContract]
	public class Proto80403002
	{
		/// <summary>
		/// score_rank starts empty.
		/// </summary>
		[ProtoMember(1)] public List<ProtoHunterRank> score_rank = new List<ProtoHunterRank> ();
	}

	[ProtoContract]
	public class Proto81400101
	{
		/// <summary>
		/// pack_item_list starts empty, and pack_type follows at 2.
		/// </summary>
		[ProtoMember(1)] public List<ProtoItem> pack_item_list = new List<ProtoItem> ();
		[ProtoMember(2)] public int pack_type;
	}

	[ProtoContract]
	public class Proto81400102
	{
		/// <summary>
		/// del_item_list plus pack_type, in the same positions as in Proto81400101.
		/// </summary>
		[ProtoMember(1)] public List<ProtoDelItem> del_item_list = new List<ProtoDelItem> ();
		[ProtoMember(2)] public int pack_type;
	}

	[ProtoContract]
	public class Proto81400103
	{
		/// <summary>
		/// Ten members. honor, morale and st_score are long, and the other seven are int.
		/// </summary>
		[ProtoMember(1)] public int activity_score;
		[ProtoMember(2)] public int bind_copper;
		[ProtoMember(3)] public int bind_gold;
		[ProtoMember(4)] public int copper;
		[ProtoMember(5)] public int exploit;
		[ProtoMember(6)] public int gold;
		[ProtoMember(7)] public long honor;
		[ProtoMember(8)] public long morale;
		[ProtoMember(9)] public int reputation;
		[ProtoMember(10)] public long st_score;
	}

	[ProtoContract]
	public class Proto81400104
	{
		/// <summary>
		/// task_info is nested and may be null, while cmd is a plain int.
		/// </summary>
		[ProtoMember(1)] public int cmd;
		[ProtoMember(2)] public ProtoTaskInfo task_info;
	}

	[ProtoContract]
	public class Proto81400105
	{
		/// <summary>
		/// role_name may be null.
		/// </summary>
		[ProtoMember(1)] public int role_id;
		[ProtoMember(2)] public string role_name;
	}

	[ProtoContract]
	public class Proto81400107
	{
		/// <summary>
		/// One int field.
		/// </summary>
		[ProtoMember(1)] public int lastest_task_id;
	}

	[ProtoContract]
	public class Proto81400109
	{
		/// <summary>
		/// lack_bind_copper, lack_copper and return_recogn are long, while need_gold is int.
		/// </summary>
		[ProtoMember(1)] public long lack_bind_copper;
		[ProtoMember(2)] public long lack_copper;
		[ProtoMember(3)] public int need_gold;
		[ProtoMember(4)] public long return_recogn;
	}

	[ProtoContract]
	public class Proto81400110
	{
		/// <summary>
		/// crit_rate alone.
		/// </summary>
		[ProtoMember(1)] public int crit_rate;
	}

	[ProtoContract]
	public class Proto81400112
	{
		/// <summary>
		/// target_id only.
		/// </summary>
		[ProtoMember(1)] public int target_id;
	}

	[ProtoContract]
	public class Proto81400113
	{
		/// <summary>
		/// item_bind and ring_id.
		/// </summary>
		[ProtoMember(1)] public int item_bind;
		[ProtoMember(2)] public int ring_id;
	}

	[ProtoContract]
	public class Proto81400203
	{
		/// <summary>
		/// Six ints, each 0 when missing.
		/// </summary>
		[ProtoMember(1)] public int cmd;
		[ProtoMember(2)] public int cond_index;
		[ProtoMember(3)] public int cur_value;
		[ProtoMember(4)] public int final_value;
		[ProtoMember(5)] public int status;
		[ProtoMember(6)] public int task_id;
	}

	[ProtoContract]
	public class Proto81400205
	{
		/// <summary>
		/// belong_player is long, and location is a nested ProtoCoord that may be null.
		/// </summary>
		[ProtoMember(1)] public long belong_player;
		[ProtoMember(2)] public ProtoCoord location;
		[ProtoMember(3)] public int npc_id;
		[ProtoMember(4)] public int scene_id;
	}

	[ProtoContract]
	public class Proto81400606
	{
		/// <summary>
		/// fashion_exp and fashion_level.
		/// </summary>
		[ProtoMember(1)] public int fashion_exp;
		[ProtoMember(2)] public int fashion_level;
	}

	[ProtoContract]
	public class Proto81400607
	{
		/// <summary>
		/// prop_map is a list of pairs, not a dictionary, so every pair that arrives is kept in
		/// order, duplicates included.
		/// </summary>
		[ProtoMember(1)] public List<ProtoPairObj> prop_map = new List<ProtoPairObj> ();
	}

	[ProtoContract]
	public class Proto81400901
	{
		/// <summary>
		/// Same record_list layout as Proto81400903.
		/// </summary>
		[ProtoMember(1)] public List<ProtoDivineRecord> record_list = new List<ProtoDivineRecord> ();
	}

	[ProtoContract]
	public class Proto81400902
	{
		/// <summary>
		/// left_time alone.
		/// </summary>
		[ProtoMember(1)] public int left_time;
	}

	[ProtoContract]
	public class Proto81400903
	{
		/// <summary>
		/// record_list under 1, as in Proto81400901.
		/// </summary>
		[ProtoMember(1)] public List<ProtoDivineRecord> record_list = new List<ProtoDivineRecord> ();
	}

	[ProtoContract]
	public class Proto81400911
	{
		/// <summary>
		/// Adds type at 2 to the record_list layout.
		/// </summary>
		[ProtoMember(1)] public List<ProtoDivineRecord> record_list = new List<ProtoDivineRecord> ();
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto81400912
	{
		/// <summary>
		/// state is a list of ints, not a single value.
		/// </summary>
		[ProtoMember(1)] public List<int> state = new List<int> ();
	}

	[ProtoContract]
	public class Proto81401201
	{
		/// <summary>
		/// activity_info starts empty.
		/// </summary>
		[ProtoMember(1)] public List<ProtoActivityInfo> activity_info = new List<ProtoActivityInfo> ();
	}

	[ProtoContract]
	public class Proto81401202
	{
		/// <summary>
		/// One int under number 1.
		/// </summary>
		[ProtoMember(1)] public int qq;
	}

	[ProtoContract]
	public class Proto81401203
	{
		/// <summary>
		/// status reads 0 if omitted.
		/// </summary>
		[ProtoMember(1)] public int status;
	}

	[ProtoContract]
	public class Proto81401406
	{
		/// <summary>
		/// awrds_num and enable, both int.
		/// </summary>
		[ProtoMember(1)] public int awrds_num;
		[ProtoMember(2)] public int enable;
	}

	[ProtoContract]
	public class Proto81401511
	{
		/// <summary>
		/// magic_id is a list despite its singular name.
		/// </summary>
		[ProtoMember(1)] public List<int> magic_id = new List<int> ();
	}

	[ProtoContract]
	public class Proto81401801
	{
		/// <summary>
		/// is_start is an int.
		/// </summary>
		[ProtoMember(1)] public int is_start;
	}

	[ProtoContract]
	public class Proto81401805
	{
		/// <summary>
		/// show reads 0 by default.
		/// </summary>
		[ProtoMember(1)] public int show;
	}

	[ProtoContract]
	public class Proto81401821
	{
		/// <summary>
		/// cond_list at 1 is the only list, and the three ints follow by name order.
		/// </summary>
		[ProtoMember(1)] public List<ProtoTaskCond> cond_list = new List<ProtoTaskCond> ();
		[ProtoMember(2)] public int current_progress;
		[ProtoMember(3)] public int task_id;
		[ProtoMember(4)] public int total_progress;
	}

	[ProtoContract]
	public class Proto81407301
	{
		/// <summary>
		/// count is an int, and loseName and winNmae are strings that may be null.
		/// </summary>
		[ProtoMember(1)] public int count;
		[ProtoMember(2)] public string loseName;
		[ProtoMember(3)] public string winNmae;
	}

	[ProtoContract]
	public class Proto81407901
	{
		/// <summary>
		/// tips is a list of ProtoPairObj and starts empty.
		/// </summary>
		[ProtoMember(1)] public List<ProtoPairObj> tips = new List<ProtoPairObj> ();
	}
}
