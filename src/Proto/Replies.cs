// Protocol replies of the server (type id: the request's id + 40000000), as protobuf-net contracts.
// Fields are numbered 1..n in ordinal order of their names; a number is never reused.
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	/// <summary>
	/// Pairs a shop's items with the shop_type they belong to. shop_set is built empty by its
	/// initializer, and protobuf-net appends decoded entries to it, so a reply with no items
	/// decodes to an empty list rather than null and a reader can loop over it without a null
	/// check.
	/// </summary>
	[ProtoContract]
	public class Proto50100012
	{
		[ProtoMember(1)] public List<ProtoShopItem> shop_set = new List<ProtoShopItem> ();
		/// <summary>
		/// shop_type is a plain int, so a shop type the sender writes as zero and a reply that
		/// leaves tag 2 out both decode to 0 and cannot be told apart.
		/// </summary>
		[ProtoMember(2)] public int shop_type;
	}

	/// <summary>
	/// Carries one mall item and its shop_type. shop_item has no initializer, so it stays null when
	/// the bytes hold no tag 1. shop_type can be read at once, but shop_item has to be checked
	/// first.
	/// </summary>
	[ProtoContract]
	public class Proto50100024
	{
		[ProtoMember(1)] public ProtoMallItem shop_item;
		[ProtoMember(2)] public int shop_type;
	}

	/// <summary>
	/// A flat stat block of 21 members. Every member except beast_name and skill_set is an int, so
	/// a stat sent as zero and a stat left out decode to the same 0.
	/// </summary>
	[ProtoContract]
	public class Proto50100031
	{
		[ProtoMember(1)] public int ability;
		[ProtoMember(2)] public int attack;
		[ProtoMember(3)] public int beast_force;
		[ProtoMember(4)] public int beast_id;
		[ProtoMember(5)] public int beast_level;
		/// <summary>
		/// beast_name is the only string here. It decodes to null, not to any text, when tag 6 is
		/// absent, so code that shows it must allow for null.
		/// </summary>
		[ProtoMember(6)] public string beast_name;
		[ProtoMember(7)] public int beast_sort;
		[ProtoMember(8)] public int crit;
		[ProtoMember(9)] public int earth_soul;
		[ProtoMember(10)] public int earth_value;
		[ProtoMember(11)] public int element_attack;
		[ProtoMember(12)] public int evolve_lvl;
		[ProtoMember(13)] public int growth;
		[ProtoMember(14)] public int hit;
		[ProtoMember(15)] public int life_soul;
		[ProtoMember(16)] public int life_value;
		[ProtoMember(17)] public int mount_grade;
		[ProtoMember(18)] public int mount_shape;
		/// <summary>
		/// Tags follow ordinal name order, so skill_set lands at 19, between mount_shape (18) and
		/// sky_soul (20): "skill_set" sorts before "sky_soul" because 'i' comes before 'y'.
		/// protobuf-net matches members by tag, not by name, so renumbering existing members would
		/// make bytes from the other side land in the wrong fields.
		/// </summary>
		[ProtoMember(19)] public List<ProtoBeastSkill> skill_set = new List<ProtoBeastSkill> ();
		[ProtoMember(20)] public int sky_soul;
		[ProtoMember(21)] public int sky_value;
	}

	/// <summary>
	/// One page of a ranking. rank_info holds the rows of the page and decodes to an empty list
	/// when there are none. self is a single nested row with no initializer, so it is null when the
	/// sender leaves it out and must be checked apart from the list.
	/// </summary>
	[ProtoContract]
	public class Proto50100041
	{
		[ProtoMember(1)] public int pre_page;
		[ProtoMember(2)] public List<ProtoTravelClientRank> rank_info = new List<ProtoTravelClientRank> ();
		[ProtoMember(3)] public ProtoTravelClientRank self;
		/// <summary>
		/// pre_page and total_page are independent ints. Nothing in the contract relates them to
		/// each other or to the number of entries in rank_info.
		/// </summary>
		[ProtoMember(4)] public int total_page;
	}

	/// <summary>
	/// Pairs one nested info message with an int tick. When either is absent, info is null while
	/// tick reads 0.
	/// </summary>
	[ProtoContract]
	public class Proto50100042
	{
		[ProtoMember(1)] public ProtoTravelAct info;
		[ProtoMember(2)] public int tick;
	}

	/// <summary>
	/// Ten members: an awards list followed by nine scalars in name order. The tick members are
	/// 32-bit ints, so any tick the sender writes must fit int range to be held here.
	/// </summary>
	[ProtoContract]
	public class Proto50100043
	{
		[ProtoMember(1)] public List<ProtoItem> awards = new List<ProtoItem> ();
		[ProtoMember(2)] public int awards_status;
		[ProtoMember(3)] public int awards_tick;
		/// <summary>
		/// content is the only string in this contract and decodes to null when tag 4 is absent.
		/// </summary>
		[ProtoMember(4)] public string content;
		[ProtoMember(5)] public int count;
		[ProtoMember(6)] public int lucky;
		[ProtoMember(7)] public int self_lucky;
		[ProtoMember(8)] public int start_tick;
		[ProtoMember(9)] public int stop_tick;
		[ProtoMember(10)] public int total_lucky;
	}

	/// <summary>
	/// With a single repeated member, an empty item list puts no bytes on the wire at all. Decoding
	/// zero bytes still yields the empty list from the initializer, so "no items" and "empty reply"
	/// decode alike.
	/// </summary>
	[ProtoContract]
	public class Proto50100091
	{
		[ProtoMember(1)] public List<ProtoItem> items = new List<ProtoItem> ();
	}

	/// <summary>
	/// Its single member is a string. A reply without tag 1 decodes to an instance whose
	/// server_flag is null.
	/// </summary>
	[ProtoContract]
	public class Proto50100101
	{
		[ProtoMember(1)] public string server_flag;
	}

	/// <summary>
	/// A friend list tagged with friend_type. The list is created before decoding appends to it, so
	/// a reply with no friends gives an empty list, not null.
	/// </summary>
	[ProtoContract]
	public class Proto50100150
	{
		[ProtoMember(1)] public List<ProtoFriendInfo> friend_list = new List<ProtoFriendInfo> ();
		[ProtoMember(2)] public int friend_type;
	}

	[ProtoContract]
	public class Proto50100151
	{
		[ProtoMember(1)] public int des_friend_type;
		/// <summary>
		/// role_id is a list of 64-bit ids placed between two int type fields. The same name is a
		/// single long in Proto50100156 but a single int in Proto50100702, so an id above int range
		/// fits the first two contracts but not the third.
		/// </summary>
		[ProtoMember(2)] public List<long> role_id = new List<long> ();
		[ProtoMember(3)] public int src_friend_type;
	}

	/// <summary>
	/// Proto50100153 and Proto50100155 have the same layout, one friend_info at tag 1. The same
	/// bytes decode into either type, so only the reply type the reader picks tells them apart;
	/// friend_info is null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto50100153
	{
		[ProtoMember(1)] public ProtoFriendInfo friend_info;
	}

	[ProtoContract]
	public class Proto50100154
	{
		/// <summary>
		/// A second friend list type, but with no friend_type member, unlike Proto50100150; an
		/// empty reply decodes to an empty list.
		/// </summary>
		[ProtoMember(1)] public List<ProtoFriendInfo> friend_list = new List<ProtoFriendInfo> ();
	}

	[ProtoContract]
	public class Proto50100155
	{
		[ProtoMember(1)] public ProtoFriendInfo friend_info;
	}

	/// <summary>
	/// The largest contract here, 56 members numbered in ordinal name order. For example,
	/// "cloth_shape" gets 4 and "clothes" gets 5, because at the sixth character '_' (0x5F) sorts
	/// before 'e' (0x65).
	/// </summary>
	[ProtoContract]
	public class Proto50100156
	{
		[ProtoMember(1)] public int attack_lower;
		[ProtoMember(2)] public int attack_upper;
		[ProtoMember(3)] public int career;
		[ProtoMember(4)] public int cloth_shape;
		[ProtoMember(5)] public int clothes;
		[ProtoMember(6)] public int crit;
		[ProtoMember(7)] public int defence_lower;
		[ProtoMember(8)] public int defence_upper;
		[ProtoMember(9)] public int dodge;
		/// <summary>
		/// equip_list, skill_list and suit_info are the three repeated members scattered among the
		/// scalars. Each is created empty, so a role with no equipment, skills or suits decodes
		/// into empty lists rather than nulls.
		/// </summary>
		[ProtoMember(10)] public List<ProtoItem> equip_list = new List<ProtoItem> ();
		[ProtoMember(11)] public int equip_refine_view_index;
		/// <summary>
		/// fairy_act is a nested ProtoPairObj with no initializer. Unlike the lists around it, it
		/// stays null when tag 12 is absent.
		/// </summary>
		[ProtoMember(12)] public ProtoPairObj fairy_act;
		[ProtoMember(13)] public int fashion_clothes;
		[ProtoMember(14)] public int fashion_weapon;
		[ProtoMember(15)] public int fight_force;
		[ProtoMember(16)] public int fire_attack_lower;
		[ProtoMember(17)] public int fire_attack_upper;
		[ProtoMember(18)] public int fire_defence_lower;
		[ProtoMember(19)] public int fire_defence_upper;
		[ProtoMember(20)] public int hit;
		[ProtoMember(21)] public int ice_attack_lower;
		[ProtoMember(22)] public int ice_attack_upper;
		[ProtoMember(23)] public int ice_defence_lower;
		[ProtoMember(24)] public int ice_defence_upper;
		[ProtoMember(25)] public int killing_value;
		[ProtoMember(26)] public int league_id;
		[ProtoMember(27)] public string league_name;
		[ProtoMember(28)] public int level;
		[ProtoMember(29)] public int lucky;
		[ProtoMember(30)] public int max_blood;
		[ProtoMember(31)] public int mw_id;
		[ProtoMember(32)] public int mw_rank_lvl;
		[ProtoMember(33)] public int ray_attack_lower;
		[ProtoMember(34)] public int ray_attack_upper;
		[ProtoMember(35)] public int ray_defence_lower;
		[ProtoMember(36)] public int ray_defence_upper;
		/// <summary>
		/// role_id is a 64-bit long here, while league_id and the other numeric members beside it
		/// are 32-bit ints.
		/// </summary>
		[ProtoMember(37)] public long role_id;
		[ProtoMember(38)] public string role_name;
		[ProtoMember(39)] public int sex;
		[ProtoMember(40)] public List<ProtoSkill> skill_list = new List<ProtoSkill> ();
		[ProtoMember(41)] public int soul_weapon;
		[ProtoMember(42)] public int spoor_id;
		[ProtoMember(43)] public List<ProtoSuit> suit_info = new List<ProtoSuit> ();
		[ProtoMember(44)] public int top_wing_id;
		[ProtoMember(45)] public int top_wing_level;
		[ProtoMember(46)] public int toughness;
		[ProtoMember(47)] public int vip_status;
		[ProtoMember(48)] public int water_attack_lower;
		[ProtoMember(49)] public int water_attack_upper;
		[ProtoMember(50)] public int water_defence_lower;
		[ProtoMember(51)] public int water_defence_upper;
		[ProtoMember(52)] public int weapon;
		[ProtoMember(53)] public int wind_attack_lower;
		[ProtoMember(54)] public int wind_attack_upper;
		[ProtoMember(55)] public int wind_defence_lower;
		[ProtoMember(56)] public int wind_defence_upper;
	}

	/// <summary>
	/// A position given as two int pixel coordinates plus a 64-bit scene_id. Proto51400362 also
	/// carries a scene_id, but as an int, with coord_x and coord_y in place of pixels.
	/// </summary>
	[ProtoContract]
	public class Proto50100157
	{
		[ProtoMember(1)] public int pixel_x;
		[ProtoMember(2)] public int pixel_y;
		[ProtoMember(3)] public long scene_id;
	}

	/// <summary>
	/// Seven int counters in name order. A counter sent as zero and one left out decode alike to 0.
	/// </summary>
	[ProtoContract]
	public class Proto50100163
	{
		[ProtoMember(1)] public int can_get_times;
		[ProtoMember(2)] public int cur_strength;
		[ProtoMember(3)] public int get_times;
		[ProtoMember(4)] public int give_times;
		[ProtoMember(5)] public int total_get_times;
		[ProtoMember(6)] public int total_give_times;
		[ProtoMember(7)] public int total_strength;
	}

	/// <summary>
	/// The full activity list. Proto50100202 carries a single ProtoActivityInfo of the same type,
	/// null when absent, and Proto50100203 only an int activity_id.
	/// </summary>
	[ProtoContract]
	public class Proto50100201
	{
		[ProtoMember(1)] public List<ProtoActivityInfo> activity_info_list = new List<ProtoActivityInfo> ();
	}

	[ProtoContract]
	public class Proto50100202
	{
		[ProtoMember(1)] public ProtoActivityInfo activity_info;
	}

	[ProtoContract]
	public class Proto50100203
	{
		[ProtoMember(1)] public int activity_id;
	}

	[ProtoContract]
	public class Proto50100204
	{
		/// <summary>
		/// A lone string member, null when tag 1 is absent.
		/// </summary>
		[ProtoMember(1)] public string content;
	}

	/// <summary>
	/// Proto50100301, Proto50100401 and the five Proto514056xx team replies share one layout:
	/// leader_id (long), mem_list and team_state at tags 1 to 3. Bytes of any one decode into any
	/// other, so the type the reader chooses is what gives the data its meaning.
	/// </summary>
	[ProtoContract]
	public class Proto50100301
	{
		[ProtoMember(1)] public long leader_id;
		[ProtoMember(2)] public List<ProtoTeamer> mem_list = new List<ProtoTeamer> ();
		[ProtoMember(3)] public int team_state;
	}

	[ProtoContract]
	public class Proto50100401
	{
		[ProtoMember(1)] public long leader_id;
		[ProtoMember(2)] public List<ProtoTeamer> mem_list = new List<ProtoTeamer> ();
		[ProtoMember(3)] public int team_state;
	}

	[ProtoContract]
	public class Proto50100403
	{
		/// <summary>
		/// role_list uses the same ProtoTeamer element type as mem_list in the team replies, but it
		/// stands alone, with no leader or state beside it.
		/// </summary>
		[ProtoMember(1)] public List<ProtoTeamer> role_list = new List<ProtoTeamer> ();
	}

	[ProtoContract]
	public class Proto50100416
	{
		/// <summary>
		/// A single list of replacement roles that decodes empty, not null, when none are sent.
		/// </summary>
		[ProtoMember(1)] public List<ProtoRpmRoleInfo> replacement_role_list = new List<ProtoRpmRoleInfo> ();
	}

	/// <summary>
	/// A page of market items that returns its filter ints, main_type, sub_type and sort_type,
	/// together with page_index and total_page. Ordinal order interleaves them around market_set,
	/// which is why market_set sits at tag 2.
	/// </summary>
	[ProtoContract]
	public class Proto50100501
	{
		[ProtoMember(1)] public int main_type;
		[ProtoMember(2)] public List<ProtoMarketItem> market_set = new List<ProtoMarketItem> ();
		[ProtoMember(3)] public int page_index;
		[ProtoMember(4)] public int sort_type;
		[ProtoMember(5)] public int sub_type;
		[ProtoMember(6)] public int total_page;
	}

	/// <summary>
	/// An on-sale page with only the list and the two page ints, with none of the filter members
	/// that Proto50100501 has.
	/// </summary>
	[ProtoContract]
	public class Proto50100504
	{
		[ProtoMember(1)] public List<ProtoMarketItem> onsell_set = new List<ProtoMarketItem> ();
		[ProtoMember(2)] public int page_index;
		[ProtoMember(3)] public int total_page;
	}

	/// <summary>
	/// Three ints: fee_per, last_copper and last_gold. As with every int member, zero and absent
	/// decode the same.
	/// </summary>
	[ProtoContract]
	public class Proto50100507
	{
		[ProtoMember(1)] public int fee_per;
		[ProtoMember(2)] public int last_copper;
		[ProtoMember(3)] public int last_gold;
	}

	[ProtoContract]
	public class Proto50100633
	{
		/// <summary>
		/// league_set decodes empty when the page has no leagues; page_index and total_page follow
		/// in name order at tags 2 and 3.
		/// </summary>
		[ProtoMember(1)] public List<ProtoLeagueItem> league_set = new List<ProtoLeagueItem> ();
		[ProtoMember(2)] public int page_index;
		[ProtoMember(3)] public int total_page;
	}

	/// <summary>
	/// A ranking with the reader's own record. my_rank_record is a nested message and null when
	/// absent, while rank_record_list decodes to an empty list. data_type and rank_type fall at
	/// tags 1 and 4 because of name order around the two record members.
	/// </summary>
	[ProtoContract]
	public class Proto50100701
	{
		[ProtoMember(1)] public int data_type;
		[ProtoMember(2)] public ProtoRankRecord my_rank_record;
		[ProtoMember(3)] public List<ProtoRankRecord> rank_record_list = new List<ProtoRankRecord> ();
		[ProtoMember(4)] public int rank_type;
	}

	/// <summary>
	/// Shape data for one ranked role, all ints apart from the nested fairy_act. Here role_id is an
	/// int at tag 10, not a long as in Proto50100156.
	/// </summary>
	[ProtoContract]
	public class Proto50100702
	{
		[ProtoMember(1)] public int career;
		[ProtoMember(2)] public int clothes;
		[ProtoMember(3)] public int equip_refine_view_index;
		[ProtoMember(4)] public ProtoPairObj fairy_act;
		[ProtoMember(5)] public int fashion_clothes;
		[ProtoMember(6)] public int fashion_weapon;
		[ProtoMember(7)] public int mounter;
		[ProtoMember(8)] public int pet_sort;
		[ProtoMember(9)] public int rank_type;
		[ProtoMember(10)] public int role_id;
		[ProtoMember(11)] public int sex;
		[ProtoMember(12)] public int spoor_id;
		[ProtoMember(13)] public int top_wing_id;
		[ProtoMember(14)] public int top_wing_level;
		[ProtoMember(15)] public int weapon;
		[ProtoMember(16)] public int weapon_refine_lvl;
	}

	/// <summary>
	/// No members: this reply carries no data, so only its arrival means anything, and protobuf-net
	/// writes no bytes for an instance of it. Proto50100802, Proto50100807, Proto50400914,
	/// Proto51402901 and Proto51403905 are built the same way.
	/// </summary>
	[ProtoContract]
	public class Proto50100801
	{
	}

	[ProtoContract]
	public class Proto50100802
	{
	}

	[ProtoContract]
	public class Proto50100805
	{
		/// <summary>
		/// A single int counter; a reply of zero bytes decodes to left_times 0.
		/// </summary>
		[ProtoMember(1)] public int left_times;
	}

	[ProtoContract]
	public class Proto50100807
	{
	}

	/// <summary>
	/// extra_awarder is a nested message, null when absent, placed beside the rank_list that
	/// decodes empty when no ranks are sent.
	/// </summary>
	[ProtoContract]
	public class Proto50101101
	{
		[ProtoMember(1)] public ProtoRechargeExtraAwarder extra_awarder;
		[ProtoMember(2)] public List<ProtoRechargeRank> rank_list = new List<ProtoRechargeRank> ();
	}

	/// <summary>
	/// Fifteen members, only best_role_name being a string. In name order, has_award (8) sits
	/// between current_script_type (7) and history_difficuty (9), since 'c' sorts before 'h' and
	/// "has" before "his".
	/// </summary>
	[ProtoContract]
	public class Proto50101201
	{
		[ProtoMember(1)] public int best_difficuty;
		[ProtoMember(2)] public int best_pass_time;
		[ProtoMember(3)] public string best_role_name;
		[ProtoMember(4)] public int current_difficuty;
		[ProtoMember(5)] public int current_pass_time;
		[ProtoMember(6)] public int current_rank_pos;
		[ProtoMember(7)] public int current_script_type;
		[ProtoMember(8)] public int has_award;
		[ProtoMember(9)] public int history_difficuty;
		[ProtoMember(10)] public int history_pass_time;
		[ProtoMember(11)] public int history_rank_pos;
		[ProtoMember(12)] public int last_difficuty;
		[ProtoMember(13)] public int last_pass_time;
		[ProtoMember(14)] public int last_rank;
		[ProtoMember(15)] public int team_script;
	}

	/// <summary>
	/// An int tick beside shop_list, a plain list of ints rather than of shop item messages.
	/// </summary>
	[ProtoContract]
	public class Proto50101301
	{
		[ProtoMember(1)] public int left_activity_tick;
		[ProtoMember(2)] public List<int> shop_list = new List<int> ();
	}

	/// <summary>
	/// Eleven members; partner_name is the only string and decodes to null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto50101407
	{
		[ProtoMember(1)] public int intimacy;
		[ProtoMember(2)] public int keepsake_id;
		[ProtoMember(3)] public int keepsake_level;
		[ProtoMember(4)] public int keepsake_progress;
		[ProtoMember(5)] public int label_id;
		[ProtoMember(6)] public int left_day_times;
		[ProtoMember(7)] public int left_script_times;
		[ProtoMember(8)] public int partner_career;
		[ProtoMember(9)] public int partner_id;
		[ProtoMember(10)] public string partner_name;
		[ProtoMember(11)] public int wedding_tick;
	}

	/// <summary>
	/// Eleven members. leader_id is 64-bit while the tick and count members are 32-bit ints, and
	/// teamer_info decodes empty when no members are sent.
	/// </summary>
	[ProtoContract]
	public class Proto50101501
	{
		[ProtoMember(1)] public int apply_amount;
		[ProtoMember(2)] public int is_create;
		[ProtoMember(3)] public int is_signup;
		[ProtoMember(4)] public int knockout_tick;
		[ProtoMember(5)] public long leader_id;
		[ProtoMember(6)] public int left_signup_tick;
		[ProtoMember(7)] public int promot_tick;
		[ProtoMember(8)] public int team_force;
		[ProtoMember(9)] public int team_icon;
		[ProtoMember(10)] public string team_name;
		[ProtoMember(11)] public List<ProtoRoleInfo> teamer_info = new List<ProtoRoleInfo> ();
	}

	[ProtoContract]
	public class Proto50101503
	{
		/// <summary>
		/// team_list holds ProtoTravelTeam messages here but plain ints in Proto50101509, so the
		/// member name alone does not give the element type.
		/// </summary>
		[ProtoMember(1)] public List<ProtoTravelTeam> team_list = new List<ProtoTravelTeam> ();
	}

	[ProtoContract]
	public class Proto50101505
	{
		/// <summary>
		/// teamer_list is a list of ints here but a list of ProtoTeamer messages in Proto50101510.
		/// </summary>
		[ProtoMember(1)] public List<int> teamer_list = new List<int> ();
	}

	[ProtoContract]
	public class Proto50101509
	{
		[ProtoMember(1)] public List<int> team_list = new List<int> ();
	}

	/// <summary>
	/// Six members; team_id is 64-bit, server_name and team_name are strings, and teamer_list
	/// decodes empty when sent without entries.
	/// </summary>
	[ProtoContract]
	public class Proto50101510
	{
		[ProtoMember(1)] public string server_name;
		[ProtoMember(2)] public int team_force;
		[ProtoMember(3)] public int team_icon;
		[ProtoMember(4)] public long team_id;
		[ProtoMember(5)] public string team_name;
		[ProtoMember(6)] public List<ProtoTeamer> teamer_list = new List<ProtoTeamer> ();
	}

	/// <summary>
	/// Name order gives team16 tag 3, team2 tag 4, team4 tag 5 and team8 tag 6, because '1' sorts
	/// before '2', so the tag order does not follow the numbers in the names. win_team is a nested
	/// message and null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto50101516
	{
		[ProtoMember(1)] public int is_fighting;
		[ProtoMember(2)] public int promot_turns;
		[ProtoMember(3)] public List<ProtoPromotTeam> team16 = new List<ProtoPromotTeam> ();
		[ProtoMember(4)] public List<ProtoPromotTeam> team2 = new List<ProtoPromotTeam> ();
		[ProtoMember(5)] public List<ProtoPromotTeam> team4 = new List<ProtoPromotTeam> ();
		[ProtoMember(6)] public List<ProtoPromotTeam> team8 = new List<ProtoPromotTeam> ();
		[ProtoMember(7)] public int turns_start_tick;
		[ProtoMember(8)] public ProtoPromotTeam win_team;
	}

	[ProtoContract]
	public class Proto50101518
	{
		[ProtoMember(1)] public List<ProtoTravelPeakBet> bet_list = new List<ProtoTravelPeakBet> ();
	}

	/// <summary>
	/// win_team_id is one long and win_team_list a list of longs. left_team and right_team are
	/// nested messages and null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto50101519
	{
		[ProtoMember(1)] public int fight_result;
		[ProtoMember(2)] public ProtoPromotTeam left_team;
		[ProtoMember(3)] public int promot_turns;
		[ProtoMember(4)] public ProtoPromotTeam right_team;
		[ProtoMember(5)] public long win_team_id;
		[ProtoMember(6)] public List<long> win_team_list = new List<long> ();
	}

	[ProtoContract]
	public class Proto50101520
	{
		/// <summary>
		/// is_knockout is an int flag beside a list of ints; the list decodes empty when none are
		/// sent.
		/// </summary>
		[ProtoMember(1)] public int is_knockout;
		[ProtoMember(2)] public List<int> military_exploits_list = new List<int> ();
	}

	[ProtoContract]
	public class Proto50101521
	{
		[ProtoMember(1)] public List<ProtoTravPeakWorth> ranker_list = new List<ProtoTravPeakWorth> ();
	}

	[ProtoContract]
	public class Proto50101522
	{
		/// <summary>
		/// copper is a list of ints, not a single amount.
		/// </summary>
		[ProtoMember(1)] public List<int> copper = new List<int> ();
	}

	[ProtoContract]
	public class Proto50101525
	{
		[ProtoMember(1)] public List<ProtoTravelPeakBet> bet_list = new List<ProtoTravelPeakBet> ();
	}

	/// <summary>
	/// type is a long in this contract but an int in Proto50101607 beside it, although both sit
	/// near lists or single ProtoShopItem values.
	/// </summary>
	[ProtoContract]
	public class Proto50101606
	{
		[ProtoMember(1)] public List<ProtoShopItem> item_list = new List<ProtoShopItem> ();
		[ProtoMember(2)] public long type;
	}

	[ProtoContract]
	public class Proto50101607
	{
		[ProtoMember(1)] public int type;
		[ProtoMember(2)] public ProtoShopItem updated_item;
	}

	/// <summary>
	/// A brother_list beside three scalars; promise is a string and null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto50101702
	{
		[ProtoMember(1)] public List<ProtoBrother> brother_list = new List<ProtoBrother> ();
		[ProtoMember(2)] public int level;
		[ProtoMember(3)] public string promise;
		[ProtoMember(4)] public int total_emotion;
	}

	[ProtoContract]
	public class Proto50101707
	{
		/// <summary>
		/// Four members in name order; name_list is a list of strings, reward_index a list of ints.
		/// </summary>
		[ProtoMember(1)] public List<ProtoBrotherTask> brother_task = new List<ProtoBrotherTask> ();
		[ProtoMember(2)] public List<string> name_list = new List<string> ();
		[ProtoMember(3)] public List<int> reward_index = new List<int> ();
		[ProtoMember(4)] public int score;
	}

	/// <summary>
	/// Eight members; cost is an int list, item_list a list of ProtoItem, and the tick and time
	/// members are all 32-bit ints.
	/// </summary>
	[ProtoContract]
	public class Proto50101801
	{
		[ProtoMember(1)] public int baseline;
		[ProtoMember(2)] public List<int> cost = new List<int> ();
		[ProtoMember(3)] public int end_tick;
		[ProtoMember(4)] public List<ProtoItem> item_list = new List<ProtoItem> ();
		[ProtoMember(5)] public int left_tick;
		[ProtoMember(6)] public int left_time;
		[ProtoMember(7)] public int start_tick;
		[ProtoMember(8)] public int type;
	}

	[ProtoContract]
	public class Proto50101802
	{
		[ProtoMember(1)] public List<int> item_index_list = new List<int> ();
		[ProtoMember(2)] public int left_time;
		/// <summary>
		/// type1 is a plain int at tag 3, after item_index_list and left_time in name order.
		/// </summary>
		[ProtoMember(3)] public int type1;
	}

	/// <summary>
	/// Eight ints. Zero and absent decode the same for each of them.
	/// </summary>
	[ProtoContract]
	public class Proto50102000
	{
		[ProtoMember(1)] public int honor_times;
		[ProtoMember(2)] public int join;
		[ProtoMember(3)] public int left_tick;
		[ProtoMember(4)] public int lvl;
		[ProtoMember(5)] public int score;
		[ProtoMember(6)] public int status;
		[ProtoMember(7)] public int sub_lvl;
		[ProtoMember(8)] public int win;
	}

	/// <summary>
	/// self_rank is a nested ProtoLadderRank and null when absent; rank is a list of ints.
	/// </summary>
	[ProtoContract]
	public class Proto50102001
	{
		[ProtoMember(1)] public int has_data;
		[ProtoMember(2)] public int index;
		[ProtoMember(3)] public int page;
		[ProtoMember(4)] public List<int> rank = new List<int> ();
		[ProtoMember(5)] public int self_lvl_rank;
		[ProtoMember(6)] public ProtoLadderRank self_rank;
	}

	[ProtoContract]
	public class Proto50102002
	{
		[ProtoMember(1)] public int honor;
		[ProtoMember(2)] public List<int> honor_award = new List<int> ();
	}

	[ProtoContract]
	public class Proto50102003
	{
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int result;
	}

	[ProtoContract]
	public class Proto50102004
	{
		[ProtoMember(1)] public ProtoLadderRank role_info;
	}

	[ProtoContract]
	public class Proto50102006
	{
		[ProtoMember(1)] public List<int> history = new List<int> ();
	}

	/// <summary>
	/// base_speed and two pixel coordinates, all ints.
	/// </summary>
	[ProtoContract]
	public class Proto50400112
	{
		[ProtoMember(1)] public int base_speed;
		[ProtoMember(2)] public int pixel_x;
		[ProtoMember(3)] public int pixel_y;
	}

	/// <summary>
	/// Proto50400306 and Proto50400307 both pair a page of entries with the reader's own entry:
	/// self_role or self_league, nested and null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto50400306
	{
		[ProtoMember(1)] public int page_index;
		[ProtoMember(2)] public List<ProtoLMRole> role_set = new List<ProtoLMRole> ();
		[ProtoMember(3)] public ProtoLMRole self_role;
		[ProtoMember(4)] public int total_page;
	}

	[ProtoContract]
	public class Proto50400307
	{
		[ProtoMember(1)] public List<ProtoMarLeague> league_set = new List<ProtoMarLeague> ();
		[ProtoMember(2)] public int page_index;
		[ProtoMember(3)] public ProtoMarLeague self_league;
		[ProtoMember(4)] public int total_page;
	}

	/// <summary>
	/// Three ints: left_time, reward_flag and sign_flag.
	/// </summary>
	[ProtoContract]
	public class Proto50400308
	{
		[ProtoMember(1)] public int left_time;
		[ProtoMember(2)] public int reward_flag;
		[ProtoMember(3)] public int sign_flag;
	}

	[ProtoContract]
	public class Proto50400311
	{
		[ProtoMember(1)] public int open_flag;
	}

	[ProtoContract]
	public class Proto50400701
	{
		[ProtoMember(1)] public int savvy;
		[ProtoMember(2)] public List<int> scheme_skill_list = new List<int> ();
		/// <summary>
		/// skill_list here is a list of ProtoSkill messages, while Proto50400702 sends a skill_list
		/// of plain ints.
		/// </summary>
		[ProtoMember(3)] public List<ProtoSkill> skill_list = new List<ProtoSkill> ();
	}

	[ProtoContract]
	public class Proto50400702
	{
		[ProtoMember(1)] public List<int> skill_list = new List<int> ();
	}

	[ProtoContract]
	public class Proto50400711
	{
		[ProtoMember(1)] public int savvy;
		[ProtoMember(2)] public int skill_id;
		[ProtoMember(3)] public int skill_level;
	}

	/// <summary>
	/// Twenty-four members. boss_name is a list of strings, monster_rec a list of ProtoMonster,
	/// poem_text a single string; the remaining members are ints in name order.
	/// </summary>
	[ProtoContract]
	public class Proto50400903
	{
		[ProtoMember(1)] public int boss_level;
		[ProtoMember(2)] public List<string> boss_name = new List<string> ();
		[ProtoMember(3)] public int boss_type;
		[ProtoMember(4)] public int chapter;
		[ProtoMember(5)] public int current_floor;
		[ProtoMember(6)] public int current_wave;
		[ProtoMember(7)] public int day_pass_time;
		[ProtoMember(8)] public int hatch_cond;
		[ProtoMember(9)] public int hatch_sort;
		[ProtoMember(10)] public int killed_monster;
		[ProtoMember(11)] public int left_monster;
		[ProtoMember(12)] public int left_relive;
		[ProtoMember(13)] public int left_sec;
		[ProtoMember(14)] public List<ProtoMonster> monster_rec = new List<ProtoMonster> ();
		[ProtoMember(15)] public int piece;
		[ProtoMember(16)] public int poem_appear_index;
		[ProtoMember(17)] public string poem_text;
		[ProtoMember(18)] public int script_status;
		[ProtoMember(19)] public int top_evencut;
		[ProtoMember(20)] public int total_monster;
		[ProtoMember(21)] public int total_relive;
		[ProtoMember(22)] public int total_sec;
		[ProtoMember(23)] public int total_wave;
		[ProtoMember(24)] public int used_sec;
	}

	[ProtoContract]
	public class Proto50400909
	{
		/// <summary>
		/// chapter_info decodes to an empty list when no chapters are sent; piece is an int beside
		/// it.
		/// </summary>
		[ProtoMember(1)] public List<ProtoScriptChapter> chapter_info = new List<ProtoScriptChapter> ();
		[ProtoMember(2)] public int piece;
	}

	[ProtoContract]
	public class Proto50400910
	{
		/// <summary>
		/// is_script_compact and vip_multiple are ints placed around item_list by name order.
		/// </summary>
		[ProtoMember(1)] public int is_script_compact;
		[ProtoMember(2)] public List<ProtoItem> item_list = new List<ProtoItem> ();
		[ProtoMember(3)] public int vip_multiple;
	}

	[ProtoContract]
	public class Proto50400911
	{
		/// <summary>
		/// A single int; a reply of zero bytes decodes to max_piece 0.
		/// </summary>
		[ProtoMember(1)] public int max_piece;
	}

	[ProtoContract]
	public class Proto50400912
	{
		[ProtoMember(1)] public int left_times;
	}

	[ProtoContract]
	public class Proto50400913
	{
		[ProtoMember(1)] public int use_tick;
	}

	[ProtoContract]
	public class Proto50400914
	{
	}

	[ProtoContract]
	public class Proto50400916
	{
		/// <summary>
		/// item_num and relive_n, both ints.
		/// </summary>
		[ProtoMember(1)] public int item_num;
		[ProtoMember(2)] public int relive_n;
	}

	/// <summary>
	/// curr_strength and left_buy_times sit before script_list in name order.
	/// </summary>
	[ProtoContract]
	public class Proto50400918
	{
		[ProtoMember(1)] public int curr_strength;
		[ProtoMember(2)] public int left_buy_times;
		[ProtoMember(3)] public List<ProtoScriptInfo> script_list = new List<ProtoScriptInfo> ();
	}

	[ProtoContract]
	public class Proto50400919
	{
		/// <summary>
		/// gold, left_times and script_sort, all ints.
		/// </summary>
		[ProtoMember(1)] public int gold;
		[ProtoMember(2)] public int left_times;
		[ProtoMember(3)] public int script_sort;
	}

	[ProtoContract]
	public class Proto50400931
	{
		[ProtoMember(1)] public int stage;
	}

	[ProtoContract]
	public class Proto50400933
	{
		/// <summary>
		/// drawed_star is a list of ints beside a single total_star int.
		/// </summary>
		[ProtoMember(1)] public List<int> drawed_star = new List<int> ();
		[ProtoMember(2)] public int total_star;
	}

	/// <summary>
	/// buff_id and result, both ints; a result written as zero is not distinguishable from one left
	/// out.
	/// </summary>
	[ProtoContract]
	public class Proto50400940
	{
		[ProtoMember(1)] public int buff_id;
		[ProtoMember(2)] public int result;
	}

	/// <summary>
	/// Two lists of the same ProtoKiller type at tags 1 and 2. A reader has to choose by member,
	/// since the element type is shared.
	/// </summary>
	[ProtoContract]
	public class Proto50401103
	{
		[ProtoMember(1)] public List<ProtoKiller> kill_myself_list = new List<ProtoKiller> ();
		[ProtoMember(2)] public List<ProtoKiller> killed_player_list = new List<ProtoKiller> ();
	}

	/// <summary>
	/// Three int members: bet_ui, is_open and qualified.
	/// </summary>
	[ProtoContract]
	public class Proto50401201
	{
		[ProtoMember(1)] public int bet_ui;
		[ProtoMember(2)] public int is_open;
		[ProtoMember(3)] public int qualified;
	}

	/// <summary>
	/// Thirteen members. attacker_id is a single int while attacker_id_list holds longs;
	/// attacker_info and attacker_shape are nested messages and null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto50401204
	{
		[ProtoMember(1)] public int attacker_id;
		[ProtoMember(2)] public List<long> attacker_id_list = new List<long> ();
		[ProtoMember(3)] public ProtoTeamer attacker_info;
		[ProtoMember(4)] public ProtoRoleShape attacker_shape;
		[ProtoMember(5)] public int attacker_stake;
		[ProtoMember(6)] public int bet_flag;
		[ProtoMember(7)] public int curr_defencer_num;
		[ProtoMember(8)] public List<ProtoTeamer> defencer_info_list = new List<ProtoTeamer> ();
		[ProtoMember(9)] public int defencer_stake;
		[ProtoMember(10)] public int self_stake;
		[ProtoMember(11)] public int state;
		[ProtoMember(12)] public int time_left;
		[ProtoMember(13)] public int watch_flag;
	}

	/// <summary>
	/// rank_info decodes to an empty list when no rows are sent; self_rank is a plain int, not a
	/// nested row.
	/// </summary>
	[ProtoContract]
	public class Proto50401205
	{
		[ProtoMember(1)] public List<ProtoCQRank> rank_info = new List<ProtoCQRank> ();
		[ProtoMember(2)] public int self_rank;
	}

	/// <summary>
	/// Eleven ints in name order, from bekill_amount to total_kill.
	/// </summary>
	[ProtoContract]
	public class Proto50401302
	{
		[ProtoMember(1)] public int bekill_amount;
		[ProtoMember(2)] public int cur_bekill_amount;
		[ProtoMember(3)] public int cur_floor;
		[ProtoMember(4)] public int cur_kill_player;
		[ProtoMember(5)] public int floor_kill_player;
		[ProtoMember(6)] public int left_tick;
		[ProtoMember(7)] public int my_exploit;
		[ProtoMember(8)] public int my_rank;
		[ProtoMember(9)] public int per_exploit;
		[ProtoMember(10)] public int per_sec;
		[ProtoMember(11)] public int total_kill;
	}

	/// <summary>
	/// my_rank is an int beside peak_war_list.
	/// </summary>
	[ProtoContract]
	public class Proto50401303
	{
		[ProtoMember(1)] public int my_rank;
		[ProtoMember(2)] public List<ProtoPeakWarRank> peak_war_list = new List<ProtoPeakWarRank> ();
	}

	/// <summary>
	/// flag, gold and left_times, all ints.
	/// </summary>
	[ProtoContract]
	public class Proto50401305
	{
		[ProtoMember(1)] public int flag;
		[ProtoMember(2)] public int gold;
		[ProtoMember(3)] public int left_times;
	}

	/// <summary>
	/// ai_id and state ints; Proto50401522 keeps only ai_id.
	/// </summary>
	[ProtoContract]
	public class Proto50401403
	{
		[ProtoMember(1)] public int ai_id;
		[ProtoMember(2)] public int state;
	}

	[ProtoContract]
	public class Proto50401522
	{
		[ProtoMember(1)] public int ai_id;
	}

	[ProtoContract]
	public class Proto50401523
	{
		[ProtoMember(1)] public int left_times;
	}

	[ProtoContract]
	public class Proto50401601
	{
		[ProtoMember(1)] public int ready;
	}

	/// <summary>
	/// end is an int, rank_list a list of ProtoRankRecord, and self a nested record that is null
	/// when absent.
	/// </summary>
	[ProtoContract]
	public class Proto50401604
	{
		[ProtoMember(1)] public int end;
		[ProtoMember(2)] public List<ProtoRankRecord> rank_list = new List<ProtoRankRecord> ();
		[ProtoMember(3)] public ProtoRankRecord self;
	}

	/// <summary>
	/// Nine members. self_league and win are longs, bets and items are lists, and the other five
	/// are ints.
	/// </summary>
	[ProtoContract]
	public class Proto50401704
	{
		[ProtoMember(1)] public List<ProtoPairObj> bets = new List<ProtoPairObj> ();
		[ProtoMember(2)] public int id;
		[ProtoMember(3)] public List<PTLeagueItem> items = new List<PTLeagueItem> ();
		[ProtoMember(4)] public int left_time;
		[ProtoMember(5)] public long self_league;
		[ProtoMember(6)] public int server_id;
		[ProtoMember(7)] public int state;
		[ProtoMember(8)] public int turn;
		[ProtoMember(9)] public long win;
	}

	/// <summary>
	/// Proto50401707, Proto50401708 and Proto50401709 all carry rank_list as a list of ints. In the
	/// last one, flag takes tag 1 ahead of it because 'f' sorts before 'r'.
	/// </summary>
	[ProtoContract]
	public class Proto50401707
	{
		[ProtoMember(1)] public List<int> rank_list = new List<int> ();
		[ProtoMember(2)] public int self_rank;
	}

	[ProtoContract]
	public class Proto50401708
	{
		[ProtoMember(1)] public List<int> rank_list = new List<int> ();
	}

	[ProtoContract]
	public class Proto50401709
	{
		[ProtoMember(1)] public int flag;
		[ProtoMember(2)] public List<int> rank_list = new List<int> ();
	}

	/// <summary>
	/// item_list is a list of ints; league_leader, name and server_prev are strings and null when
	/// absent.
	/// </summary>
	[ProtoContract]
	public class Proto50401710
	{
		[ProtoMember(1)] public List<int> item_list = new List<int> ();
		[ProtoMember(2)] public string league_leader;
		[ProtoMember(3)] public string name;
		[ProtoMember(4)] public string server_prev;
		[ProtoMember(5)] public int total_force;
	}

	/// <summary>
	/// left_time is a long here, unlike the int left_time members elsewhere in these replies.
	/// </summary>
	[ProtoContract]
	public class Proto50403003
	{
		[ProtoMember(1)] public int item_count;
		[ProtoMember(2)] public List<ProtoItem> items = new List<ProtoItem> ();
		[ProtoMember(3)] public long left_time;
		[ProtoMember(4)] public int score;
	}

	/// <summary>
	/// A page of history ranks with page and page_amount ints and a type int at tag 4.
	/// </summary>
	[ProtoContract]
	public class Proto50403004
	{
		[ProtoMember(1)] public int page;
		[ProtoMember(2)] public int page_amount;
		[ProtoMember(3)] public List<STHistoryRankUnit> rank_info = new List<STHistoryRankUnit> ();
		[ProtoMember(4)] public int type;
	}

	/// <summary>
	/// act_detail is a single nested message, null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto51400007
	{
		[ProtoMember(1)] public PActTypeItem act_detail;
	}

	[ProtoContract]
	public class Proto51400008
	{
		[ProtoMember(1)] public int act_index;
		/// <summary>
		/// reward_info is a list of ProtoPairObj beside an int act_index.
		/// </summary>
		[ProtoMember(2)] public List<ProtoPairObj> reward_info = new List<ProtoPairObj> ();
	}

	[ProtoContract]
	public class Proto51400009
	{
		/// <summary>
		/// A single act_list that decodes empty when no acts are sent.
		/// </summary>
		[ProtoMember(1)] public List<PActPanelInfo> act_list = new List<PActPanelInfo> ();
	}

	[ProtoContract]
	public class Proto51400013
	{
		[ProtoMember(1)] public int result;
	}

	[ProtoContract]
	public class Proto51400014
	{
		/// <summary>
		/// exchange_set and lucky; Proto51400015 carries count, id and lucky as ints.
		/// </summary>
		[ProtoMember(1)] public List<ProtoExchangeInfo> exchange_set = new List<ProtoExchangeInfo> ();
		[ProtoMember(2)] public int lucky;
	}

	[ProtoContract]
	public class Proto51400015
	{
		[ProtoMember(1)] public int count;
		[ProtoMember(2)] public int id;
		[ProtoMember(3)] public int lucky;
	}

	[ProtoContract]
	public class Proto51400016
	{
		/// <summary>
		/// A lone int, left_source.
		/// </summary>
		[ProtoMember(1)] public int left_source;
	}

	[ProtoContract]
	public class Proto51400017
	{
		/// <summary>
		/// count and left, both ints.
		/// </summary>
		[ProtoMember(1)] public int count;
		[ProtoMember(2)] public int left;
	}

	/// <summary>
	/// Four members: the item list, two pack ints and the suit_info list, all decoding safely to
	/// empty lists when no entries come.
	/// </summary>
	[ProtoContract]
	public class Proto51400101
	{
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
		[ProtoMember(2)] public int pack_size;
		[ProtoMember(3)] public int pack_type;
		[ProtoMember(4)] public List<ProtoSuit> suit_info = new List<ProtoSuit> ();
	}

	[ProtoContract]
	public class Proto51400102
	{
		/// <summary>
		/// Five ints in name order, from add_exp to total_time.
		/// </summary>
		[ProtoMember(1)] public int add_exp;
		[ProtoMember(2)] public int gold_cost;
		[ProtoMember(3)] public int index;
		[ProtoMember(4)] public int left_time;
		[ProtoMember(5)] public int total_time;
	}

	[ProtoContract]
	public class Proto51400103
	{
		/// <summary>
		/// A lone int pack_size.
		/// </summary>
		[ProtoMember(1)] public int pack_size;
	}

	[ProtoContract]
	public class Proto51400106
	{
		[ProtoMember(1)] public int item_id;
	}

	[ProtoContract]
	public class Proto51400115
	{
		/// <summary>
		/// Two different indices, item_index and prop_index, are carried around the item_set list.
		/// </summary>
		[ProtoMember(1)] public int item_index;
		[ProtoMember(2)] public List<ProtoItem> item_set = new List<ProtoItem> ();
		[ProtoMember(3)] public int prop_index;
	}

	/// <summary>
	/// item_amount, item_id and prop_index, all ints.
	/// </summary>
	[ProtoContract]
	public class Proto51400116
	{
		[ProtoMember(1)] public int item_amount;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int prop_index;
	}

	[ProtoContract]
	public class Proto51400117
	{
		/// <summary>
		/// draw_days and draw_vips are int lists, login_days an int, and login_reward a list of
		/// TipsItem.
		/// </summary>
		[ProtoMember(1)] public List<int> draw_days = new List<int> ();
		[ProtoMember(2)] public List<int> draw_vips = new List<int> ();
		[ProtoMember(3)] public int login_days;
		[ProtoMember(4)] public List<TipsItem> login_reward = new List<TipsItem> ();
	}

	[ProtoContract]
	public class Proto51400118
	{
		/// <summary>
		/// A single int draw_day.
		/// </summary>
		[ProtoMember(1)] public int draw_day;
	}

	[ProtoContract]
	public class Proto51400119
	{
		/// <summary>
		/// draw_flag and reward_flag, both ints.
		/// </summary>
		[ProtoMember(1)] public int draw_flag;
		[ProtoMember(2)] public int reward_flag;
	}

	[ProtoContract]
	public class Proto51400133
	{
		/// <summary>
		/// A single list of ProtoSellOut entries.
		/// </summary>
		[ProtoMember(1)] public List<ProtoSellOut> sellout_set = new List<ProtoSellOut> ();
	}

	[ProtoContract]
	public class Proto51400152
	{
		[ProtoMember(1)] public int need_gold;
	}

	/// <summary>
	/// awards and jewel_id are both ProtoItem lists despite their names; item_set holds
	/// ProtoPavilionItem, and the last four members are ints.
	/// </summary>
	[ProtoContract]
	public class Proto51400154
	{
		[ProtoMember(1)] public List<ProtoItem> awards = new List<ProtoItem> ();
		[ProtoMember(2)] public List<ProtoPavilionItem> item_set = new List<ProtoPavilionItem> ();
		[ProtoMember(3)] public List<ProtoItem> jewel_id = new List<ProtoItem> ();
		[ProtoMember(4)] public int price;
		[ProtoMember(5)] public int start;
		[ProtoMember(6)] public int stop;
		[ProtoMember(7)] public int tick;
	}

	/// <summary>
	/// count beside item_set; Proto51400156 carries only the item_set.
	/// </summary>
	[ProtoContract]
	public class Proto51400155
	{
		[ProtoMember(1)] public int count;
		[ProtoMember(2)] public List<ProtoPavilionItem> item_set = new List<ProtoPavilionItem> ();
	}

	[ProtoContract]
	public class Proto51400156
	{
		[ProtoMember(1)] public List<ProtoPavilionItem> item_set = new List<ProtoPavilionItem> ();
	}

	/// <summary>
	/// button and qq, both ints.
	/// </summary>
	[ProtoContract]
	public class Proto51400205
	{
		[ProtoMember(1)] public int button;
		[ProtoMember(2)] public int qq;
	}

	/// <summary>
	/// deposit_mail_amount is an int beside mail_list, which decodes empty when there is no mail.
	/// </summary>
	[ProtoContract]
	public class Proto51400301
	{
		[ProtoMember(1)] public int deposit_mail_amount;
		[ProtoMember(2)] public List<ProtoMailInfo> mail_list = new List<ProtoMailInfo> ();
	}

	/// <summary>
	/// Twelve members: four currency ints, goods_list, and the strings mail_content, mail_title and
	/// role_name, each null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto51400302
	{
		[ProtoMember(1)] public int bind_copper;
		[ProtoMember(2)] public int copper;
		[ProtoMember(3)] public int coupon;
		[ProtoMember(4)] public int gold;
		[ProtoMember(5)] public List<ProtoItem> goods_list = new List<ProtoItem> ();
		[ProtoMember(6)] public int left_minute;
		[ProtoMember(7)] public string mail_content;
		[ProtoMember(8)] public int mail_id;
		[ProtoMember(9)] public string mail_title;
		[ProtoMember(10)] public int mail_type;
		[ProtoMember(11)] public string role_name;
		[ProtoMember(12)] public int sender_vip;
	}

	/// <summary>
	/// Proto51400325 and Proto51400329 share one layout, a task_list at tag 1, so the same bytes
	/// decode into either.
	/// </summary>
	[ProtoContract]
	public class Proto51400325
	{
		[ProtoMember(1)] public List<ProtoTaskInfo> task_list = new List<ProtoTaskInfo> ();
	}

	[ProtoContract]
	public class Proto51400329
	{
		[ProtoMember(1)] public List<ProtoTaskInfo> task_list = new List<ProtoTaskInfo> ();
	}

	/// <summary>
	/// A single int step; Proto51400338 likewise carries a single int value.
	/// </summary>
	[ProtoContract]
	public class Proto51400333
	{
		[ProtoMember(1)] public int step;
	}

	[ProtoContract]
	public class Proto51400338
	{
		[ProtoMember(1)] public int value;
	}

	[ProtoContract]
	public class Proto51400339
	{
		/// <summary>
		/// is_crit_award and type are ints; item is a nested ProtoItem and null when absent.
		/// </summary>
		[ProtoMember(1)] public int is_crit_award;
		[ProtoMember(2)] public ProtoItem item;
		[ProtoMember(3)] public int type;
	}

	[ProtoContract]
	public class Proto51400343
	{
		[ProtoMember(1)] public int status;
	}

	/// <summary>
	/// fast_gold and task_award_money are nested ProtoMoney messages and null when absent;
	/// routine_task is a nested ProtoTaskInfo.
	/// </summary>
	[ProtoContract]
	public class Proto51400344
	{
		[ProtoMember(1)] public List<ProtoItem> extra_item = new List<ProtoItem> ();
		[ProtoMember(2)] public ProtoMoney fast_gold;
		[ProtoMember(3)] public ProtoTaskInfo routine_task;
		[ProtoMember(4)] public int routine_task_index;
		[ProtoMember(5)] public int task_award_exp;
		[ProtoMember(6)] public List<ProtoItem> task_award_item = new List<ProtoItem> ();
		[ProtoMember(7)] public ProtoMoney task_award_money;
		[ProtoMember(8)] public int total_routine_size;
	}

	/// <summary>
	/// left_times and total_times ints around a task_list of ProtoTrialTask.
	/// </summary>
	[ProtoContract]
	public class Proto51400347
	{
		[ProtoMember(1)] public int left_times;
		[ProtoMember(2)] public List<ProtoTrialTask> task_list = new List<ProtoTrialTask> ();
		[ProtoMember(3)] public int total_times;
	}

	/// <summary>
	/// Six members: a nested item plus n_ and s_ pairs of consume and left_times ints, sorted by
	/// name.
	/// </summary>
	[ProtoContract]
	public class Proto51400357
	{
		[ProtoMember(1)] public ProtoItem item;
		[ProtoMember(2)] public int money_amount;
		[ProtoMember(3)] public int n_consume;
		[ProtoMember(4)] public int n_left_times;
		[ProtoMember(5)] public int s_consume;
		[ProtoMember(6)] public int s_left_times;
	}

	[ProtoContract]
	public class Proto51400358
	{
		/// <summary>
		/// A single int crit_times.
		/// </summary>
		[ProtoMember(1)] public int crit_times;
	}

	[ProtoContract]
	public class Proto51400360
	{
		[ProtoMember(1)] public int status;
	}

	/// <summary>
	/// scene_id is an int here, with coord_x and coord_y, unlike the long scene_id in
	/// Proto50100157.
	/// </summary>
	[ProtoContract]
	public class Proto51400362
	{
		[ProtoMember(1)] public int coord_x;
		[ProtoMember(2)] public int coord_y;
		[ProtoMember(3)] public int scene_id;
	}

	[ProtoContract]
	public class Proto51400363
	{
		[ProtoMember(1)] public int result;
	}

	/// <summary>
	/// Four ints: item_money, mount_grade, mount_prop and mount_shape.
	/// </summary>
	[ProtoContract]
	public class Proto51400401
	{
		[ProtoMember(1)] public int item_money;
		[ProtoMember(2)] public int mount_grade;
		[ProtoMember(3)] public int mount_prop;
		[ProtoMember(4)] public int mount_shape;
	}

	[ProtoContract]
	public class Proto51400402
	{
		/// <summary>
		/// eva_flag and mount_grade, both ints.
		/// </summary>
		[ProtoMember(1)] public int eva_flag;
		[ProtoMember(2)] public int mount_grade;
	}

	/// <summary>
	/// Proto51400406 and Proto51401904 share one layout, curr_exp, curr_lvl, first_id, id and
	/// illusion_list at tags 1 to 5, so bytes of one decode into the other.
	/// </summary>
	[ProtoContract]
	public class Proto51400406
	{
		[ProtoMember(1)] public int curr_exp;
		[ProtoMember(2)] public int curr_lvl;
		[ProtoMember(3)] public int first_id;
		[ProtoMember(4)] public int id;
		[ProtoMember(5)] public List<ProtoAIllusion> illusion_list = new List<ProtoAIllusion> ();
	}

	[ProtoContract]
	public class Proto51400409
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto51400502
	{
		/// <summary>
		/// beast_evolve sorts before beast_set because "beast_e" comes before "beast_s".
		/// </summary>
		[ProtoMember(1)] public List<ProtoBeastEvolve> beast_evolve = new List<ProtoBeastEvolve> ();
		[ProtoMember(2)] public List<ProtoBaseBeastInfo> beast_set = new List<ProtoBaseBeastInfo> ();
	}

	[ProtoContract]
	public class Proto51400510
	{
		/// <summary>
		/// lucky is a long here and in Proto51400513; skill_book_id is a list of ints.
		/// </summary>
		[ProtoMember(1)] public long lucky;
		[ProtoMember(2)] public List<int> skill_book_id = new List<int> ();
	}

	[ProtoContract]
	public class Proto51400513
	{
		[ProtoMember(1)] public long lucky;
	}

	/// <summary>
	/// Proto51400522 and Proto51405027 name their first member combine_value and Proto51400525
	/// conbine_value. protobuf-net matches by tag, so all three carry the same two ints at tags 1
	/// and 2 and the names do not affect decoding.
	/// </summary>
	[ProtoContract]
	public class Proto51400522
	{
		[ProtoMember(1)] public int combine_value;
		[ProtoMember(2)] public int total_value;
	}

	[ProtoContract]
	public class Proto51400525
	{
		[ProtoMember(1)] public int conbine_value;
		[ProtoMember(2)] public int total_value;
	}

	/// <summary>
	/// Proto51400527, Proto51400528 and Proto51400529 share one layout, a single nested evolve_type
	/// that is null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto51400527
	{
		[ProtoMember(1)] public ProtoBeastEvolve evolve_type;
	}

	[ProtoContract]
	public class Proto51400528
	{
		[ProtoMember(1)] public ProtoBeastEvolve evolve_type;
	}

	[ProtoContract]
	public class Proto51400529
	{
		[ProtoMember(1)] public ProtoBeastEvolve evolve_type;
	}

	[ProtoContract]
	public class Proto51400617
	{
		/// <summary>
		/// equip_id and result, both ints.
		/// </summary>
		[ProtoMember(1)] public int equip_id;
		[ProtoMember(2)] public int result;
	}

	[ProtoContract]
	public class Proto51400618
	{
		/// <summary>
		/// extras_attr is a nested ProtoEquipPolishStruct and null when absent; item_id is an int.
		/// </summary>
		[ProtoMember(1)] public ProtoEquipPolishStruct extras_attr;
		[ProtoMember(2)] public int item_id;
	}

	/// <summary>
	/// aim_item_id is an int in Proto51400622 and Proto51400625 but a long in Proto51400626.
	/// </summary>
	[ProtoContract]
	public class Proto51400622
	{
		[ProtoMember(1)] public int aim_item_id;
	}

	[ProtoContract]
	public class Proto51400625
	{
		[ProtoMember(1)] public int aim_item_id;
	}

	[ProtoContract]
	public class Proto51400626
	{
		[ProtoMember(1)] public long aim_item_id;
	}

	[ProtoContract]
	public class Proto51400657
	{
		/// <summary>
		/// fashion_id and is_owner are two separate int lists; nothing in the contract ties their
		/// lengths to each other.
		/// </summary>
		[ProtoMember(1)] public List<int> fashion_id = new List<int> ();
		[ProtoMember(2)] public List<int> is_owner = new List<int> ();
	}

	/// <summary>
	/// Ten members in name order. free_dg_pro_cool takes tag 1 ahead of free_divine_get because 'g'
	/// sorts before 'i', and isHaveGift (7) falls between gold (6) and need_gold (8).
	/// </summary>
	[ProtoContract]
	public class Proto51400804
	{
		[ProtoMember(1)] public int free_dg_pro_cool;
		[ProtoMember(2)] public int free_divine_get;
		[ProtoMember(3)] public int free_divine_reset;
		[ProtoMember(4)] public int free_relive_times;
		[ProtoMember(5)] public int free_transfer;
		[ProtoMember(6)] public int gold;
		[ProtoMember(7)] public int isHaveGift;
		[ProtoMember(8)] public int need_gold;
		[ProtoMember(9)] public List<ProtoVipGift> vip_gift = new List<ProtoVipGift> ();
		[ProtoMember(10)] public int vip_type;
	}

	[ProtoContract]
	public class Proto51400805
	{
		[ProtoMember(1)] public List<ProtoPairObj> vip_fashion_set = new List<ProtoPairObj> ();
	}

	[ProtoContract]
	public class Proto51400902
	{
		/// <summary>
		/// cost_fifty, cost_one and cost_ten are ordered by name, so tags 1 to 3 follow fifty, one,
		/// ten rather than the counts. Proto51403501 repeats the trio at tags 2 to 4, after
		/// brave_value.
		/// </summary>
		[ProtoMember(1)] public List<int> cost_fifty = new List<int> ();
		[ProtoMember(2)] public List<int> cost_one = new List<int> ();
		[ProtoMember(3)] public List<int> cost_ten = new List<int> ();
	}

	/// <summary>
	/// Proto51400903 and Proto51400904 share one layout, an item_list at tag 1.
	/// </summary>
	[ProtoContract]
	public class Proto51400903
	{
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class Proto51400904
	{
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class Proto51400908
	{
		/// <summary>
		/// A single list of ProtoDivineRecord; Proto51403505 has the same layout.
		/// </summary>
		[ProtoMember(1)] public List<ProtoDivineRecord> record_list = new List<ProtoDivineRecord> ();
	}

	/// <summary>
	/// exp and savvy ints around item_list and money; money is a nested ProtoMoney and null when
	/// absent.
	/// </summary>
	[ProtoContract]
	public class Proto51401201
	{
		[ProtoMember(1)] public int exp;
		[ProtoMember(2)] public List<ProtoItem> item_list = new List<ProtoItem> ();
		[ProtoMember(3)] public ProtoMoney money;
		[ProtoMember(4)] public int savvy;
	}

	/// <summary>
	/// Proto51401202 and Proto51401203 share one layout, a single int left_tick.
	/// </summary>
	[ProtoContract]
	public class Proto51401202
	{
		[ProtoMember(1)] public int left_tick;
	}

	[ProtoContract]
	public class Proto51401203
	{
		[ProtoMember(1)] public int left_tick;
	}

	[ProtoContract]
	public class Proto51401207
	{
		[ProtoMember(1)] public int gold;
	}

	/// <summary>
	/// script_info is a single nested ProtoScriptInfo, null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto51401208
	{
		[ProtoMember(1)] public ProtoScriptInfo script_info;
	}

	[ProtoContract]
	public class Proto51401451
	{
		/// <summary>
		/// A list of level rewards; Proto51401452 carries only an int level.
		/// </summary>
		[ProtoMember(1)] public List<ProtoLvlReward> rewards_info = new List<ProtoLvlReward> ();
	}

	[ProtoContract]
	public class Proto51401452
	{
		[ProtoMember(1)] public int level;
	}

	[ProtoContract]
	public class Proto51401601
	{
		/// <summary>
		/// item_list and shop_type, matching Proto50100012 in shape but not in member names, so the
		/// same bytes decode into both while the member names differ.
		/// </summary>
		[ProtoMember(1)] public List<ProtoShopItem> item_list = new List<ProtoShopItem> ();
		[ProtoMember(2)] public int shop_type;
	}

	[ProtoContract]
	public class Proto51401602
	{
		[ProtoMember(1)] public int item_id;
		[ProtoMember(2)] public int shop_type;
	}

	/// <summary>
	/// A list of ProtoMagicActBase; Proto51401705 and Proto51401706 each carry a single magic_info
	/// of that type, null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto51401701
	{
		[ProtoMember(1)] public List<ProtoMagicActBase> magic_info = new List<ProtoMagicActBase> ();
	}

	[ProtoContract]
	public class Proto51401705
	{
		[ProtoMember(1)] public ProtoMagicActBase magic_info;
	}

	[ProtoContract]
	public class Proto51401706
	{
		[ProtoMember(1)] public ProtoMagicActBase magic_info;
	}

	[ProtoContract]
	public class Proto51401707
	{
		/// <summary>
		/// drug_used is an int, and fairy_info and skill_info are both lists of ProtoFairyAct,
		/// distinguished only by tag.
		/// </summary>
		[ProtoMember(1)] public int drug_used;
		[ProtoMember(2)] public List<ProtoFairyAct> fairy_info = new List<ProtoFairyAct> ();
		[ProtoMember(3)] public List<ProtoFairyAct> skill_info = new List<ProtoFairyAct> ();
	}

	[ProtoContract]
	public class Proto51401708
	{
		[ProtoMember(1)] public ProtoFairyAct fairy_info;
	}

	/// <summary>
	/// A single int select_icon; Proto51401710 carries a single drug_used.
	/// </summary>
	[ProtoContract]
	public class Proto51401709
	{
		[ProtoMember(1)] public int select_icon;
	}

	[ProtoContract]
	public class Proto51401710
	{
		[ProtoMember(1)] public int drug_used;
	}

	[ProtoContract]
	public class Proto51401711
	{
		[ProtoMember(1)] public ProtoFairyAct skill_info;
	}

	[ProtoContract]
	public class Proto51401720
	{
		/// <summary>
		/// degree, lvl and shape are ints placed around the insert list in name order;
		/// Proto51401721 drops the list and renumbers, so shape is tag 4 here and tag 3 there.
		/// </summary>
		[ProtoMember(1)] public int degree;
		[ProtoMember(2)] public List<ClothInsertInfo> insert = new List<ClothInsertInfo> ();
		[ProtoMember(3)] public int lvl;
		[ProtoMember(4)] public int shape;
	}

	[ProtoContract]
	public class Proto51401721
	{
		[ProtoMember(1)] public int degree;
		[ProtoMember(2)] public int lvl;
		[ProtoMember(3)] public int shape;
	}

	[ProtoContract]
	public class Proto51401722
	{
		/// <summary>
		/// The insert list alone; Proto51401723 carries only shape.
		/// </summary>
		[ProtoMember(1)] public List<ClothInsertInfo> insert = new List<ClothInsertInfo> ();
	}

	[ProtoContract]
	public class Proto51401723
	{
		[ProtoMember(1)] public int shape;
	}

	[ProtoContract]
	public class Proto51401801
	{
		/// <summary>
		/// awards_item decodes to an empty list; display_item is nested and null when absent;
		/// has_awards is an int.
		/// </summary>
		[ProtoMember(1)] public List<ProtoItem> awards_item = new List<ProtoItem> ();
		[ProtoMember(2)] public ProtoItem display_item;
		[ProtoMember(3)] public int has_awards;
	}

	[ProtoContract]
	public class Proto51401806
	{
		[ProtoMember(1)] public int cur_value;
		[ProtoMember(2)] public int target_value;
		/// <summary>
		/// tipsItem is a list of TipsItem beside cur_value and target_value ints.
		/// </summary>
		[ProtoMember(3)] public List<TipsItem> tipsItem = new List<TipsItem> ();
	}

	[ProtoContract]
	public class Proto51401901
	{
		/// <summary>
		/// Four members: curr_wing_id, wing_list and the two wing_skill ints.
		/// </summary>
		[ProtoMember(1)] public int curr_wing_id;
		[ProtoMember(2)] public List<ProtoWing> wing_list = new List<ProtoWing> ();
		[ProtoMember(3)] public int wing_skill;
		[ProtoMember(4)] public int wing_skill_level;
	}

	[ProtoContract]
	public class Proto51401902
	{
		/// <summary>
		/// wing_id, wing_level and wing_process, all ints.
		/// </summary>
		[ProtoMember(1)] public int wing_id;
		[ProtoMember(2)] public int wing_level;
		[ProtoMember(3)] public int wing_process;
	}

	[ProtoContract]
	public class Proto51401904
	{
		[ProtoMember(1)] public int curr_exp;
		[ProtoMember(2)] public int curr_lvl;
		[ProtoMember(3)] public int first_id;
		[ProtoMember(4)] public int id;
		[ProtoMember(5)] public List<ProtoAIllusion> illusion_list = new List<ProtoAIllusion> ();
	}

	[ProtoContract]
	public class Proto51401905
	{
		[ProtoMember(1)] public int id;
	}

	/// <summary>
	/// cloud_type_vc and cloud_vc are two int lists; Proto51402205 repeats them at tags 1 and 2
	/// before seven cost and count ints.
	/// </summary>
	[ProtoContract]
	public class Proto51402201
	{
		[ProtoMember(1)] public List<int> cloud_type_vc = new List<int> ();
		[ProtoMember(2)] public List<int> cloud_vc = new List<int> ();
	}

	[ProtoContract]
	public class Proto51402203
	{
		/// <summary>
		/// Four ints: copper_times, god_num, next_gold_cost and nimbus_num.
		/// </summary>
		[ProtoMember(1)] public int copper_times;
		[ProtoMember(2)] public int god_num;
		[ProtoMember(3)] public int next_gold_cost;
		[ProtoMember(4)] public int nimbus_num;
	}

	[ProtoContract]
	public class Proto51402204
	{
		[ProtoMember(1)] public int god_num;
		[ProtoMember(2)] public int nimbus_num;
	}

	/// <summary>
	/// Nine members, the two cloud lists followed by cost and count ints in name order.
	/// </summary>
	[ProtoContract]
	public class Proto51402205
	{
		[ProtoMember(1)] public List<int> cloud_type_vc = new List<int> ();
		[ProtoMember(2)] public List<int> cloud_vc = new List<int> ();
		[ProtoMember(3)] public int copper_cost;
		[ProtoMember(4)] public int copper_times;
		[ProtoMember(5)] public int god_direct_cost;
		[ProtoMember(6)] public int god_num;
		[ProtoMember(7)] public int gold_cost;
		[ProtoMember(8)] public int high_direct_cost;
		[ProtoMember(9)] public int nimbus_num;
	}

	[ProtoContract]
	public class Proto51402402
	{
		/// <summary>
		/// A single int condition.
		/// </summary>
		[ProtoMember(1)] public int condition;
	}

	/// <summary>
	/// Proto51402403 and Proto51402404 share one layout, an item_list at tag 1.
	/// </summary>
	[ProtoContract]
	public class Proto51402403
	{
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class Proto51402404
	{
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
	}

	/// <summary>
	/// Twenty-eight ints. Name order places every cur_ member first, then cultivation-unrelated
	/// scalars such as isFull, level, need_lvl, round and the two skill ints, and the total_
	/// members last.
	/// </summary>
	[ProtoContract]
	public class Proto51402701
	{
		[ProtoMember(1)] public int cultivation;
		[ProtoMember(2)] public int cur_attack;
		[ProtoMember(3)] public int cur_attack_low;
		[ProtoMember(4)] public int cur_avoid;
		[ProtoMember(5)] public int cur_crit;
		[ProtoMember(6)] public int cur_cultivation;
		[ProtoMember(7)] public int cur_defence;
		[ProtoMember(8)] public int cur_defence_low;
		[ProtoMember(9)] public int cur_health;
		[ProtoMember(10)] public int cur_hit;
		[ProtoMember(11)] public int cur_magic;
		[ProtoMember(12)] public int cur_toughness;
		[ProtoMember(13)] public int isFull;
		[ProtoMember(14)] public int level;
		[ProtoMember(15)] public int need_lvl;
		[ProtoMember(16)] public int round;
		[ProtoMember(17)] public int skill_id;
		[ProtoMember(18)] public int skill_lvl;
		[ProtoMember(19)] public int total_attack;
		[ProtoMember(20)] public int total_attack_low;
		[ProtoMember(21)] public int total_avoid;
		[ProtoMember(22)] public int total_crit;
		[ProtoMember(23)] public int total_defence;
		[ProtoMember(24)] public int total_defence_low;
		[ProtoMember(25)] public int total_health;
		[ProtoMember(26)] public int total_hit;
		[ProtoMember(27)] public int total_magic;
		[ProtoMember(28)] public int total_toughness;
	}

	[ProtoContract]
	public class Proto51402702
	{
		/// <summary>
		/// A single int flag.
		/// </summary>
		[ProtoMember(1)] public int flag;
	}

	[ProtoContract]
	public class Proto51402703
	{
		/// <summary>
		/// cultivation, extra_exp and left_times, all ints.
		/// </summary>
		[ProtoMember(1)] public int cultivation;
		[ProtoMember(2)] public int extra_exp;
		[ProtoMember(3)] public int left_times;
	}

	/// <summary>
	/// Item_list gets tag 1 ahead of copper, because ordinal order compares code points and 'I'
	/// (0x49) sorts before every lowercase letter.
	/// </summary>
	[ProtoContract]
	public class Proto51402704
	{
		[ProtoMember(1)] public List<ProtoMallItem> Item_list = new List<ProtoMallItem> ();
		[ProtoMember(2)] public int copper;
		[ProtoMember(3)] public int cultivation;
		[ProtoMember(4)] public int extra_exp;
		[ProtoMember(5)] public int get_cultivation;
		[ProtoMember(6)] public int gold;
		[ProtoMember(7)] public int left_times;
		[ProtoMember(8)] public int need_exp;
	}

	/// <summary>
	/// cultivation, flag, get_cultivation and gold, all ints.
	/// </summary>
	[ProtoContract]
	public class Proto51402705
	{
		[ProtoMember(1)] public int cultivation;
		[ProtoMember(2)] public int flag;
		[ProtoMember(3)] public int get_cultivation;
		[ProtoMember(4)] public int gold;
	}

	[ProtoContract]
	public class Proto51402901
	{
	}

	[ProtoContract]
	public class Proto51402905
	{
		/// <summary>
		/// A single int vip_type.
		/// </summary>
		[ProtoMember(1)] public int vip_type;
	}

	[ProtoContract]
	public class Proto51403002
	{
		/// <summary>
		/// A single list of ProtoHunterShopItem; Proto51403508 adds a brave int at tag 1.
		/// </summary>
		[ProtoMember(1)] public List<ProtoHunterShopItem> shop_items = new List<ProtoHunterShopItem> ();
	}

	/// <summary>
	/// skill_level_list takes tag 4 ahead of skill_list at 5, because after "skill_l" the 'e' sorts
	/// before the 'i'; Proto51403401 keeps the same pair at tags 5 and 6.
	/// </summary>
	[ProtoContract]
	public class Proto51403101
	{
		[ProtoMember(1)] public int is_max_level;
		[ProtoMember(2)] public int level;
		[ProtoMember(3)] public int progress;
		[ProtoMember(4)] public List<int> skill_level_list = new List<int> ();
		[ProtoMember(5)] public List<int> skill_list = new List<int> ();
	}

	[ProtoContract]
	public class Proto51403102
	{
		/// <summary>
		/// cost_item, is_max_level and skill_level ints; Proto51403404 has the same layout.
		/// </summary>
		[ProtoMember(1)] public int cost_item;
		[ProtoMember(2)] public int is_max_level;
		[ProtoMember(3)] public int skill_level;
	}

	[ProtoContract]
	public class Proto51403202
	{
		/// <summary>
		/// A single int spoor_id; Proto51403203 carries a single int illusion_id.
		/// </summary>
		[ProtoMember(1)] public int spoor_id;
	}

	[ProtoContract]
	public class Proto51403203
	{
		[ProtoMember(1)] public int illusion_id;
	}

	[ProtoContract]
	public class Proto51403204
	{
		/// <summary>
		/// Four ints about the spoor: progress_upper, spoor_id, spoor_lv and spoor_progress.
		/// </summary>
		[ProtoMember(1)] public int progress_upper;
		[ProtoMember(2)] public int spoor_id;
		[ProtoMember(3)] public int spoor_lv;
		[ProtoMember(4)] public int spoor_progress;
	}

	[ProtoContract]
	public class Proto51403205
	{
		/// <summary>
		/// Three ints followed by illusion_list of SpoorIllusionInfo.
		/// </summary>
		[ProtoMember(1)] public int illusion_exp;
		[ProtoMember(2)] public int illusion_id;
		[ProtoMember(3)] public int illusion_level;
		[ProtoMember(4)] public List<SpoorIllusionInfo> illusion_list = new List<SpoorIllusionInfo> ();
	}

	/// <summary>
	/// Five separate int lists; nothing in the contract ties their lengths together.
	/// </summary>
	[ProtoContract]
	public class Proto51403301
	{
		[ProtoMember(1)] public List<int> is_full = new List<int> ();
		[ProtoMember(2)] public List<int> ring_id = new List<int> ();
		[ProtoMember(3)] public List<int> ring_level = new List<int> ();
		[ProtoMember(4)] public List<int> ring_process = new List<int> ();
		[ProtoMember(5)] public List<int> selected = new List<int> ();
	}

	[ProtoContract]
	public class Proto51403303
	{
		/// <summary>
		/// is_full, ring_id, ring_level and ring_process as single ints.
		/// </summary>
		[ProtoMember(1)] public int is_full;
		[ProtoMember(2)] public int ring_id;
		[ProtoMember(3)] public int ring_level;
		[ProtoMember(4)] public int ring_process;
	}

	[ProtoContract]
	public class Proto51403401
	{
		[ProtoMember(1)] public int is_max_level;
		[ProtoMember(2)] public int level;
		[ProtoMember(3)] public int progress;
		/// <summary>
		/// shape_id is a long here, among int level and progress members.
		/// </summary>
		[ProtoMember(4)] public long shape_id;
		[ProtoMember(5)] public List<int> skill_level_list = new List<int> ();
		[ProtoMember(6)] public List<int> skill_list = new List<int> ();
	}

	[ProtoContract]
	public class Proto51403404
	{
		[ProtoMember(1)] public int cost_item;
		[ProtoMember(2)] public int is_max_level;
		[ProtoMember(3)] public int skill_level;
	}

	[ProtoContract]
	public class Proto51403410
	{
		/// <summary>
		/// soul_info is a list of ProtoFairyAct with an int value; Proto51403412 carries a single
		/// soul_info, null when absent.
		/// </summary>
		[ProtoMember(1)] public List<ProtoFairyAct> soul_info = new List<ProtoFairyAct> ();
		[ProtoMember(2)] public int value;
	}

	[ProtoContract]
	public class Proto51403411
	{
		[ProtoMember(1)] public int value;
	}

	[ProtoContract]
	public class Proto51403412
	{
		[ProtoMember(1)] public ProtoFairyAct soul_info;
		[ProtoMember(2)] public int value;
	}

	[ProtoContract]
	public class Proto51403501
	{
		[ProtoMember(1)] public int brave_value;
		[ProtoMember(2)] public List<int> cost_fifty = new List<int> ();
		[ProtoMember(3)] public List<int> cost_one = new List<int> ();
		[ProtoMember(4)] public List<int> cost_ten = new List<int> ();
	}

	/// <summary>
	/// Proto51403502, Proto51403503 and Proto51403504 share one layout, an item_list at tag 1.
	/// </summary>
	[ProtoContract]
	public class Proto51403502
	{
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class Proto51403503
	{
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class Proto51403504
	{
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class Proto51403505
	{
		[ProtoMember(1)] public List<ProtoDivineRecord> record_list = new List<ProtoDivineRecord> ();
	}

	[ProtoContract]
	public class Proto51403508
	{
		[ProtoMember(1)] public int brave;
		[ProtoMember(2)] public List<ProtoHunterShopItem> shop_items = new List<ProtoHunterShopItem> ();
	}

	/// <summary>
	/// PropSaleWindow.rOpenWindow makes one tab per page_list entry, labelled 1 to n, and keeps
	/// each id widened to long. An empty list makes no tabs and sends no page request, since the
	/// first page is only asked for when at least one id came.
	/// </summary>
	[ProtoContract]
	public class Proto51403701
	{
		/// <summary>
		/// Tab i is placed at x = 60 + i * 134, so the third page's tab (i = 2) sits at x = 328.
		/// </summary>
		[ProtoMember(1)] public List<int> page_list = new List<int> ();
	}

	/// <summary>
	/// PropSaleWindow.rSelectPage lays out item_list first and pack_list after it on one running
	/// cell count, three per row. With 2 items and 4 packs, the packs fill cells 2 to 5: cell 2 at
	/// (790, -150), and cell 3 starts the next row at (170, -335).
	/// </summary>
	[ProtoContract]
	public class Proto51403702
	{
		[ProtoMember(1)] public List<ProtoSalePropsItem> item_list = new List<ProtoSalePropsItem> ();
		/// <summary>
		/// left_time and page_id are per page, not per cell: PropSaleWindow hands the same two
		/// values to every prop and pack cell of the page.
		/// </summary>
		[ProtoMember(2)] public int left_time;
		/// <summary>
		/// Each pack cell gets its position within pack_list, counted again from 0, so a prop and a
		/// pack on one page can carry the same index and only the id tells them apart.
		/// </summary>
		[ProtoMember(3)] public List<ProtoSalePropsPack> pack_list = new List<ProtoSalePropsPack> ();
		/// <summary>
		/// page_id takes tag 4 after pack_list because "pack" sorts before "page" ('c' before 'g').
		/// </summary>
		[ProtoMember(4)] public int page_id;
	}

	/// <summary>
	/// PropSaleWindow.RefreshData updates every prop or pack cell whose id equals item_id and whose
	/// index equals item_index, passing left_times to it. A reply that matches no cell changes
	/// nothing on screen.
	/// </summary>
	[ProtoContract]
	public class Proto51403703
	{
		[ProtoMember(1)] public long item_id;
		[ProtoMember(2)] public int item_index;
		[ProtoMember(3)] public int left_times;
	}

	[ProtoContract]
	public class Proto51403801
	{
		/// <summary>
		/// A single list of ProtoMagicAppliancesInfo.
		/// </summary>
		[ProtoMember(1)] public List<ProtoMagicAppliancesInfo> all_info = new List<ProtoMagicAppliancesInfo> ();
	}

	[ProtoContract]
	public class Proto51403802
	{
		/// <summary>
		/// Proto51403802 and Proto51403803 share one layout, lvl, process and type ints at tags 1
		/// to 3.
		/// </summary>
		[ProtoMember(1)] public int lvl;
		[ProtoMember(2)] public int process;
		[ProtoMember(3)] public int type;
	}

	[ProtoContract]
	public class Proto51403803
	{
		[ProtoMember(1)] public int lvl;
		[ProtoMember(2)] public int process;
		[ProtoMember(3)] public int type;
	}

	[ProtoContract]
	public class Proto51403804
	{
		/// <summary>
		/// A single int open_panel.
		/// </summary>
		[ProtoMember(1)] public int open_panel;
	}

	/// <summary>
	/// Nine members: item_list and raffle_list among seven int times and amounts.
	/// </summary>
	[ProtoContract]
	public class Proto51403901
	{
		[ProtoMember(1)] public int begin_time;
		[ProtoMember(2)] public int end_time;
		[ProtoMember(3)] public int exchange_gold;
		[ProtoMember(4)] public int free_times;
		[ProtoMember(5)] public int inline_time;
		[ProtoMember(6)] public List<ProtoItem> item_list = new List<ProtoItem> ();
		[ProtoMember(7)] public int left_activity_end_time;
		[ProtoMember(8)] public int once_gold;
		[ProtoMember(9)] public List<ProtoScratchTicket> raffle_list = new List<ProtoScratchTicket> ();
	}

	[ProtoContract]
	public class Proto51403902
	{
		/// <summary>
		/// A single award_list of ProtoItem.
		/// </summary>
		[ProtoMember(1)] public List<ProtoItem> award_list = new List<ProtoItem> ();
	}

	/// <summary>
	/// Proto51403903 and Proto51403904 share one layout: free_times, online_time and raffle_list.
	/// </summary>
	[ProtoContract]
	public class Proto51403903
	{
		[ProtoMember(1)] public int free_times;
		[ProtoMember(2)] public int online_time;
		[ProtoMember(3)] public List<ProtoScratchTicket> raffle_list = new List<ProtoScratchTicket> ();
	}

	[ProtoContract]
	public class Proto51403904
	{
		[ProtoMember(1)] public int free_times;
		[ProtoMember(2)] public int online_time;
		[ProtoMember(3)] public List<ProtoScratchTicket> raffle_list = new List<ProtoScratchTicket> ();
	}

	[ProtoContract]
	public class Proto51403905
	{
	}

	/// <summary>
	/// Name order puts costCopper (2) before costCopperToGold (3), since a prefix sorts first, and
	/// both before costGold (4), since 'C' sorts before 'G'. costCopper is the only long.
	/// </summary>
	[ProtoContract]
	public class Proto51404001
	{
		[ProtoMember(1)] public int allGold;
		[ProtoMember(2)] public long costCopper;
		[ProtoMember(3)] public int costCopperToGold;
		[ProtoMember(4)] public int costGold;
		[ProtoMember(5)] public List<ProtoPairObj> costItem = new List<ProtoPairObj> ();
		[ProtoMember(6)] public int intensifyValue;
	}

	[ProtoContract]
	public class Proto51404002
	{
		/// <summary>
		/// Four ints: index, intensifyValue, isUpgrade and packType.
		/// </summary>
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int intensifyValue;
		[ProtoMember(3)] public int isUpgrade;
		[ProtoMember(4)] public int packType;
	}

	[ProtoContract]
	public class Proto51404102
	{
		/// <summary>
		/// A single int newId; Proto51404201 carries a single int itemId.
		/// </summary>
		[ProtoMember(1)] public int newId;
	}

	[ProtoContract]
	public class Proto51404201
	{
		[ProtoMember(1)] public int itemId;
	}

	[ProtoContract]
	public class Proto51404301
	{
		/// <summary>
		/// A single item_list.
		/// </summary>
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class Proto51404401
	{
		/// <summary>
		/// id, info, is_batch and luckValue; info is a list of ProtoEquipPolishStruct.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public List<ProtoEquipPolishStruct> info = new List<ProtoEquipPolishStruct> ();
		[ProtoMember(3)] public int is_batch;
		[ProtoMember(4)] public int luckValue;
	}

	[ProtoContract]
	public class Proto51404402
	{
		/// <summary>
		/// id and luck_num ints, with washResult as a list of ProtoEquipPolishStruct.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int luck_num;
		[ProtoMember(3)] public List<ProtoEquipPolishStruct> washResult = new List<ProtoEquipPolishStruct> ();
	}

	[ProtoContract]
	public class Proto51404403
	{
		/// <summary>
		/// id with a single nested info, null when absent.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public ProtoEquipPolishStruct info;
	}

	[ProtoContract]
	public class Proto51404504
	{
		/// <summary>
		/// A single int id.
		/// </summary>
		[ProtoMember(1)] public int id;
	}

	/// <summary>
	/// Proto51404601 and Proto51404701 share one layout, a list of ProtoTalisman at tag 1;
	/// Proto51404602 and Proto51404702 each carry a single talisman.
	/// </summary>
	[ProtoContract]
	public class Proto51404601
	{
		[ProtoMember(1)] public List<ProtoTalisman> list = new List<ProtoTalisman> ();
	}

	[ProtoContract]
	public class Proto51404602
	{
		[ProtoMember(1)] public ProtoTalisman talisman;
	}

	[ProtoContract]
	public class Proto51404603
	{
		/// <summary>
		/// Five ints: id and the four rank members, rankGrade, rankLvl, rankStar and rankValue.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int rankGrade;
		[ProtoMember(3)] public int rankLvl;
		[ProtoMember(4)] public int rankStar;
		[ProtoMember(5)] public int rankValue;
	}

	[ProtoContract]
	public class Proto51404701
	{
		[ProtoMember(1)] public List<ProtoTalisman> list = new List<ProtoTalisman> ();
	}

	[ProtoContract]
	public class Proto51404702
	{
		[ProtoMember(1)] public ProtoTalisman talisman;
	}

	[ProtoContract]
	public class Proto51404703
	{
		/// <summary>
		/// Seven ints: id, the four quality members, skillId and skillLvl.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int qualityGrade;
		[ProtoMember(3)] public int qualityLvl;
		[ProtoMember(4)] public int qualityStar;
		[ProtoMember(5)] public int qualityValue;
		[ProtoMember(6)] public int skillId;
		[ProtoMember(7)] public int skillLvl;
	}

	[ProtoContract]
	public class Proto51404704
	{
		/// <summary>
		/// isPut is a bool, so false and an absent tag 1 decode alike.
		/// </summary>
		[ProtoMember(1)] public bool isPut;
	}

	[ProtoContract]
	public class Proto51404801
	{
		/// <summary>
		/// list and type, the list decoding empty when no fashions are sent.
		/// </summary>
		[ProtoMember(1)] public List<ProtoFashion> list = new List<ProtoFashion> ();
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto51404802
	{
		/// <summary>
		/// Proto51404802, Proto51404804 and Proto51404809 share one layout, a single nested fashion
		/// that is null when absent.
		/// </summary>
		[ProtoMember(1)] public ProtoFashion fashion;
	}

	[ProtoContract]
	public class Proto51404804
	{
		[ProtoMember(1)] public ProtoFashion fashion;
	}

	[ProtoContract]
	public class Proto51404805
	{
		/// <summary>
		/// A list of ProtoTitle; Proto51404806, Proto51404807 and Proto51404808 each carry a single
		/// title.
		/// </summary>
		[ProtoMember(1)] public List<ProtoTitle> list = new List<ProtoTitle> ();
	}

	[ProtoContract]
	public class Proto51404806
	{
		[ProtoMember(1)] public ProtoTitle title;
	}

	[ProtoContract]
	public class Proto51404807
	{
		[ProtoMember(1)] public ProtoTitle title;
	}

	[ProtoContract]
	public class Proto51404808
	{
		[ProtoMember(1)] public ProtoTitle title;
	}

	[ProtoContract]
	public class Proto51404809
	{
		[ProtoMember(1)] public ProtoFashion fashion;
	}

	[ProtoContract]
	public class Proto51404810
	{
		/// <summary>
		/// id, price and shop_type, all ints.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int price;
		[ProtoMember(3)] public int shop_type;
	}

	/// <summary>
	/// Twenty-seven members. ability_trans_rate is a float, which protobuf sends as a fixed 32-bit
	/// value. In name order growgrowth_attack precedes growth_crit ('g' before 't'), lifeSoulValue
	/// precedes liftSoul ('e' before 't'), and skillList precedes skill_block ('L' 0x4C before '_'
	/// 0x5F).
	/// </summary>
	[ProtoContract]
	public class Proto51405001
	{
		[ProtoMember(1)] public float ability_trans_rate;
		[ProtoMember(2)] public int actionState;
		[ProtoMember(3)] public int attack;
		[ProtoMember(4)] public int beastAbility;
		[ProtoMember(5)] public int beastGrowth;
		[ProtoMember(6)] public int beastLevel;
		[ProtoMember(7)] public int conbine_value;
		[ProtoMember(8)] public int crite;
		[ProtoMember(9)] public int earthSoul;
		[ProtoMember(10)] public int earthSoulValue;
		[ProtoMember(11)] public int elementAtack;
		[ProtoMember(12)] public int evolveLvl;
		[ProtoMember(13)] public int growgrowth_attack;
		[ProtoMember(14)] public int growth_crit;
		[ProtoMember(15)] public int growth_hit;
		[ProtoMember(16)] public int hit;
		[ProtoMember(17)] public int is_guard;
		[ProtoMember(18)] public int lifeSoulValue;
		[ProtoMember(19)] public int liftSoul;
		/// <summary>
		/// petID is a long; petName is a string and null when absent.
		/// </summary>
		[ProtoMember(20)] public long petID;
		[ProtoMember(21)] public string petName;
		[ProtoMember(22)] public int petTypeID;
		[ProtoMember(23)] public List<ProtoBeastSkill> skillList = new List<ProtoBeastSkill> ();
		[ProtoMember(24)] public int skill_block;
		[ProtoMember(25)] public int skySoul;
		[ProtoMember(26)] public int skySoulValue;
		[ProtoMember(27)] public int total_value;
	}

	[ProtoContract]
	public class Proto51405004
	{
		/// <summary>
		/// Proto51405004 and Proto51405005 share one layout, a beast_set at tag 1.
		/// </summary>
		[ProtoMember(1)] public List<ProtoBaseBeastInfo> beast_set = new List<ProtoBaseBeastInfo> ();
	}

	[ProtoContract]
	public class Proto51405005
	{
		[ProtoMember(1)] public List<ProtoBaseBeastInfo> beast_set = new List<ProtoBaseBeastInfo> ();
	}

	[ProtoContract]
	public class Proto51405006
	{
		/// <summary>
		/// Nine members: petID is a long, petName a string, and the flags and growth values ints.
		/// </summary>
		[ProtoMember(1)] public int change_value;
		[ProtoMember(2)] public int growth_level;
		[ProtoMember(3)] public int growth_value;
		[ProtoMember(4)] public int index;
		[ProtoMember(5)] public long petID;
		[ProtoMember(6)] public string petName;
		[ProtoMember(7)] public int petTypeID;
		[ProtoMember(8)] public int success_flag;
		[ProtoMember(9)] public int upgrade_flag;
	}

	[ProtoContract]
	public class Proto51405007
	{
		/// <summary>
		/// Nine ints about the soul values, refine_flag, refine_value and soul_type.
		/// </summary>
		[ProtoMember(1)] public int earth_soul;
		[ProtoMember(2)] public int earth_value;
		[ProtoMember(3)] public int life_soul;
		[ProtoMember(4)] public int life_value;
		[ProtoMember(5)] public int refine_flag;
		[ProtoMember(6)] public int refine_value;
		[ProtoMember(7)] public int sky_soul;
		[ProtoMember(8)] public int sky_value;
		[ProtoMember(9)] public int soul_type;
	}

	[ProtoContract]
	public class Proto51405027
	{
		[ProtoMember(1)] public int combine_value;
		[ProtoMember(2)] public int total_value;
	}

	[ProtoContract]
	public class Proto51405101
	{
		/// <summary>
		/// A single int force.
		/// </summary>
		[ProtoMember(1)] public int force;
	}

	/// <summary>
	/// Proto51405301, Proto51405302, Proto51405305 and Proto51405307 share one layout, a single
	/// chat_info that is null when absent.
	/// </summary>
	[ProtoContract]
	public class Proto51405301
	{
		[ProtoMember(1)] public ProtoChatInfo chat_info;
	}

	[ProtoContract]
	public class Proto51405302
	{
		[ProtoMember(1)] public ProtoChatInfo chat_info;
	}

	[ProtoContract]
	public class Proto51405305
	{
		[ProtoMember(1)] public ProtoChatInfo chat_info;
	}

	[ProtoContract]
	public class Proto51405306
	{
		/// <summary>
		/// msg is carried as a length-prefixed block of raw bytes that protobuf-net does not
		/// interpret; type is an int beside it.
		/// </summary>
		[ProtoMember(1)] public byte[] msg;
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto51405307
	{
		[ProtoMember(1)] public ProtoChatInfo chat_info;
	}

	[ProtoContract]
	public class Proto51405401
	{
		/// <summary>
		/// activity_active and activity_time ints, mall_list and shop_type.
		/// </summary>
		[ProtoMember(1)] public int activity_active;
		[ProtoMember(2)] public int activity_time;
		[ProtoMember(3)] public List<ProtoMallItem> mall_list = new List<ProtoMallItem> ();
		[ProtoMember(4)] public int shop_type;
	}

	[ProtoContract]
	public class Proto51405602
	{
		[ProtoMember(1)] public long leader_id;
		[ProtoMember(2)] public List<ProtoTeamer> mem_list = new List<ProtoTeamer> ();
		[ProtoMember(3)] public int team_state;
	}

	[ProtoContract]
	public class Proto51405604
	{
		[ProtoMember(1)] public long leader_id;
		[ProtoMember(2)] public List<ProtoTeamer> mem_list = new List<ProtoTeamer> ();
		[ProtoMember(3)] public int team_state;
	}

	[ProtoContract]
	public class Proto51405605
	{
		[ProtoMember(1)] public long leader_id;
		[ProtoMember(2)] public List<ProtoTeamer> mem_list = new List<ProtoTeamer> ();
		[ProtoMember(3)] public int team_state;
	}

	[ProtoContract]
	public class Proto51405606
	{
		[ProtoMember(1)] public long leader_id;
		[ProtoMember(2)] public List<ProtoTeamer> mem_list = new List<ProtoTeamer> ();
		[ProtoMember(3)] public int team_state;
	}

	[ProtoContract]
	public class Proto51405607
	{
		[ProtoMember(1)] public long leader_id;
		[ProtoMember(2)] public List<ProtoTeamer> mem_list = new List<ProtoTeamer> ();
		[ProtoMember(3)] public int team_state;
	}

	[ProtoContract]
	public class Proto51405701
	{
		/// <summary>
		/// Four members, three of them strings: contact, content and title.
		/// </summary>
		[ProtoMember(1)] public string contact;
		[ProtoMember(2)] public string content;
		[ProtoMember(3)] public string title;
		[ProtoMember(4)] public int type;
	}

	[ProtoContract]
	public class Proto51405702
	{
		/// <summary>
		/// Proto51405702 and Proto51405704 share one layout, a record_list at tag 1.
		/// </summary>
		[ProtoMember(1)] public List<ProtoCustomerSVCRecord> record_list = new List<ProtoCustomerSVCRecord> ();
	}

	[ProtoContract]
	public class Proto51405703
	{
		/// <summary>
		/// A single int code.
		/// </summary>
		[ProtoMember(1)] public int code;
	}

	[ProtoContract]
	public class Proto51405704
	{
		[ProtoMember(1)] public List<ProtoCustomerSVCRecord> record_list = new List<ProtoCustomerSVCRecord> ();
	}

	[ProtoContract]
	public class Proto51405706
	{
		/// <summary>
		/// id and score, both ints.
		/// </summary>
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int score;
	}

	[ProtoContract]
	public class Proto51405901
	{
		/// <summary>
		/// A faction page; Proto51405912 and Proto51405917 use the same pageNow and totalPages pair
		/// at tags 2 and 3.
		/// </summary>
		[ProtoMember(1)] public List<ProtoFaction> list = new List<ProtoFaction> ();
		[ProtoMember(2)] public int pageNow;
		[ProtoMember(3)] public int totalPages;
	}

	[ProtoContract]
	public class Proto51405902
	{
		/// <summary>
		/// Proto51405902 and Proto51405904 share one layout: index as a long and name as a string.
		/// </summary>
		[ProtoMember(1)] public long index;
		[ProtoMember(2)] public string name;
	}

	[ProtoContract]
	public class Proto51405904
	{
		[ProtoMember(1)] public long index;
		[ProtoMember(2)] public string name;
	}

	[ProtoContract]
	public class Proto51405908
	{
		/// <summary>
		/// A single list of ProtoFactionShopItem.
		/// </summary>
		[ProtoMember(1)] public List<ProtoFactionShopItem> list = new List<ProtoFactionShopItem> ();
	}

	[ProtoContract]
	public class Proto51405910
	{
		/// <summary>
		/// currentDonate beside a list of pairs.
		/// </summary>
		[ProtoMember(1)] public int currentDonate;
		[ProtoMember(2)] public List<ProtoPairObj> list = new List<ProtoPairObj> ();
	}

	[ProtoContract]
	public class Proto51405911
	{
		/// <summary>
		/// currentDonate, id and lv, all ints.
		/// </summary>
		[ProtoMember(1)] public int currentDonate;
		[ProtoMember(2)] public int id;
		[ProtoMember(3)] public int lv;
	}

	[ProtoContract]
	public class Proto51405912
	{
		[ProtoMember(1)] public List<ProtoFactionMember> list = new List<ProtoFactionMember> ();
		[ProtoMember(2)] public int pageNow;
		[ProtoMember(3)] public int totalPages;
	}

	[ProtoContract]
	public class Proto51405913
	{
		/// <summary>
		/// Eleven members; index is a long, intro, leaderName and name are strings, and the rest
		/// ints.
		/// </summary>
		[ProtoMember(1)] public int count;
		[ProtoMember(2)] public int currentExp;
		[ProtoMember(3)] public int fighting;
		[ProtoMember(4)] public long index;
		[ProtoMember(5)] public string intro;
		[ProtoMember(6)] public string leaderName;
		[ProtoMember(7)] public int lvl;
		[ProtoMember(8)] public string name;
		[ProtoMember(9)] public int position;
		[ProtoMember(10)] public int rank;
		[ProtoMember(11)] public int totalExp;
	}

	[ProtoContract]
	public class Proto51405917
	{
		[ProtoMember(1)] public List<ProtoFactionLog> list = new List<ProtoFactionLog> ();
		[ProtoMember(2)] public int pageNow;
		[ProtoMember(3)] public int totalPages;
	}

	[ProtoContract]
	public class Proto51405931
	{
		/// <summary>
		/// A single int hasSalary.
		/// </summary>
		[ProtoMember(1)] public int hasSalary;
	}

	[ProtoContract]
	public class Proto51405932
	{
		/// <summary>
		/// Name order gives donateCopperLeft, donateGlodLeft, toalCopper and toalGlod tags 1 to 4.
		/// </summary>
		[ProtoMember(1)] public int donateCopperLeft;
		[ProtoMember(2)] public int donateGlodLeft;
		[ProtoMember(3)] public int toalCopper;
		[ProtoMember(4)] public int toalGlod;
	}

	[ProtoContract]
	public class Proto51405935
	{
		/// <summary>
		/// Proto51405935 and Proto51405936 share one layout, mode and state ints.
		/// </summary>
		[ProtoMember(1)] public int mode;
		[ProtoMember(2)] public int state;
	}

	[ProtoContract]
	public class Proto51405936
	{
		[ProtoMember(1)] public int mode;
		[ProtoMember(2)] public int state;
	}

	[ProtoContract]
	public class Proto51405938
	{
		/// <summary>
		/// A list of ProtoFactionProtectRank beside a single int totalPage.
		/// </summary>
		[ProtoMember(1)] public List<ProtoFactionProtectRank> list = new List<ProtoFactionProtectRank> ();
		[ProtoMember(2)] public int totalPage;
	}

	[ProtoContract]
	public class Proto51406203
	{
		/// <summary>
		/// kind, px and py ints, and roleId as a long.
		/// </summary>
		[ProtoMember(1)] public int kind;
		[ProtoMember(2)] public int px;
		[ProtoMember(3)] public int py;
		[ProtoMember(4)] public long roleId;
	}

	[ProtoContract]
	public class Proto51406405
	{
		/// <summary>
		/// Three bools, two ints and three lists. autoUseDrug is a single int while autoUseScroll
		/// is a list of bools; 'D' sorts before 'S', so it takes tag 5 ahead of autoUseScroll at 6.
		/// </summary>
		[ProtoMember(1)] public bool autoAvoidBoss;
		[ProtoMember(2)] public bool autoBuyDrug;
		[ProtoMember(3)] public int autoPickUp;
		[ProtoMember(4)] public bool autoRevive;
		[ProtoMember(5)] public int autoUseDrug;
		[ProtoMember(6)] public List<bool> autoUseScroll = new List<bool> ();
		[ProtoMember(7)] public List<int> lifeAndMagic = new List<int> ();
		[ProtoMember(8)] public List<int> transferHp = new List<int> ();
	}

	[ProtoContract]
	public class Proto51406501
	{
		/// <summary>
		/// A single list of ProtoWelfareSign.
		/// </summary>
		[ProtoMember(1)] public List<ProtoWelfareSign> sign_list = new List<ProtoWelfareSign> ();
	}

	[ProtoContract]
	public class Proto51406502
	{
		/// <summary>
		/// award, index and notice_num ints; Proto51406503 drops notice_num.
		/// </summary>
		[ProtoMember(1)] public int award;
		[ProtoMember(2)] public int index;
		[ProtoMember(3)] public int notice_num;
	}

	[ProtoContract]
	public class Proto51406503
	{
		[ProtoMember(1)] public int award;
		[ProtoMember(2)] public int index;
	}

	[ProtoContract]
	public class Proto51406506
	{
		/// <summary>
		/// Proto51406506, Proto51406507 and Proto51406508 share one layout, an exp_restore list at
		/// tag 1.
		/// </summary>
		[ProtoMember(1)] public List<ProtoExpRestore> exp_restore = new List<ProtoExpRestore> ();
	}

	[ProtoContract]
	public class Proto51406507
	{
		[ProtoMember(1)] public List<ProtoExpRestore> exp_restore = new List<ProtoExpRestore> ();
	}

	[ProtoContract]
	public class Proto51406508
	{
		[ProtoMember(1)] public List<ProtoExpRestore> exp_restore = new List<ProtoExpRestore> ();
	}

	[ProtoContract]
	public class Proto51406509
	{
		/// <summary>
		/// Proto51406509 and Proto51406510 share one layout, a gift_pack list at tag 1.
		/// </summary>
		[ProtoMember(1)] public List<ProtoGiftPack> gift_pack = new List<ProtoGiftPack> ();
	}

	[ProtoContract]
	public class Proto51406510
	{
		[ProtoMember(1)] public List<ProtoGiftPack> gift_pack = new List<ProtoGiftPack> ();
	}

	[ProtoContract]
	public class Proto51406601
	{
		/// <summary>
		/// Proto51406601 and Proto51406602 share one layout, award_num and left_time ints.
		/// </summary>
		[ProtoMember(1)] public int award_num;
		[ProtoMember(2)] public int left_time;
	}

	[ProtoContract]
	public class Proto51406602
	{
		[ProtoMember(1)] public int award_num;
		[ProtoMember(2)] public int left_time;
	}

	[ProtoContract]
	public class Proto51406701
	{
		/// <summary>
		/// reward_states is an int list beside show_icon; Proto51406702 carries reward_states
		/// alone.
		/// </summary>
		[ProtoMember(1)] public List<int> reward_states = new List<int> ();
		[ProtoMember(2)] public int show_icon;
	}

	[ProtoContract]
	public class Proto51406702
	{
		[ProtoMember(1)] public List<int> reward_states = new List<int> ();
	}

	[ProtoContract]
	public class Proto51406704
	{
		/// <summary>
		/// A single int num.
		/// </summary>
		[ProtoMember(1)] public int num;
	}

	[ProtoContract]
	public class Proto51406901
	{
		/// <summary>
		/// Proto51406901 and Proto51406902 share one layout, an award_states list at tag 1.
		/// </summary>
		[ProtoMember(1)] public List<int> award_states = new List<int> ();
	}

	[ProtoContract]
	public class Proto51406902
	{
		[ProtoMember(1)] public List<int> award_states = new List<int> ();
	}

	/// <summary>
	/// Proto51407001, Proto51407002 and Proto51407003 share one layout, a single active_award_num
	/// int.
	/// </summary>
	[ProtoContract]
	public class Proto51407001
	{
		[ProtoMember(1)] public int active_award_num;
	}

	[ProtoContract]
	public class Proto51407002
	{
		[ProtoMember(1)] public int active_award_num;
	}

	[ProtoContract]
	public class Proto51407003
	{
		[ProtoMember(1)] public int active_award_num;
	}

	[ProtoContract]
	public class Proto51407101
	{
		/// <summary>
		/// Proto51407101 and Proto51407102 share one layout: ach_list and pro_value.
		/// </summary>
		[ProtoMember(1)] public List<ProtoAchievement> ach_list = new List<ProtoAchievement> ();
		[ProtoMember(2)] public int pro_value;
	}

	[ProtoContract]
	public class Proto51407102
	{
		[ProtoMember(1)] public List<ProtoAchievement> ach_list = new List<ProtoAchievement> ();
		[ProtoMember(2)] public int pro_value;
	}

	/// <summary>
	/// Proto51407201, Proto51407202, Proto51407203 and Proto51407206 share one layout, a single
	/// score int, so bytes of one decode into any of them.
	/// </summary>
	[ProtoContract]
	public class Proto51407201
	{
		[ProtoMember(1)] public int score;
	}

	[ProtoContract]
	public class Proto51407202
	{
		[ProtoMember(1)] public int score;
	}

	[ProtoContract]
	public class Proto51407203
	{
		[ProtoMember(1)] public int score;
	}

	[ProtoContract]
	public class Proto51407206
	{
		[ProtoMember(1)] public int score;
	}

	/// <summary>
	/// Ten members. Name order puts left_coolTime (6) before left_times (7), since 'c' sorts before
	/// 't', and listData (8) after both, since "lef" sorts before "lis". have_reward is a bool, so
	/// false and absent decode alike.
	/// </summary>
	[ProtoContract]
	public class Proto51407301
	{
		[ProtoMember(1)] public int anima;
		[ProtoMember(2)] public int bind_copper;
		[ProtoMember(3)] public List<ProtoAreaReport> bottomData = new List<ProtoAreaReport> ();
		[ProtoMember(4)] public int fighting;
		[ProtoMember(5)] public bool have_reward;
		[ProtoMember(6)] public int left_coolTime;
		[ProtoMember(7)] public int left_times;
		[ProtoMember(8)] public List<ProtoAreaRole> listData = new List<ProtoAreaRole> ();
		[ProtoMember(9)] public int next_time;
		[ProtoMember(10)] public int rank;
	}

	[ProtoContract]
	public class Proto51407302
	{
		/// <summary>
		/// A single int gold.
		/// </summary>
		[ProtoMember(1)] public int gold;
	}

	[ProtoContract]
	public class Proto51407303
	{
		/// <summary>
		/// A single int left_times; Proto51407307 carries a single int left_coolTime.
		/// </summary>
		[ProtoMember(1)] public int left_times;
	}

	[ProtoContract]
	public class Proto51407307
	{
		[ProtoMember(1)] public int left_coolTime;
	}

	[ProtoContract]
	public class Proto51407401
	{
		/// <summary>
		/// Proto51407401, Proto51407403, Proto51407404 and Proto51407405 share one layout, a
		/// boss_list at tag 1; Proto51407402 adds an int floor at tag 2.
		/// </summary>
		[ProtoMember(1)] public List<ProtoBossVO> boss_list = new List<ProtoBossVO> ();
	}

	[ProtoContract]
	public class Proto51407402
	{
		[ProtoMember(1)] public List<ProtoBossVO> boss_list = new List<ProtoBossVO> ();
		[ProtoMember(2)] public int floor;
	}

	[ProtoContract]
	public class Proto51407403
	{
		[ProtoMember(1)] public List<ProtoBossVO> boss_list = new List<ProtoBossVO> ();
	}

	[ProtoContract]
	public class Proto51407404
	{
		[ProtoMember(1)] public List<ProtoBossVO> boss_list = new List<ProtoBossVO> ();
	}

	[ProtoContract]
	public class Proto51407405
	{
		[ProtoMember(1)] public List<ProtoBossVO> boss_list = new List<ProtoBossVO> ();
	}

	[ProtoContract]
	public class Proto51407801
	{
		/// <summary>
		/// A single list of ProtoAIFuBenRank.
		/// </summary>
		[ProtoMember(1)] public List<ProtoAIFuBenRank> rankData = new List<ProtoAIFuBenRank> ();
	}

	/// <summary>
	/// Proto51407904 and Proto51407905 share one layout, a single state int.
	/// </summary>
	[ProtoContract]
	public class Proto51407904
	{
		[ProtoMember(1)] public int state;
	}

	[ProtoContract]
	public class Proto51407905
	{
		[ProtoMember(1)] public int state;
	}
}
