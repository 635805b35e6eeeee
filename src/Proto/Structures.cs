// Protocol structures carried inside the messages (and the serialized chat show-off payloads Proto10001-10003), as protobuf-net contracts.
// Fields are numbered 1..n in ordinal order of their names; a number is never reused.
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	/// <summary>
	/// An id and an index sent as two varints. Under protobuf-net's default handling a zero is not
	/// written at all, so the reader cannot tell a zero that was sent from a field that was left
	/// out. The same holds for every int, long and bool field in these contracts.
	/// </summary>
	[ProtoContract]
	public class ClothInsertInfo
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int index;
	}

	/// <summary>
	/// Carries act_index, first_type, reward_count, title and priority, which PActTypeItem also
	/// has, but under other numbers: first_type is 2 here and 4 there, and priority is 5 here and 7
	/// there. Bytes of one type therefore cannot be read as the other.
	/// </summary>
	[ProtoContract]
	public class PActPanelInfo
	{
		[ProtoMember(1)] public int act_index;
		[ProtoMember(2)] public int first_type;
		[ProtoMember(3)] public int reward_count;
		[ProtoMember(4)] public string title;
		[ProtoMember(5)] public int priority;
	}

	/// <summary>
	/// Nests several levels deep. reward_info holds PRewardItem entries, and each entry carries its
	/// own ProtoItem reward_set and ProtoRoleIdName list. money_luck holds ProtoMoneyLuck entries,
	/// and each of those has its own ProtoRateInfo list.
	/// </summary>
	[ProtoContract]
	public class PActTypeItem
	{
		[ProtoMember(1)] public int act_index;
		/// <summary>
		/// Every list field in these contracts starts as an empty list. After deserialization an
		/// absent repeated field leaves the list empty rather than null, and received entries are
		/// added to it. An empty list writes no bytes.
		/// </summary>
		[ProtoMember(2)] public List<int> back_drop_act = new List<int> ();
		[ProtoMember(3)] public string content;
		[ProtoMember(4)] public int first_type;
		/// <summary>
		/// gold_source_rate and source_gold_rate are separate repeated fields, numbers 5 and 12.
		/// Nothing in the contract keeps them the same length.
		/// </summary>
		[ProtoMember(5)] public List<int> gold_source_rate = new List<int> ();
		[ProtoMember(6)] public List<ProtoMoneyLuck> money_luck = new List<ProtoMoneyLuck> ();
		[ProtoMember(7)] public int priority;
		[ProtoMember(8)] public int reward_count;
		[ProtoMember(9)] public List<PRewardItem> reward_info = new List<PRewardItem> ();
		[ProtoMember(10)] public int second_sub;
		[ProtoMember(11)] public int second_type;
		[ProtoMember(12)] public List<int> source_gold_rate = new List<int> ();
		[ProtoMember(13)] public int start_tick;
		[ProtoMember(14)] public int stop_tick;
		[ProtoMember(15)] public int sub_value;
		[ProtoMember(16)] public int times;
		[ProtoMember(17)] public int update_tick;
	}

	/// <summary>
	/// cond is a list of long while most lists here hold int. Both are varints on the wire.
	/// </summary>
	[ProtoContract]
	public class PRewardItem
	{
		[ProtoMember(1)] public int arrive;
		[ProtoMember(2)] public List<long> cond = new List<long> ();
		[ProtoMember(3)] public string content;
		[ProtoMember(4)] public int draw_flag;
		[ProtoMember(5)] public int drawed;
		[ProtoMember(6)] public int index;
		/// <summary>
		/// Each entry is a full ProtoItem, so a reward can carry equipment data through
		/// ProtoItem.equipment.
		/// </summary>
		[ProtoMember(7)] public List<ProtoItem> reward_set = new List<ProtoItem> ();
		[ProtoMember(8)] public List<ProtoRoleIdName> role_id_name = new List<ProtoRoleIdName> ();
		[ProtoMember(9)] public int times;
	}

	/// <summary>
	/// id is a long, and server_id and the other scalars are int. opponet and result are
	/// independent repeated ints, and nothing in the contract keeps their lengths equal.
	/// </summary>
	[ProtoContract]
	public class PTLeagueItem
	{
		[ProtoMember(1)] public int flag;
		[ProtoMember(2)] public int force;
		[ProtoMember(3)] public long id;
		[ProtoMember(4)] public int left;
		[ProtoMember(5)] public string name;
		[ProtoMember(6)] public int occupy;
		[ProtoMember(7)] public List<int> opponet = new List<int> ();
		/// <summary>
		/// prev is a string next to the int server_id. ProtoLMRole pairs server_id with a
		/// server_prev string in the same way.
		/// </summary>
		[ProtoMember(8)] public string prev;
		[ProtoMember(9)] public int rank;
		[ProtoMember(10)] public int resource;
		[ProtoMember(11)] public List<int> result = new List<int> ();
		[ProtoMember(12)] public int server_id;
		[ProtoMember(13)] public int turn;
	}

	/// <summary>
	/// Has the same six fields as ProtoEquip plus bind_status and item_id, but the numbers shift
	/// with the extra names. extras_attr is 3 here against 2 in ProtoEquip, and luck_value is 6
	/// against 4, so ProtoEquip bytes do not parse as this type. base_polish and extras_attr are
	/// nested messages and stay null when not sent.
	/// </summary>
	[ProtoContract]
	public class Proto10001
	{
		[ProtoMember(1)] public ProtoEquipPolish base_polish;
		[ProtoMember(2)] public int bind_status;
		[ProtoMember(3)] public ProtoEquipPolishStruct extras_attr;
		[ProtoMember(4)] public int item_id;
		[ProtoMember(5)] public List<ProtoPairObj> jewel_lists = new List<ProtoPairObj> ();
		[ProtoMember(6)] public int luck_value;
		[ProtoMember(7)] public int refine_level;
		[ProtoMember(8)] public List<ProtoPairObj> special_jewels = new List<ProtoPairObj> ();
	}

	/// <summary>
	/// additionals sorts ahead of the other names, which pushes bind_status and item_id to 2 and 3.
	/// In Proto10003 the same two fields are 1 and 2.
	/// </summary>
	[ProtoContract]
	public class Proto10002
	{
		[ProtoMember(1)] public List<int> additionals = new List<int> ();
		[ProtoMember(2)] public int bind_status;
		[ProtoMember(3)] public int item_id;
	}

	/// <summary>
	/// The smallest of the three payloads. A value of 0 in either field is left off the wire, so an
	/// all-zero instance serializes to no bytes.
	/// </summary>
	[ProtoContract]
	public class Proto10003
	{
		[ProtoMember(1)] public int bind_status;
		[ProtoMember(2)] public int item_id;
	}

	/// <summary>
	/// A ranking row with one text field. A null role_name is simply not written.
	/// </summary>
	[ProtoContract]
	public class ProtoAIFuBenRank
	{
		[ProtoMember(1)] public int difficuty;
		[ProtoMember(2)] public int pass_time;
		[ProtoMember(3)] public string role_name;
	}

	/// <summary>
	/// unlock is a bool and travels as a varint 0 or 1. A false value is not sent, so a missing
	/// field reads back as false.
	/// </summary>
	[ProtoContract]
	public class ProtoAIllusion
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int last_sec;
		[ProtoMember(4)] public int type;
		[ProtoMember(5)] public bool unlock;
		[ProtoMember(6)] public int unlock_type;
	}

	/// <summary>
	/// award_status and is_done are declared int, not bool, so the wire can carry values other than
	/// 0 and 1 in them.
	/// </summary>
	[ProtoContract]
	public class ProtoAchievement
	{
		[ProtoMember(1)] public int award_status;
		[ProtoMember(2)] public int id;
		[ProtoMember(3)] public int is_done;
		[ProtoMember(4)] public int type;
	}

	/// <summary>
	/// act_index is a list of ints here, while in PActPanelInfo and PActTypeItem it is a single
	/// int.
	/// </summary>
	[ProtoContract]
	public class ProtoActNotify
	{
		[ProtoMember(1)] public List<int> act_index = new List<int> ();
		[ProtoMember(2)] public int priority;
	}

	/// <summary>
	/// rand_scene1 and rand_scene2 take 8 and 9 because their shared prefix is ordered by the final
	/// digit. vip_times, starting with v, comes last at 10.
	/// </summary>
	[ProtoContract]
	public class ProtoActivityInfo
	{
		[ProtoMember(1)] public int activity_id;
		[ProtoMember(2)] public int activity_state;
		[ProtoMember(3)] public int condition_met;
		[ProtoMember(4)] public int cycle_left;
		[ProtoMember(5)] public int finish_times;
		[ProtoMember(6)] public int icon_bling;
		[ProtoMember(7)] public int left_time;
		[ProtoMember(8)] public int rand_scene1;
		[ProtoMember(9)] public int rand_scene2;
		[ProtoMember(10)] public int vip_times;
	}

	/// <summary>
	/// Uses camelCase names. rank is 4 and rankChange is 5 because a name that is a prefix of
	/// another sorts first. isWin and rankChange are bools, and a false value is not sent.
	/// </summary>
	[ProtoContract]
	public class ProtoAreaReport
	{
		[ProtoMember(1)] public bool isWin;
		[ProtoMember(2)] public string name;
		[ProtoMember(3)] public int passTime;
		[ProtoMember(4)] public int rank;
		[ProtoMember(5)] public bool rankChange;
		[ProtoMember(6)] public int type;
	}

	/// <summary>
	/// roleId is the only long in this type. Because the ordering is ordinal, it sorts after rank
	/// and lands at 5.
	/// </summary>
	[ProtoContract]
	public class ProtoAreaRole
	{
		[ProtoMember(1)] public int fighting;
		[ProtoMember(2)] public int lvl;
		[ProtoMember(3)] public string nickname;
		[ProtoMember(4)] public int rank;
		[ProtoMember(5)] public long roleId;
	}

	/// <summary>
	/// role_id is declared int here, while ProtoBrother, ProtoRoleInfo, ProtoSceneRole and others
	/// declare it long.
	/// </summary>
	[ProtoContract]
	public class ProtoAttacker
	{
		[ProtoMember(1)] public int order;
		[ProtoMember(2)] public int role_id;
		[ProtoMember(3)] public string role_name;
		[ProtoMember(4)] public int status;
	}

	/// <summary>
	/// day_begin_time and day_end_time are two separate lists of ProtoPairObj. Their lengths are
	/// not tied together by the contract.
	/// </summary>
	[ProtoContract]
	public class ProtoBackDropAct
	{
		[ProtoMember(1)] public List<ProtoPairObj> day_begin_time = new List<ProtoPairObj> ();
		[ProtoMember(2)] public List<ProtoPairObj> day_end_time = new List<ProtoPairObj> ();
		[ProtoMember(3)] public string sub_content;
		[ProtoMember(4)] public string sub_tittle;
		[ProtoMember(5)] public int type;
	}

	/// <summary>
	/// beast_id is a long. ProtoBeastEvolve.bind_beast is declared long as well.
	/// </summary>
	[ProtoContract]
	public class ProtoBaseBeastInfo
	{
		[ProtoMember(1)] public int ability;
		[ProtoMember(2)] public int action_state;
		[ProtoMember(3)] public int beast_force;
		[ProtoMember(4)] public int beast_growth;
		[ProtoMember(5)] public long beast_id;
		[ProtoMember(6)] public string beast_name;
		[ProtoMember(7)] public int beast_sort;
		[ProtoMember(8)] public int evolve_lvl;
		[ProtoMember(9)] public int guard;
	}

	[ProtoContract]
	public class ProtoBeastEvolve
	{
		[ProtoMember(1)] public long bind_beast;
		[ProtoMember(2)] public int degree;
		[ProtoMember(3)] public int lvl;
		[ProtoMember(4)] public int type;
	}

	/// <summary>
	/// skill_id and skill_level appear here as 4 and 6, but in ProtoSkill as 1 and 2. The two
	/// layouts differ even for these shared fields.
	/// </summary>
	[ProtoContract]
	public class ProtoBeastSkill
	{
		[ProtoMember(1)] public int cur_exp;
		[ProtoMember(2)] public int lock_state;
		[ProtoMember(3)] public int quality;
		[ProtoMember(4)] public int skill_id;
		[ProtoMember(5)] public int skill_index;
		[ProtoMember(6)] public int skill_level;
		[ProtoMember(7)] public int transform;
	}

	[ProtoContract]
	public class ProtoBrother
	{
		[ProtoMember(1)] public int emotion;
		[ProtoMember(2)] public int online;
		[ProtoMember(3)] public int role_career;
		[ProtoMember(4)] public long role_id;
		[ProtoMember(5)] public int role_level;
		[ProtoMember(6)] public string role_name;
	}

	/// <summary>
	/// finished_num is a count sent beside the finished_player list. The contract does not keep the
	/// two in step.
	/// </summary>
	[ProtoContract]
	public class ProtoBrotherTask
	{
		[ProtoMember(1)] public int finished_num;
		[ProtoMember(2)] public List<int> finished_player = new List<int> ();
		[ProtoMember(3)] public int task_id;
	}

	[ProtoContract]
	public class ProtoCQRank
	{
		[ProtoMember(1)] public int fight_time;
		[ProtoMember(2)] public int rank;
		[ProtoMember(3)] public int role_id;
		[ProtoMember(4)] public string role_name;
		[ProtoMember(5)] public int score;
	}

	/// <summary>
	/// flaunt_detail nests a ProtoFlaunt and stays null when the sender leaves it out. content,
	/// voice_id and voice_len are independent fields, and any of them can be absent.
	/// </summary>
	[ProtoContract]
	public class ProtoChatInfo
	{
		[ProtoMember(1)] public int channel;
		[ProtoMember(2)] public string content;
		[ProtoMember(3)] public ProtoFlaunt flaunt_detail;
		[ProtoMember(4)] public string name;
		[ProtoMember(5)] public long role_id;
		[ProtoMember(6)] public int time;
		[ProtoMember(7)] public int type;
		[ProtoMember(8)] public int vip;
		[ProtoMember(9)] public int voice_id;
		[ProtoMember(10)] public int voice_len;
	}

	/// <summary>
	/// The point type used by Proto10400101.step_list, ProtoHunterRank.coord,
	/// ProtoSceneBuff.location, ProtoSceneRole.location and ProtoTaskInfo.treasury_location. A
	/// point at 0,0 sends no bytes for either field and reads back as 0,0.
	/// </summary>
	[ProtoContract]
	public class ProtoCoord
	{
		[ProtoMember(1)] public int pixel_x;
		[ProtoMember(2)] public int pixel_y;
	}

	/// <summary>
	/// replay_content and content are both strings and are written only when not null. send_tick is
	/// an int.
	/// </summary>
	[ProtoContract]
	public class ProtoCustomerSVCRecord
	{
		[ProtoMember(1)] public string content;
		[ProtoMember(2)] public int last_evaluate;
		[ProtoMember(3)] public int record_id;
		[ProtoMember(4)] public int record_status;
		[ProtoMember(5)] public int record_type;
		[ProtoMember(6)] public string replay_content;
		[ProtoMember(7)] public int send_tick;
		[ProtoMember(8)] public string title;
	}

	/// <summary>
	/// curr_value and value are separate ints at 1 and 5. has_reward and is_over are ints, not
	/// bools.
	/// </summary>
	[ProtoContract]
	public class ProtoDailyRecord
	{
		[ProtoMember(1)] public int curr_value;
		[ProtoMember(2)] public int has_reward;
		[ProtoMember(3)] public int id;
		[ProtoMember(4)] public int is_over;
		[ProtoMember(5)] public int value;
	}

	/// <summary>
	/// A pair of ints for one deletion. Several of these in a list describe several deletions.
	/// </summary>
	[ProtoContract]
	public class ProtoDelItem
	{
		[ProtoMember(1)] public int del_amount;
		[ProtoMember(2)] public int del_index;
	}

	[ProtoContract]
	public class ProtoDivineRecord
	{
		[ProtoMember(1)] public int item_amount;
		[ProtoMember(2)] public int item_bind;
		[ProtoMember(3)] public int item_id;
		[ProtoMember(4)] public long role_id;
		[ProtoMember(5)] public string role_name;
	}

	/// <summary>
	/// Appears inside ProtoItem.equipment and ProtoMarketItem.equip. base_polish and extras_attr
	/// stay null when absent, while the two jewel lists are empty.
	/// </summary>
	[ProtoContract]
	public class ProtoEquip
	{
		[ProtoMember(1)] public ProtoEquipPolish base_polish;
		[ProtoMember(2)] public ProtoEquipPolishStruct extras_attr;
		[ProtoMember(3)] public List<ProtoPairObj> jewel_lists = new List<ProtoPairObj> ();
		[ProtoMember(4)] public int luck_value;
		[ProtoMember(5)] public int refine_level;
		[ProtoMember(6)] public List<ProtoPairObj> special_jewels = new List<ProtoPairObj> ();
	}

	/// <summary>
	/// batch_polish_info is a list of ProtoEquipPolishStruct, while cur_polish_info and
	/// single_polish_info each hold a single one. An attribute is therefore reached as
	/// item.equipment.base_polish.cur_polish_info.equip_polish_info[i].
	/// </summary>
	[ProtoContract]
	public class ProtoEquipPolish
	{
		[ProtoMember(1)] public List<ProtoEquipPolishStruct> batch_polish_info = new List<ProtoEquipPolishStruct> ();
		[ProtoMember(2)] public ProtoEquipPolishStruct cur_polish_info;
		[ProtoMember(3)] public int process_value;
		[ProtoMember(4)] public ProtoEquipPolishStruct single_polish_info;
	}

	/// <summary>
	/// cur_value and max_value are independent ints. Nothing here checks one against the other.
	/// </summary>
	[ProtoContract]
	public class ProtoEquipPolishAttrInfo
	{
		[ProtoMember(1)] public int attr_type;
		[ProtoMember(2)] public int color;
		[ProtoMember(3)] public int cur_value;
		[ProtoMember(4)] public int lock_index;
		[ProtoMember(5)] public int max_value;
	}

	/// <summary>
	/// This wrapper lets a whole attribute list be one nullable field (extras_attr) or one entry of
	/// another list (batch_polish_info). Protobuf cannot express a list of lists without such a
	/// wrapper.
	/// </summary>
	[ProtoContract]
	public class ProtoEquipPolishStruct
	{
		[ProtoMember(1)] public List<ProtoEquipPolishAttrInfo> equip_polish_info = new List<ProtoEquipPolishAttrInfo> ();
	}

	/// <summary>
	/// bind, buy, id, limit and score are all ints. None is bounded by the contract.
	/// </summary>
	[ProtoContract]
	public class ProtoExchangeInfo
	{
		[ProtoMember(1)] public int bind;
		[ProtoMember(2)] public int buy;
		[ProtoMember(3)] public int id;
		[ProtoMember(4)] public int limit;
		[ProtoMember(5)] public int score;
	}

	/// <summary>
	/// Has a single field. An instance with need_money of 0 serializes to no bytes.
	/// </summary>
	[ProtoContract]
	public class ProtoExpRestore
	{
		[ProtoMember(1)] public int need_money;
	}

	/// <summary>
	/// is_ready is a bool, and false is not sent. An entry carrying only a role_id therefore reads
	/// back as not ready.
	/// </summary>
	[ProtoContract]
	public class ProtoFBReadyInfo
	{
		[ProtoMember(1)] public bool is_ready;
		[ProtoMember(2)] public long role_id;
	}

	/// <summary>
	/// One entry per role_id. Duplicates in a list are not prevented by the contract.
	/// </summary>
	[ProtoContract]
	public class ProtoFBUseTimes
	{
		[ProtoMember(1)] public long role_id;
		[ProtoMember(2)] public int use_times;
	}

	/// <summary>
	/// Position is sent as two loose ints at 3 and 4, not as a nested ProtoCoord.
	/// </summary>
	[ProtoContract]
	public class ProtoFERankItem
	{
		[ProtoMember(1)] public string item_name;
		[ProtoMember(2)] public int item_rank;
		[ProtoMember(3)] public int pixel_x;
		[ProtoMember(4)] public int pixel_y;
	}

	/// <summary>
	/// index is a long. It sits at 3 and isApply at 4 because n sorts before s.
	/// </summary>
	[ProtoContract]
	public class ProtoFaction
	{
		[ProtoMember(1)] public int count;
		[ProtoMember(2)] public int fighting;
		[ProtoMember(3)] public long index;
		[ProtoMember(4)] public int isApply;
		[ProtoMember(5)] public string leaderName;
		[ProtoMember(6)] public int lvl;
		[ProtoMember(7)] public string name;
		[ProtoMember(8)] public int rank;
	}

	/// <summary>
	/// time is a long here, while most time-like fields in these contracts are int.
	/// </summary>
	[ProtoContract]
	public class ProtoFactionLog
	{
		[ProtoMember(1)] public string content;
		[ProtoMember(2)] public long time;
	}

	/// <summary>
	/// currentDonate and totalDonate are at 1 and 9 because of the ordering, not because they
	/// belong together on the wire.
	/// </summary>
	[ProtoContract]
	public class ProtoFactionMember
	{
		[ProtoMember(1)] public int currentDonate;
		[ProtoMember(2)] public int fighting;
		[ProtoMember(3)] public int gender;
		[ProtoMember(4)] public long id;
		[ProtoMember(5)] public int leftTime;
		[ProtoMember(6)] public int lv;
		[ProtoMember(7)] public string name;
		[ProtoMember(8)] public int post;
		[ProtoMember(9)] public int totalDonate;
	}

	[ProtoContract]
	public class ProtoFactionProtectRank
	{
		[ProtoMember(1)] public int lastRankHang;
		[ProtoMember(2)] public int rankFighting;
		[ProtoMember(3)] public string rankName;
	}

	/// <summary>
	/// id is a string here, unlike the int ids in the other shop types.
	/// </summary>
	[ProtoContract]
	public class ProtoFactionShopItem
	{
		[ProtoMember(1)] public int bind;
		[ProtoMember(2)] public int donateCost;
		[ProtoMember(3)] public string id;
		[ProtoMember(4)] public int lvl;
		[ProtoMember(5)] public int materialType;
		[ProtoMember(6)] public int price;
		[ProtoMember(7)] public int shopType;
		[ProtoMember(8)] public int times;
	}

	[ProtoContract]
	public class ProtoFairyAct
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int lvl;
		[ProtoMember(3)] public int process;
	}

	/// <summary>
	/// show is a bool. serverLeftTime, shop_type and show take 8, 9 and 10: "se" sorts before "sh",
	/// and "shop" sorts before "show" because p comes before w.
	/// </summary>
	[ProtoContract]
	public class ProtoFashion
	{
		[ProtoMember(1)] public int can_convert;
		[ProtoMember(2)] public int configTime;
		[ProtoMember(3)] public int exipre_exist;
		[ProtoMember(4)] public int id;
		[ProtoMember(5)] public int part;
		[ProtoMember(6)] public int permant;
		[ProtoMember(7)] public int price;
		[ProtoMember(8)] public int serverLeftTime;
		[ProtoMember(9)] public int shop_type;
		[ProtoMember(10)] public bool show;
		[ProtoMember(11)] public int type;
	}

	/// <summary>
	/// Three ints, and a zero in any of them is omitted.
	/// </summary>
	[ProtoContract]
	public class ProtoFightInfo
	{
		[ProtoMember(1)] public int skill_id;
		[ProtoMember(2)] public int type;
		[ProtoMember(3)] public int value;
	}

	/// <summary>
	/// The nested type behind ProtoChatInfo.flaunt_detail.
	/// </summary>
	[ProtoContract]
	public class ProtoFlaunt
	{
		[ProtoMember(1)] public int color;
		[ProtoMember(2)] public string content;
		[ProtoMember(3)] public int flaunt_id;
	}

	/// <summary>
	/// Position is sent as pixel_x and pixel_y plus scene_id as three separate ints, not as a
	/// ProtoCoord. role_id is an int.
	/// </summary>
	[ProtoContract]
	public class ProtoFriendInfo
	{
		[ProtoMember(1)] public int career;
		[ProtoMember(2)] public int distance;
		[ProtoMember(3)] public int friend_type;
		[ProtoMember(4)] public int intimacy;
		[ProtoMember(5)] public int is_give_strength;
		[ProtoMember(6)] public int is_online;
		[ProtoMember(7)] public int league_id;
		[ProtoMember(8)] public int level;
		[ProtoMember(9)] public string name;
		[ProtoMember(10)] public int name_color;
		[ProtoMember(11)] public int pixel_x;
		[ProtoMember(12)] public int pixel_y;
		[ProtoMember(13)] public int role_id;
		[ProtoMember(14)] public int scene_id;
		[ProtoMember(15)] public int sex;
		[ProtoMember(16)] public int team_status;
		[ProtoMember(17)] public int vip_status;
	}

	/// <summary>
	/// desc and name are strings and are omitted when null.
	/// </summary>
	[ProtoContract]
	public class ProtoGiftPack
	{
		[ProtoMember(1)] public string desc;
		[ProtoMember(2)] public int icon_id;
		[ProtoMember(3)] public int id;
		[ProtoMember(4)] public int left_times;
		[ProtoMember(5)] public string name;
	}

	/// <summary>
	/// coord is a nested ProtoCoord and is null when absent.
	/// </summary>
	[ProtoContract]
	public class ProtoHunterRank
	{
		[ProtoMember(1)] public ProtoCoord coord;
		[ProtoMember(2)] public string player_name;
		[ProtoMember(3)] public int rank;
		[ProtoMember(4)] public int value;
	}

	/// <summary>
	/// buy_record sits beside amount. Their relation is not enforced here.
	/// </summary>
	[ProtoContract]
	public class ProtoHunterShopItem
	{
		[ProtoMember(1)] public int amount;
		[ProtoMember(2)] public int bind;
		[ProtoMember(3)] public int buy_record;
		[ProtoMember(4)] public int item_id;
		[ProtoMember(5)] public int price;
	}

	/// <summary>
	/// The item entry reused by reward_set, awards, items, daily_award, final_award and item_list.
	/// equipment is null unless it was sent, and ma_additionals is empty unless it was sent.
	/// </summary>
	[ProtoContract]
	public class ProtoItem
	{
		[ProtoMember(1)] public int amount;
		[ProtoMember(2)] public int bind;
		[ProtoMember(3)] public ProtoEquip equipment;
		[ProtoMember(4)] public int id;
		[ProtoMember(5)] public int index;
		[ProtoMember(6)] public List<int> ma_additionals = new List<int> ();
		[ProtoMember(7)] public int new_tag;
	}

	/// <summary>
	/// Declares no members. It serializes to zero bytes, and when it is read protobuf-net skips any
	/// fields it finds.
	/// </summary>
	[ProtoContract]
	public class ProtoKiller
	{
	}

	/// <summary>
	/// role_id and league_id are ints. server_prev is text sent beside server_id.
	/// </summary>
	[ProtoContract]
	public class ProtoLMRole
	{
		[ProtoMember(1)] public int fight_score;
		[ProtoMember(2)] public int league_id;
		[ProtoMember(3)] public string league_name;
		[ProtoMember(4)] public int rank_index;
		[ProtoMember(5)] public int role_force;
		[ProtoMember(6)] public int role_id;
		[ProtoMember(7)] public string role_name;
		[ProtoMember(8)] public int server_id;
		[ProtoMember(9)] public string server_prev;
	}

	/// <summary>
	/// awards is a list of ProtoItem. honor and status are plain ints.
	/// </summary>
	[ProtoContract]
	public class ProtoLadderAward
	{
		[ProtoMember(1)] public List<ProtoItem> awards = new List<ProtoItem> ();
		[ProtoMember(2)] public int honor;
		[ProtoMember(3)] public int status;
	}

	/// <summary>
	/// role_id is a long here. blood, force and honor are ints.
	/// </summary>
	[ProtoContract]
	public class ProtoLadderFightResult
	{
		[ProtoMember(1)] public int blood;
		[ProtoMember(2)] public int force;
		[ProtoMember(3)] public int honor;
		[ProtoMember(4)] public int lvl;
		[ProtoMember(5)] public int result;
		[ProtoMember(6)] public long role_id;
		[ProtoMember(7)] public string role_name;
		[ProtoMember(8)] public int score;
		[ProtoMember(9)] public int sub_lvl;
	}

	/// <summary>
	/// Shares carrer, lvl, role_name and sub_lvl with ProtoladderRole, but under other numbers: lvl
	/// is 3 here and 2 there, and role_name is 5 against 3.
	/// </summary>
	[ProtoContract]
	public class ProtoLadderRank
	{
		[ProtoMember(1)] public int carrer;
		[ProtoMember(2)] public int join;
		[ProtoMember(3)] public int lvl;
		[ProtoMember(4)] public int rank;
		[ProtoMember(5)] public string role_name;
		[ProtoMember(6)] public int score;
		[ProtoMember(7)] public int sub_lvl;
		[ProtoMember(8)] public int win_rate;
	}

	/// <summary>
	/// league_index is a long, while league_force and league_lvl are ints.
	/// </summary>
	[ProtoContract]
	public class ProtoLeagueItem
	{
		[ProtoMember(1)] public int league_force;
		[ProtoMember(2)] public long league_index;
		[ProtoMember(3)] public int league_lvl;
		[ProtoMember(4)] public string league_name;
		[ProtoMember(5)] public int rank_index;
	}

	[ProtoContract]
	public class ProtoLeagueMember
	{
		[ProtoMember(1)] public int league_pos;
		[ProtoMember(2)] public int role_force;
		[ProtoMember(3)] public int role_lvl;
		[ProtoMember(4)] public string role_name;
	}

	/// <summary>
	/// items is a list of ProtoItem. level and validate are ints.
	/// </summary>
	[ProtoContract]
	public class ProtoLvlReward
	{
		[ProtoMember(1)] public List<ProtoItem> items = new List<ProtoItem> ();
		[ProtoMember(2)] public int level;
		[ProtoMember(3)] public int validate;
	}

	/// <summary>
	/// degree is a long, while level and magic_id are ints. part is a repeated int.
	/// </summary>
	[ProtoContract]
	public class ProtoMagicActBase
	{
		[ProtoMember(1)] public int active;
		[ProtoMember(2)] public int auto_use;
		[ProtoMember(3)] public long degree;
		[ProtoMember(4)] public int level;
		[ProtoMember(5)] public int magic_id;
		[ProtoMember(6)] public List<int> part = new List<int> ();
	}

	/// <summary>
	/// additionals here and in Proto10002 is a repeated int at number 1 in both.
	/// </summary>
	[ProtoContract]
	public class ProtoMagicAppliancesInfo
	{
		[ProtoMember(1)] public List<int> additionals = new List<int> ();
		[ProtoMember(2)] public int quality;
		[ProtoMember(3)] public int seal_soul_lvl;
		[ProtoMember(4)] public int seal_soul_process;
		[ProtoMember(5)] public int smelting_lvl;
		[ProtoMember(6)] public int smelting_process;
		[ProtoMember(7)] public int type;
	}

	/// <summary>
	/// mail_id is a long. has_attach and has_read are ints, not bools.
	/// </summary>
	[ProtoContract]
	public class ProtoMailInfo
	{
		[ProtoMember(1)] public int has_attach;
		[ProtoMember(2)] public int has_read;
		[ProtoMember(3)] public int left_minute;
		[ProtoMember(4)] public long mail_id;
		[ProtoMember(5)] public int mail_time;
		[ProtoMember(6)] public string mail_title;
		[ProtoMember(7)] public int mail_type;
		[ProtoMember(8)] public string role_name;
	}

	/// <summary>
	/// limit_condt is a single ProtoPairObj and stays null when absent, with limit_condt_type sent
	/// beside it. cur_price, prime_price and vip_price are three separate ints.
	/// </summary>
	[ProtoContract]
	public class ProtoMallItem
	{
		[ProtoMember(1)] public int cur_price;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int item_pos;
		[ProtoMember(4)] public List<int> item_type_list = new List<int> ();
		[ProtoMember(5)] public ProtoPairObj limit_condt;
		[ProtoMember(6)] public int limit_condt_type;
		[ProtoMember(7)] public int money_type;
		[ProtoMember(8)] public int prime_price;
		[ProtoMember(9)] public int vip_price;
	}

	[ProtoContract]
	public class ProtoMarLeague
	{
		[ProtoMember(1)] public string leader_name;
		[ProtoMember(2)] public int league_force;
		[ProtoMember(3)] public int league_id;
		[ProtoMember(4)] public string league_name;
		[ProtoMember(5)] public int league_score;
		[ProtoMember(6)] public int rank;
	}

	/// <summary>
	/// Has the same equip and ma_additionals pair as ProtoItem, under other numbers: equip is 1
	/// here, while equipment is 3 there.
	/// </summary>
	[ProtoContract]
	public class ProtoMarketItem
	{
		[ProtoMember(1)] public ProtoEquip equip;
		[ProtoMember(2)] public int item_amount;
		[ProtoMember(3)] public int item_id;
		[ProtoMember(4)] public int left_time;
		[ProtoMember(5)] public List<int> ma_additionals = new List<int> ();
		[ProtoMember(6)] public int market_index;
		[ProtoMember(7)] public int money_amount;
		[ProtoMember(8)] public int money_type;
	}

	[ProtoContract]
	public class ProtoMilitaryExploits
	{
		[ProtoMember(1)] public int loss_times;
		[ProtoMember(2)] public int result;
		[ProtoMember(3)] public string team_name;
		[ProtoMember(4)] public int type;
		[ProtoMember(5)] public int win_times;
	}

	/// <summary>
	/// Nested in ProtoTrialTask.money. All three ints are omitted when zero.
	/// </summary>
	[ProtoContract]
	public class ProtoMoney
	{
		[ProtoMember(1)] public int bind_copper;
		[ProtoMember(2)] public int copper;
		[ProtoMember(3)] public int gold;
	}

	/// <summary>
	/// rate_info is a list of ProtoRateInfo, each entry holding only an end value.
	/// </summary>
	[ProtoContract]
	public class ProtoMoneyLuck
	{
		[ProtoMember(1)] public int cost;
		[ProtoMember(2)] public List<ProtoRateInfo> rate_info = new List<ProtoRateInfo> ();
		[ProtoMember(3)] public int vip_type;
	}

	[ProtoContract]
	public class ProtoMoneyLuckRecord
	{
		[ProtoMember(1)] public int count;
		[ProtoMember(2)] public string name;
		[ProtoMember(3)] public long role_id;
	}

	[ProtoContract]
	public class ProtoMonster
	{
		[ProtoMember(1)] public int left_amount;
		[ProtoMember(2)] public int sort;
		[ProtoMember(3)] public int total_amount;
	}

	[ProtoContract]
	public class ProtoPackageItem
	{
		[ProtoMember(1)] public int item_id;
		[ProtoMember(2)] public int item_index;
		[ProtoMember(3)] public int item_type;
	}

	/// <summary>
	/// Uses the same two names and numbers as ProtoPairObj, and both encode them as varints, so the
	/// two layouts match. Only the declared C# widths differ.
	/// </summary>
	[ProtoContract]
	public class ProtoPairLong
	{
		[ProtoMember(1)] public long obj_id;
		[ProtoMember(2)] public long obj_value;
	}

	/// <summary>
	/// The generic id and value pair behind jewel_lists, special_jewels, day_begin_time,
	/// day_end_time, need_item and limit_condt.
	/// </summary>
	[ProtoContract]
	public class ProtoPairObj
	{
		[ProtoMember(1)] public int obj_id;
		[ProtoMember(2)] public int obj_value;
	}

	/// <summary>
	/// org_price and price are separate ints. The contract does not order them.
	/// </summary>
	[ProtoContract]
	public class ProtoPanicItem
	{
		[ProtoMember(1)] public int item_bind;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int left_amount;
		[ProtoMember(4)] public int left_buy_times;
		[ProtoMember(5)] public int org_price;
		[ProtoMember(6)] public int price;
	}

	[ProtoContract]
	public class ProtoPavilionItem
	{
		[ProtoMember(1)] public int amount;
		[ProtoMember(2)] public int bind;
		[ProtoMember(3)] public int id;
		[ProtoMember(4)] public int price;
		[ProtoMember(5)] public int sale_price;
		[ProtoMember(6)] public int type;
	}

	/// <summary>
	/// role_id is a long, while exploit, floor and kill_amount are ints.
	/// </summary>
	[ProtoContract]
	public class ProtoPeakWarRank
	{
		[ProtoMember(1)] public int exploit;
		[ProtoMember(2)] public int floor;
		[ProtoMember(3)] public int kill_amount;
		[ProtoMember(4)] public int rank;
		[ProtoMember(5)] public long role_id;
		[ProtoMember(6)] public string role_name;
	}

	/// <summary>
	/// team_id is a long. is_bet, is_next_turns and is_promot_turns are ints, not bools.
	/// </summary>
	[ProtoContract]
	public class ProtoPromotTeam
	{
		[ProtoMember(1)] public int is_bet;
		[ProtoMember(2)] public int is_next_turns;
		[ProtoMember(3)] public int is_promot_turns;
		[ProtoMember(4)] public string server_prev;
		[ProtoMember(5)] public int team_icon;
		[ProtoMember(6)] public long team_id;
		[ProtoMember(7)] public string team_name;
	}

	/// <summary>
	/// additional_id is a long, while role_id is an int. cur_rank and last_rank are independent.
	/// </summary>
	[ProtoContract]
	public class ProtoRankRecord
	{
		[ProtoMember(1)] public long additional_id;
		[ProtoMember(2)] public int cur_rank;
		[ProtoMember(3)] public string display_content;
		[ProtoMember(4)] public int last_rank;
		[ProtoMember(5)] public int rank_value;
		[ProtoMember(6)] public int role_id;
	}

	/// <summary>
	/// Has a single int field and is the element type of ProtoMoneyLuck.rate_info.
	/// </summary>
	[ProtoContract]
	public class ProtoRateInfo
	{
		[ProtoMember(1)] public int end;
	}

	/// <summary>
	/// role_shape nests a ProtoRoleShape and stays null when absent.
	/// </summary>
	[ProtoContract]
	public class ProtoRechargeExtraAwarder
	{
		[ProtoMember(1)] public ProtoRoleShape role_shape;
	}

	[ProtoContract]
	public class ProtoRechargeRank
	{
		[ProtoMember(1)] public string role_name;
	}

	/// <summary>
	/// The element type of PRewardItem.role_id_name. data_int64 is declared int.
	/// </summary>
	[ProtoContract]
	public class ProtoRoleIdName
	{
		[ProtoMember(1)] public int data_int64;
		[ProtoMember(2)] public string data_string;
		[ProtoMember(3)] public string league;
	}

	/// <summary>
	/// Nested in ShusanBoss as aim_role. role_id is a long here.
	/// </summary>
	[ProtoContract]
	public class ProtoRoleInfo
	{
		[ProtoMember(1)] public int role_force;
		[ProtoMember(2)] public long role_id;
		[ProtoMember(3)] public int role_level;
		[ProtoMember(4)] public string role_name;
	}

	[ProtoContract]
	public class ProtoRoleShape
	{
		[ProtoMember(1)] public int clothes;
		[ProtoMember(2)] public int fashion_clothes;
		[ProtoMember(3)] public int fashion_weapon;
		[ProtoMember(4)] public int weapon;
	}

	[ProtoContract]
	public class ProtoRpmRoleInfo
	{
		[ProtoMember(1)] public int career;
		[ProtoMember(2)] public int force;
		[ProtoMember(3)] public int level;
		[ProtoMember(4)] public long role_id;
		[ProtoMember(5)] public string role_name;
	}

	/// <summary>
	/// count, left_times and sale_price are long, while old_price is int. ProtoSalePropsPack
	/// declares left_times and sale_price as int.
	/// </summary>
	[ProtoContract]
	public class ProtoSalePropsItem
	{
		[ProtoMember(1)] public int bind;
		[ProtoMember(2)] public long count;
		[ProtoMember(3)] public int id;
		[ProtoMember(4)] public long left_times;
		[ProtoMember(5)] public int money_type;
		[ProtoMember(6)] public int old_price;
		[ProtoMember(7)] public long sale_price;
	}

	/// <summary>
	/// items is a list of ProtoItem. Its price fields are ints.
	/// </summary>
	[ProtoContract]
	public class ProtoSalePropsPack
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public List<ProtoItem> items = new List<ProtoItem> ();
		[ProtoMember(3)] public int left_times;
		[ProtoMember(4)] public int money_type;
		[ProtoMember(5)] public string name;
		[ProtoMember(6)] public int old_price;
		[ProtoMember(7)] public int sale_price;
	}

	/// <summary>
	/// location is a nested ProtoCoord and stays null when not sent.
	/// </summary>
	[ProtoContract]
	public class ProtoSceneBuff
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public ProtoCoord location;
		[ProtoMember(3)] public int type;
	}

	/// <summary>
	/// location is a nested ProtoCoord. role_id is a long.
	/// </summary>
	[ProtoContract]
	public class ProtoSceneRole
	{
		[ProtoMember(1)] public int level;
		[ProtoMember(2)] public ProtoCoord location;
		[ProtoMember(3)] public int name_color;
		[ProtoMember(4)] public long role_id;
		[ProtoMember(5)] public string role_name;
	}

	/// <summary>
	/// awards is a list of ProtoItem. The three status-like fields are ints.
	/// </summary>
	[ProtoContract]
	public class ProtoScratchTicket
	{
		[ProtoMember(1)] public List<ProtoItem> awards = new List<ProtoItem> ();
		[ProtoMember(2)] public int open_raffle_status;
		[ProtoMember(3)] public int raffle_id;
		[ProtoMember(4)] public int raffle_status;
	}

	/// <summary>
	/// first_id and first_name are separate fields and can arrive independently.
	/// </summary>
	[ProtoContract]
	public class ProtoScriptChapter
	{
		[ProtoMember(1)] public int best_tick;
		[ProtoMember(2)] public int first_id;
		[ProtoMember(3)] public string first_name;
		[ProtoMember(4)] public int is_passed;
		[ProtoMember(5)] public int is_started;
		[ProtoMember(6)] public int start_level;
	}

	/// <summary>
	/// left_buy_times is 3 and left_times is 4 because b sorts before t.
	/// </summary>
	[ProtoContract]
	public class ProtoScriptInfo
	{
		[ProtoMember(1)] public int is_open;
		[ProtoMember(2)] public int is_pass;
		[ProtoMember(3)] public int left_buy_times;
		[ProtoMember(4)] public int left_times;
		[ProtoMember(5)] public int script_sort;
		[ProtoMember(6)] public int star_level;
	}

	[ProtoContract]
	public class ProtoSellOut
	{
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int item_amount;
		[ProtoMember(3)] public int item_bind;
		[ProtoMember(4)] public int item_id;
	}

	/// <summary>
	/// need_item is a list of ProtoPairObj. money_type, exploit, honor, morale and reputation are
	/// independent ints.
	/// </summary>
	[ProtoContract]
	public class ProtoShopItem
	{
		[ProtoMember(1)] public int ai_script_score;
		[ProtoMember(2)] public int bind_status;
		[ProtoMember(3)] public int buyed_amount;
		[ProtoMember(4)] public int cur_money;
		[ProtoMember(5)] public int exploit;
		[ProtoMember(6)] public int honor;
		[ProtoMember(7)] public int item_id;
		[ProtoMember(8)] public int item_pos;
		[ProtoMember(9)] public int item_type;
		[ProtoMember(10)] public int money_type;
		[ProtoMember(11)] public int morale;
		[ProtoMember(12)] public List<ProtoPairObj> need_item = new List<ProtoPairObj> ();
		[ProtoMember(13)] public int reputation;
		[ProtoMember(14)] public int total_amount;
	}

	/// <summary>
	/// aim_role nests a ProtoRoleInfo and stays null when absent. boss_id is a long.
	/// </summary>
	[ProtoContract]
	public class ProtoShusanBoss
	{
		[ProtoMember(1)] public ProtoRoleInfo aim_role;
		[ProtoMember(2)] public int born_time;
		[ProtoMember(3)] public long boss_id;
		[ProtoMember(4)] public int boss_sort;
		[ProtoMember(5)] public int floor;
	}

	/// <summary>
	/// Uses the same names as ProtoBeastSkill.skill_id and skill_level, but at 1 and 2.
	/// </summary>
	[ProtoContract]
	public class ProtoSkill
	{
		[ProtoMember(1)] public int skill_id;
		[ProtoMember(2)] public int skill_level;
	}

	[ProtoContract]
	public class ProtoStatusDetail
	{
		[ProtoMember(1)] public int value1;
	}

	/// <summary>
	/// is_active, is_min_level and upper_is_suit are ints, not bools.
	/// </summary>
	[ProtoContract]
	public class ProtoSuit
	{
		[ProtoMember(1)] public int color;
		[ProtoMember(2)] public int count;
		[ProtoMember(3)] public int is_active;
		[ProtoMember(4)] public int is_min_level;
		[ProtoMember(5)] public int level;
		[ProtoMember(6)] public int suit_type;
		[ProtoMember(7)] public int upper_is_suit;
	}

	/// <summary>
	/// The quality fields take 3 to 6 and the rank fields 7 to 10, each group ordered Grade, Lvl,
	/// Star, Value by its capital letter.
	/// </summary>
	[ProtoContract]
	public class ProtoTalisman
	{
		[ProtoMember(1)] public int activityState;
		[ProtoMember(2)] public int id;
		[ProtoMember(3)] public int qualityGrade;
		[ProtoMember(4)] public int qualityLvl;
		[ProtoMember(5)] public int qualityStar;
		[ProtoMember(6)] public int qualityValue;
		[ProtoMember(7)] public int rankGrade;
		[ProtoMember(8)] public int rankLvl;
		[ProtoMember(9)] public int rankStar;
		[ProtoMember(10)] public int rankValue;
		[ProtoMember(11)] public int skillLvl;
	}

	/// <summary>
	/// Has a single long field. An instance with target_id 0 serializes to no bytes.
	/// </summary>
	[ProtoContract]
	public class ProtoTarget
	{
		[ProtoMember(1)] public long target_id;
	}

	/// <summary>
	/// index, value and final_value are ints. Nothing here checks value against final_value.
	/// </summary>
	[ProtoContract]
	public class ProtoTaskCond
	{
		[ProtoMember(1)] public int final_value;
		[ProtoMember(2)] public int index;
		[ProtoMember(3)] public int value;
	}

	/// <summary>
	/// cond_list holds ProtoTaskCond entries. treasury_location is a nested ProtoCoord and stays
	/// null when absent.
	/// </summary>
	[ProtoContract]
	public class ProtoTaskInfo
	{
		[ProtoMember(1)] public List<ProtoTaskCond> cond_list = new List<ProtoTaskCond> ();
		[ProtoMember(2)] public int murderer_time;
		[ProtoMember(3)] public int status;
		[ProtoMember(4)] public List<int> suppress_process = new List<int> ();
		[ProtoMember(5)] public int task_id;
		[ProtoMember(6)] public int task_star;
		[ProtoMember(7)] public ProtoCoord treasury_location;
		[ProtoMember(8)] public int treasury_scene;
		[ProtoMember(9)] public int type;
	}

	/// <summary>
	/// role_id is an int here. vip_type sorts last at 7.
	/// </summary>
	[ProtoContract]
	public class ProtoTeamer
	{
		[ProtoMember(1)] public int role_career;
		[ProtoMember(2)] public int role_force;
		[ProtoMember(3)] public int role_id;
		[ProtoMember(4)] public int role_level;
		[ProtoMember(5)] public string role_name;
		[ProtoMember(6)] public int role_sex;
		[ProtoMember(7)] public int vip_type;
	}

	/// <summary>
	/// serverLeftTime sorts before type because S is uppercase. desc and output are strings.
	/// </summary>
	[ProtoContract]
	public class ProtoTitle
	{
		[ProtoMember(1)] public int act;
		[ProtoMember(2)] public string desc;
		[ProtoMember(3)] public int id;
		[ProtoMember(4)] public int is_current;
		[ProtoMember(5)] public string output;
		[ProtoMember(6)] public int serverLeftTime;
		[ProtoMember(7)] public int type;
	}

	[ProtoContract]
	public class ProtoTravPeakWorth
	{
		[ProtoMember(1)] public int rank;
		[ProtoMember(2)] public int team_force;
		[ProtoMember(3)] public string team_name;
		[ProtoMember(4)] public int worth;
	}

	/// <summary>
	/// awards_info holds ProtoTravelAward entries, each with its own ProtoItem lists.
	/// </summary>
	[ProtoContract]
	public class ProtoTravelAct
	{
		[ProtoMember(1)] public List<ProtoTravelAward> awards_info = new List<ProtoTravelAward> ();
		[ProtoMember(2)] public string desc;
		[ProtoMember(3)] public int start_tick;
		[ProtoMember(4)] public int stop_tick;
	}

	/// <summary>
	/// begin and end are ints that bracket daily_award and final_award. The contract does not check
	/// that begin is not greater than end.
	/// </summary>
	[ProtoContract]
	public class ProtoTravelAward
	{
		[ProtoMember(1)] public int begin;
		[ProtoMember(2)] public List<ProtoItem> daily_award = new List<ProtoItem> ();
		[ProtoMember(3)] public int end;
		[ProtoMember(4)] public List<ProtoItem> final_award = new List<ProtoItem> ();
	}

	[ProtoContract]
	public class ProtoTravelClientRank
	{
		[ProtoMember(1)] public string name;
		[ProtoMember(2)] public int rank;
		[ProtoMember(3)] public int value;
	}

	[ProtoContract]
	public class ProtoTravelPeakBet
	{
		[ProtoMember(1)] public int copper;
		[ProtoMember(2)] public int promot_turns;
		[ProtoMember(3)] public int state;
		[ProtoMember(4)] public string team_name;
	}

	/// <summary>
	/// team_id is a long. teamer_amount sorts after team_name at 8.
	/// </summary>
	[ProtoContract]
	public class ProtoTravelTeam
	{
		[ProtoMember(1)] public int is_apply;
		[ProtoMember(2)] public string leader_name;
		[ProtoMember(3)] public string server_name;
		[ProtoMember(4)] public int team_force;
		[ProtoMember(5)] public int team_icon;
		[ProtoMember(6)] public long team_id;
		[ProtoMember(7)] public string team_name;
		[ProtoMember(8)] public int teamer_amount;
	}

	/// <summary>
	/// left_blood and total_blood, and left_magic and total_magic, are independent ints.
	/// </summary>
	[ProtoContract]
	public class ProtoTravelTeamer
	{
		[ProtoMember(1)] public int left_blood;
		[ProtoMember(2)] public int left_magic;
		[ProtoMember(3)] public int role_career;
		[ProtoMember(4)] public int role_id;
		[ProtoMember(5)] public string role_name;
		[ProtoMember(6)] public int total_blood;
		[ProtoMember(7)] public int total_magic;
	}

	/// <summary>
	/// money nests a ProtoMoney and stays null when not sent.
	/// </summary>
	[ProtoContract]
	public class ProtoTrialTask
	{
		[ProtoMember(1)] public int award_exp;
		[ProtoMember(2)] public int final_value;
		[ProtoMember(3)] public ProtoMoney money;
		[ProtoMember(4)] public int status;
		[ProtoMember(5)] public int task_id;
	}

	/// <summary>
	/// isHasGift is an int. item_list is a list of ProtoItem.
	/// </summary>
	[ProtoContract]
	public class ProtoVipGift
	{
		[ProtoMember(1)] public int isHasGift;
		[ProtoMember(2)] public List<ProtoItem> item_list = new List<ProtoItem> ();
		[ProtoMember(3)] public int vip_type;
	}

	[ProtoContract]
	public class ProtoWeddingIcon
	{
		[ProtoMember(1)] public string wedding_partner_name;
		[ProtoMember(2)] public string wedding_req_name;
	}

	[ProtoContract]
	public class ProtoWelfareSign
	{
		[ProtoMember(1)] public int count;
		[ProtoMember(2)] public int count_num;
		[ProtoMember(3)] public int index;
		[ProtoMember(4)] public int item_id;
		[ProtoMember(5)] public int need_show_lvl;
		[ProtoMember(6)] public int vip_lvl;
	}

	[ProtoContract]
	public class ProtoWing
	{
		[ProtoMember(1)] public int wing_id;
		[ProtoMember(2)] public int wing_level;
		[ProtoMember(3)] public int wing_process;
	}

	/// <summary>
	/// Shares carrer, lvl, role_name and sub_lvl with ProtoLadderRank, but under other numbers.
	/// </summary>
	[ProtoContract]
	public class ProtoladderRole
	{
		[ProtoMember(1)] public int carrer;
		[ProtoMember(2)] public int lvl;
		[ProtoMember(3)] public string role_name;
		[ProtoMember(4)] public int sub_lvl;
	}

	/// <summary>
	/// forever is a bool, and false is not sent. left_sec is an int.
	/// </summary>
	[ProtoContract]
	public class SpoorIllusionInfo
	{
		[ProtoMember(1)] public bool forever;
		[ProtoMember(2)] public int illusion_id;
		[ProtoMember(3)] public int left_sec;
	}

	/// <summary>
	/// extra_1, is_special and vip_type are independent ints that sit beside id and amount.
	/// </summary>
	[ProtoContract]
	public class TipsItem
	{
		[ProtoMember(1)] public int amount;
		[ProtoMember(2)] public int extra_1;
		[ProtoMember(3)] public int id;
		[ProtoMember(4)] public int is_special;
		[ProtoMember(5)] public int type;
		[ProtoMember(6)] public int vip_type;
	}
}
