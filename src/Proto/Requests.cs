// Protocol requests the client sends (type id: the number in the class name), as protobuf-net contracts.
// Fields are numbered 1..n in ordinal order of their names; a number is never reused.
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	/// <summary>
	/// Carries three int fields, each written as a varint. With buy_amount 1, item_id 300 and
	/// shop_type 0, protobuf-net writes the bytes 08 01 10 AC 02. Key 0x08 is field 1 with wire
	/// type 0, and key 0x10 is field 2. The value 300 splits into the 7-bit groups 0x2C, sent as
	/// 0xAC with the high bit set to mark that another byte follows, and 0x02. shop_type is not
	/// written because 0 is its default, so a receiver reads an omitted shop_type and an explicit 0
	/// the same way.
	/// </summary>
	[ProtoContract]
	public class Proto10100011
	{
		/// <summary>
		/// Only the number in ProtoMember reaches the wire, never the field name. Renaming
		/// buy_amount keeps old and new builds compatible, while changing its number makes a peer
		/// read the value into a different field or skip it as unknown.
		/// </summary>
		[ProtoMember(1)] public int buy_amount;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int shop_type;
	}

	/// <summary>
	/// When shop_type is 0 the whole message encodes to zero bytes, so the body can be empty and
	/// the request is then identified by its type id alone.
	/// </summary>
	[ProtoContract]
	public class Proto10100012
	{
		[ProtoMember(1)] public int shop_type;
	}

	/// <summary>
	/// item_id is a single varint under key 0x08. Values 0 to 127 fit in one byte after the key,
	/// and 128 to 16383 in two.
	/// </summary>
	[ProtoContract]
	public class Proto10100024
	{
		[ProtoMember(1)] public int item_id;
	}

	/// <summary>
	/// role_id is a 64-bit long while beast_id and query_type are ints; all three are varints on
	/// the wire. Field 3 can therefore carry ids above int.MaxValue, such as 3000000000, which
	/// takes five bytes after its key 0x18.
	/// </summary>
	[ProtoContract]
	public class Proto10100031
	{
		[ProtoMember(1)] public int beast_id;
		[ProtoMember(2)] public int query_type;
		[ProtoMember(3)] public long role_id;
	}

	/// <summary>
	/// Paging request: page and size are ints with no range limits in this type. A page or size of
	/// 0 is not written, so the peer sees the same value it would for a field that was never set.
	/// </summary>
	[ProtoContract]
	public class Proto10100041
	{
		[ProtoMember(1)] public int act_type;
		[ProtoMember(2)] public int area_id;
		[ProtoMember(3)] public int page;
		[ProtoMember(4)] public int size;
	}

	/// <summary>
	/// Holds act_type and area_id under the same numbers as Proto10100041 but without the paging
	/// fields. Only the type id in the class name tells the two requests apart, not their layout.
	/// </summary>
	[ProtoContract]
	public class Proto10100042
	{
		[ProtoMember(1)] public int act_type;
		[ProtoMember(2)] public int area_id;
	}

	/// <summary>
	/// friend_type is the only field. As with every int field here, a negative value is
	/// sign-extended to 64 bits, so -1 costs ten bytes after the key while 1 costs one.
	/// </summary>
	[ProtoContract]
	public class Proto10100150
	{
		[ProtoMember(1)] public int friend_type;
	}

	/// <summary>
	/// role_id is a repeated field written unpacked, one key per element, so ids 5 and 7 in field 2
	/// come out as 10 05 10 07, in list order and with duplicates kept. An empty list writes
	/// nothing. The list is created by the field initializer, and protobuf-net runs the
	/// parameterless constructor when decoding, so the field holds a list rather than null after a
	/// round trip and decoded ids are appended to it.
	/// </summary>
	[ProtoContract]
	public class Proto10100151
	{
		[ProtoMember(1)] public int friend_type;
		[ProtoMember(2)] public List<long> role_id = new List<long> ();
	}

	[ProtoContract]
	public class Proto10100152
	{
		/// <summary>
		/// The list takes number 1 and src_friend_type number 2, the reverse of Proto10100151,
		/// because role_id sorts before src_friend_type. A peer decoding by number must use this
		/// class's layout, not its neighbour's.
		/// </summary>
		[ProtoMember(1)] public List<long> role_id = new List<long> ();
		[ProtoMember(2)] public int src_friend_type;
	}

	/// <summary>
	/// name is a length-delimited string under key 0x0A, followed by its UTF-8 byte count and the
	/// bytes. Two characters from the three-byte UTF-8 range are sent with length 6, not 2. A null
	/// name is left out.
	/// </summary>
	[ProtoContract]
	public class Proto10100153
	{
		[ProtoMember(1)] public string name;
	}

	[ProtoContract]
	public class Proto10100155
	{
		[ProtoMember(1)] public long role_id;
	}

	/// <summary>
	/// op_type is field 1 and role_id field 2 only because of their name order. A reader finds each
	/// value by its number, so the order of declarations in the class has no effect on decoding.
	/// </summary>
	[ProtoContract]
	public class Proto10100156
	{
		[ProtoMember(1)] public int op_type;
		[ProtoMember(2)] public long role_id;
	}

	[ProtoContract]
	public class Proto10100157
	{
		[ProtoMember(1)] public long role_id;
	}

	/// <summary>
	/// target_id is a long varint under key 0x08; a negative id takes ten bytes, the same as a
	/// negative int.
	/// </summary>
	[ProtoContract]
	public class Proto10100160
	{
		[ProtoMember(1)] public long target_id;
	}

	[ProtoContract]
	public class Proto10100161
	{
		[ProtoMember(1)] public int type;
	}

	/// <summary>
	/// one_mount is an int, not a bool, so values other than 0 and 1 can be sent; 0 is not written.
	/// </summary>
	[ProtoContract]
	public class Proto10100162
	{
		[ProtoMember(1)] public int one_mount;
	}

	/// <summary>
	/// Proto10100202 and Proto10100203 each carry only activity_id at number 1, so for the same
	/// value their bodies are identical and only the type id separates them.
	/// </summary>
	[ProtoContract]
	public class Proto10100202
	{
		[ProtoMember(1)] public int activity_id;
	}

	[ProtoContract]
	public class Proto10100203
	{
		[ProtoMember(1)] public int activity_id;
	}

	/// <summary>
	/// fb_id goes alone under key 0x08, and an fb_id of 0 yields an empty body.
	/// </summary>
	[ProtoContract]
	public class Proto10100401
	{
		[ProtoMember(1)] public int fb_id;
	}

	[ProtoContract]
	public class Proto10100405
	{
		[ProtoMember(1)] public long role_id;
	}

	[ProtoContract]
	public class Proto10100408
	{
		/// <summary>
		/// oper_type is an int at field 1 and role_id a repeated long at field 2. With oper_type 0
		/// and an empty list the message is empty. Ids go out in the order they sit in the list.
		/// </summary>
		[ProtoMember(1)] public int oper_type;
		[ProtoMember(2)] public List<long> role_id = new List<long> ();
	}

	[ProtoContract]
	public class Proto10100409
	{
		/// <summary>
		/// ready_state is a bool. true is written as 08 01, while false matches the default and is
		/// not written, so sending false produces an empty body that a receiver cannot tell from an
		/// unset field.
		/// </summary>
		[ProtoMember(1)] public bool ready_state;
	}

	[ProtoContract]
	public class Proto10100410
	{
		[ProtoMember(1)] public int oper_type;
	}

	[ProtoContract]
	public class Proto10100413
	{
		[ProtoMember(1)] public int fb_id;
	}

	[ProtoContract]
	public class Proto10100414
	{
		[ProtoMember(1)] public int script_sort;
	}

	[ProtoContract]
	public class Proto10100416
	{
		[ProtoMember(1)] public int is_introduction;
	}

	[ProtoContract]
	public class Proto10100417
	{
		[ProtoMember(1)] public long role_id;
	}

	/// <summary>
	/// Seven int fields numbered by the ordinal order of their names, from color as 1 to sub_type
	/// as 7. price is field 5 with key 0x28, and sub_type uses key 0x38. Any field left at 0 costs
	/// no bytes.
	/// </summary>
	[ProtoContract]
	public class Proto10100501
	{
		[ProtoMember(1)] public int color;
		[ProtoMember(2)] public int level;
		[ProtoMember(3)] public int main_type;
		[ProtoMember(4)] public int page_index;
		[ProtoMember(5)] public int price;
		[ProtoMember(6)] public int sort_type;
		[ProtoMember(7)] public int sub_type;
	}

	/// <summary>
	/// item_amount, money_amount and the other counts are 32-bit ints, so a value above 2147483647
	/// cannot be held here. send_brocast is an int like the others and is written only when it is
	/// non-zero.
	/// </summary>
	[ProtoContract]
	public class Proto10100502
	{
		[ProtoMember(1)] public int item_amount;
		[ProtoMember(2)] public int item_index;
		[ProtoMember(3)] public int money_amount;
		[ProtoMember(4)] public int money_type;
		[ProtoMember(5)] public int sale_type;
		[ProtoMember(6)] public int send_brocast;
	}

	/// <summary>
	/// Five int fields. With buy_amount 2, money_type 1 and the rest 0, the body is 08 02 28 01,
	/// four bytes, since only non-zero fields appear and money_type is field 5.
	/// </summary>
	[ProtoContract]
	public class Proto10100503
	{
		[ProtoMember(1)] public int buy_amount;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int market_index;
		[ProtoMember(4)] public int money_amount;
		[ProtoMember(5)] public int money_type;
	}

	[ProtoContract]
	public class Proto10100504
	{
		[ProtoMember(1)] public int page_index;
	}

	[ProtoContract]
	public class Proto10100505
	{
		[ProtoMember(1)] public int market_index;
	}

	/// <summary>
	/// Repeats the money and send_brocast fields of Proto10100502, but under numbers 2 to 4 because
	/// market_index sorts first. money_type is field 3 here and field 4 there, so the two layouts
	/// are not interchangeable.
	/// </summary>
	[ProtoContract]
	public class Proto10100506
	{
		[ProtoMember(1)] public int market_index;
		[ProtoMember(2)] public int money_amount;
		[ProtoMember(3)] public int money_type;
		[ProtoMember(4)] public int send_brocast;
	}

	[ProtoContract]
	public class Proto10100507
	{
		[ProtoMember(1)] public int item_id;
	}

	[ProtoContract]
	public class Proto10100633
	{
		[ProtoMember(1)] public int page_index;
	}

	[ProtoContract]
	public class Proto10100701
	{
		[ProtoMember(1)] public int data_type;
		[ProtoMember(2)] public int rank_type;
	}

	[ProtoContract]
	public class Proto10100702
	{
		[ProtoMember(1)] public int rank_type;
		[ProtoMember(2)] public long role_id;
	}

	[ProtoContract]
	public class Proto10100802
	{
		[ProtoMember(1)] public int page_index;
	}

	/// <summary>
	/// Proto10100804 and Proto10100805 have identical fields and numbers, so for the same values
	/// their encoded bodies match byte for byte; only the type id separates the two requests.
	/// </summary>
	[ProtoContract]
	public class Proto10100804
	{
		[ProtoMember(1)] public int item_id;
		[ProtoMember(2)] public int item_index;
		[ProtoMember(3)] public int item_num;
	}

	[ProtoContract]
	public class Proto10100805
	{
		[ProtoMember(1)] public int item_id;
		[ProtoMember(2)] public int item_index;
		[ProtoMember(3)] public int item_num;
	}

	[ProtoContract]
	public class Proto10100806
	{
		[ProtoMember(1)] public long apply_id;
		[ProtoMember(2)] public int opt;
	}

	[ProtoContract]
	public class Proto10101201
	{
		[ProtoMember(1)] public int team_script;
	}

	[ProtoContract]
	public class Proto10101204
	{
		[ProtoMember(1)] public int script_sort;
	}

	[ProtoContract]
	public class Proto10101302
	{
		[ProtoMember(1)] public int item_id;
		[ProtoMember(2)] public int item_num;
	}

	[ProtoContract]
	public class Proto10101403
	{
		[ProtoMember(1)] public int type;
	}

	/// <summary>
	/// Mixes an int and a string. With team_icon 3 and team_name "ab" the body is 08 03 12 02 61
	/// 62, where 0x12 is field 2 with wire type 2 and 02 is the byte count.
	/// </summary>
	[ProtoContract]
	public class Proto10101502
	{
		[ProtoMember(1)] public int team_icon;
		[ProtoMember(2)] public string team_name;
	}

	[ProtoContract]
	public class Proto10101503
	{
		[ProtoMember(1)] public int data_type;
		[ProtoMember(2)] public int show_no_full;
	}

	[ProtoContract]
	public class Proto10101504
	{
		[ProtoMember(1)] public long team_id;
	}

	[ProtoContract]
	public class Proto10101506
	{
		[ProtoMember(1)] public long apply_id;
		[ProtoMember(2)] public int reply;
	}

	[ProtoContract]
	public class Proto10101507
	{
		[ProtoMember(1)] public long target_id;
	}

	[ProtoContract]
	public class Proto10101508
	{
		[ProtoMember(1)] public long teamer_id;
	}

	[ProtoContract]
	public class Proto10101509
	{
		[ProtoMember(1)] public int data_type;
	}

	[ProtoContract]
	public class Proto10101510
	{
		[ProtoMember(1)] public long team_id;
	}

	[ProtoContract]
	public class Proto10101511
	{
		[ProtoMember(1)] public string role_name;
	}

	[ProtoContract]
	public class Proto10101512
	{
		[ProtoMember(1)] public int reply_type;
		[ProtoMember(2)] public long team_id;
	}

	/// <summary>
	/// bet_team_id is a long while copper and promot_turns are ints, so copper tops out at
	/// 2147483647.
	/// </summary>
	[ProtoContract]
	public class Proto10101517
	{
		[ProtoMember(1)] public long bet_team_id;
		[ProtoMember(2)] public int copper;
		[ProtoMember(3)] public int promot_turns;
	}

	/// <summary>
	/// left_team_id is field 1 and right_team_id field 3, with promot_turns between them; this
	/// order comes from the names. The numbers, not the declaration order, decide which team is
	/// which on the receiving side.
	/// </summary>
	[ProtoContract]
	public class Proto10101519
	{
		[ProtoMember(1)] public long left_team_id;
		[ProtoMember(2)] public int promot_turns;
		[ProtoMember(3)] public long right_team_id;
	}

	[ProtoContract]
	public class Proto10101521
	{
		[ProtoMember(1)] public int data_type;
	}

	[ProtoContract]
	public class Proto10101522
	{
		[ProtoMember(1)] public int promot_turns;
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto10101606
	{
		[ProtoMember(1)] public int type;
	}

	[ProtoContract]
	public class Proto10101607
	{
		[ProtoMember(1)] public int item_amount;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int type;
	}

	[ProtoContract]
	public class Proto10101701
	{
		[ProtoMember(1)] public int will;
	}

	[ProtoContract]
	public class Proto10101703
	{
		[ProtoMember(1)] public string new_promise;
	}

	[ProtoContract]
	public class Proto10101708
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto10101801
	{
		[ProtoMember(1)] public int type;
	}

	[ProtoContract]
	public class Proto10101802
	{
		[ProtoMember(1)] public int type1;
		[ProtoMember(2)] public int type2;
	}

	[ProtoContract]
	public class Proto10102001
	{
		[ProtoMember(1)] public int page;
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto10102003
	{
		[ProtoMember(1)] public int index;
	}

	/// <summary>
	/// Proto10400112, Proto10400113 and Proto10400114 share the same two pixel fields and numbers.
	/// With pixel_x 100 and pixel_y 200, each encodes as 08 64 10 C8 01, because 200 needs two
	/// varint bytes. Only the type id distinguishes them.
	/// </summary>
	[ProtoContract]
	public class Proto10400112
	{
		[ProtoMember(1)] public int pixel_x;
		[ProtoMember(2)] public int pixel_y;
	}

	[ProtoContract]
	public class Proto10400113
	{
		[ProtoMember(1)] public int pixel_x;
		[ProtoMember(2)] public int pixel_y;
	}

	[ProtoContract]
	public class Proto10400114
	{
		[ProtoMember(1)] public int pixel_x;
		[ProtoMember(2)] public int pixel_y;
	}

	/// <summary>
	/// Adds scene_id as field 3 to the pixel pair. A negative pixel value is sign-extended and
	/// takes ten bytes.
	/// </summary>
	[ProtoContract]
	public class Proto10400118
	{
		[ProtoMember(1)] public int pixel_x;
		[ProtoMember(2)] public int pixel_y;
		[ProtoMember(3)] public int scene_id;
	}

	[ProtoContract]
	public class Proto10400306
	{
		[ProtoMember(1)] public int page_index;
	}

	[ProtoContract]
	public class Proto10400307
	{
		[ProtoMember(1)] public int page_index;
	}

	[ProtoContract]
	public class Proto10400702
	{
		[ProtoMember(1)] public int scheme;
	}

	/// <summary>
	/// index, scheme and skill_id are numbers 1 to 3, while Proto10400702 holds scheme at number 1.
	/// The same name is not tied to one number across messages.
	/// </summary>
	[ProtoContract]
	public class Proto10400704
	{
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int scheme;
		[ProtoMember(3)] public int skill_id;
	}

	[ProtoContract]
	public class Proto10400707
	{
		[ProtoMember(1)] public int index_1;
		[ProtoMember(2)] public int index_2;
	}

	[ProtoContract]
	public class Proto10400711
	{
		[ProtoMember(1)] public int skill_id;
	}

	[ProtoContract]
	public class Proto10400901
	{
		[ProtoMember(1)] public int chapter;
		[ProtoMember(2)] public int piece;
		[ProtoMember(3)] public int script_sort;
	}

	/// <summary>
	/// Declares no members, so an instance serializes to zero bytes and the request carries nothing
	/// beyond its type id. Any fields found in a received body are skipped as unknown.
	/// Proto11400301 and Proto11400509 behave the same way.
	/// </summary>
	[ProtoContract]
	public class Proto10400905
	{
	}

	[ProtoContract]
	public class Proto10400906
	{
		[ProtoMember(1)] public int novice_step;
	}

	[ProtoContract]
	public class Proto10400908
	{
		[ProtoMember(1)] public int puppet;
	}

	[ProtoContract]
	public class Proto10400909
	{
		[ProtoMember(1)] public int piece;
	}

	[ProtoContract]
	public class Proto10400910
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto10400912
	{
		[ProtoMember(1)] public int script_sort;
	}

	[ProtoContract]
	public class Proto10400914
	{
		[ProtoMember(1)] public int script_sort;
	}

	/// <summary>
	/// Proto10400916 and Proto10400917 both send relive_mode alone at field 1. A relive_mode of 0
	/// is not written, so either request with that value has an empty body.
	/// </summary>
	[ProtoContract]
	public class Proto10400916
	{
		[ProtoMember(1)] public int relive_mode;
	}

	[ProtoContract]
	public class Proto10400917
	{
		[ProtoMember(1)] public int relive_mode;
	}

	/// <summary>
	/// cur_gold is field 1, ahead of inc_times and script_sort. Proto10400920 repeats inc_times and
	/// script_sort as fields 1 and 2, so the same names sit under different numbers in the two
	/// messages.
	/// </summary>
	[ProtoContract]
	public class Proto10400919
	{
		[ProtoMember(1)] public int cur_gold;
		[ProtoMember(2)] public int inc_times;
		[ProtoMember(3)] public int script_sort;
	}

	[ProtoContract]
	public class Proto10400920
	{
		[ProtoMember(1)] public int inc_times;
		[ProtoMember(2)] public int script_sort;
	}

	[ProtoContract]
	public class Proto10400930
	{
		[ProtoMember(1)] public int scene_id;
	}

	[ProtoContract]
	public class Proto10400933
	{
		[ProtoMember(1)] public int piece;
	}

	[ProtoContract]
	public class Proto10400934
	{
		[ProtoMember(1)] public int award_star;
		[ProtoMember(2)] public int piece;
	}

	[ProtoContract]
	public class Proto10400937
	{
		[ProtoMember(1)] public long mover_id;
	}

	[ProtoContract]
	public class Proto10400938
	{
		[ProtoMember(1)] public int chosen;
	}

	[ProtoContract]
	public class Proto10400940
	{
		[ProtoMember(1)] public int buff_id;
	}

	[ProtoContract]
	public class Proto10401101
	{
		[ProtoMember(1)] public int floor;
	}

	[ProtoContract]
	public class Proto10401204
	{
		[ProtoMember(1)] public long attacker;
		[ProtoMember(2)] public int is_close;
	}

	[ProtoContract]
	public class Proto10401206
	{
		[ProtoMember(1)] public long target_id;
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto10401303
	{
		[ProtoMember(1)] public int is_fresh;
	}

	/// <summary>
	/// Five fields mixing int and long. role_id is the only long, at number 4, between the pixel
	/// pair at 2 and 3 and scene_id at 5; flag comes first only by name order.
	/// </summary>
	[ProtoContract]
	public class Proto10401305
	{
		[ProtoMember(1)] public int flag;
		[ProtoMember(2)] public int pixel_x;
		[ProtoMember(3)] public int pixel_y;
		[ProtoMember(4)] public long role_id;
		[ProtoMember(5)] public int scene_id;
	}

	[ProtoContract]
	public class Proto10401402
	{
		[ProtoMember(1)] public int sort;
	}

	[ProtoContract]
	public class Proto10401522
	{
		[ProtoMember(1)] public int type;
	}

	[ProtoContract]
	public class Proto10401604
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto10401706
	{
		[ProtoMember(1)] public long id;
	}

	[ProtoContract]
	public class Proto10401708
	{
		[ProtoMember(1)] public int zone;
	}

	[ProtoContract]
	public class Proto10401709
	{
		[ProtoMember(1)] public int zone;
	}

	[ProtoContract]
	public class Proto10401710
	{
		[ProtoMember(1)] public long league;
		[ProtoMember(2)] public int zone;
	}

	[ProtoContract]
	public class Proto10403004
	{
		[ProtoMember(1)] public int page;
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto11400007
	{
		[ProtoMember(1)] public int act_index;
		[ProtoMember(2)] public int first_type;
	}

	[ProtoContract]
	public class Proto11400008
	{
		[ProtoMember(1)] public int act_index;
		[ProtoMember(2)] public int reward_index;
		[ProtoMember(3)] public int reward_num;
	}

	[ProtoContract]
	public class Proto11400009
	{
		[ProtoMember(1)] public int priority;
	}

	[ProtoContract]
	public class Proto11400012
	{
		[ProtoMember(1)] public int amount;
		[ProtoMember(2)] public long league;
		[ProtoMember(3)] public int pos;
		[ProtoMember(4)] public int turn;
		[ProtoMember(5)] public int zone;
	}

	[ProtoContract]
	public class Proto11400013
	{
		[ProtoMember(1)] public int act_index;
	}

	/// <summary>
	/// pay_type is number 3 here. Proto11401602 has the same shop fields plus is_force_buy, which
	/// moves item_id to 3 and pay_type to 4.
	/// </summary>
	[ProtoContract]
	public class Proto11400015
	{
		[ProtoMember(1)] public int buy_amount;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int pay_type;
		[ProtoMember(4)] public int shop_type;
	}

	[ProtoContract]
	public class Proto11400016
	{
		[ProtoMember(1)] public int count;
	}

	[ProtoContract]
	public class Proto11400101
	{
		[ProtoMember(1)] public int pack_type;
	}

	[ProtoContract]
	public class Proto11400102
	{
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int pack_type;
	}

	[ProtoContract]
	public class Proto11400103
	{
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int pack_type;
	}

	[ProtoContract]
	public class Proto11400104
	{
		[ProtoMember(1)] public int pack_type;
	}

	/// <summary>
	/// amount, index and pack_type are numbers 1 to 3, the same layout as Proto11400110. A slot
	/// index of 0 is not written, but under protobuf's zero default it still decodes back to 0.
	/// </summary>
	[ProtoContract]
	public class Proto11400106
	{
		[ProtoMember(1)] public int amount;
		[ProtoMember(2)] public int index;
		[ProtoMember(3)] public int pack_type;
	}

	[ProtoContract]
	public class Proto11400107
	{
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int pack_type;
	}

	[ProtoContract]
	public class Proto11400110
	{
		[ProtoMember(1)] public int amount;
		[ProtoMember(2)] public int index;
		[ProtoMember(3)] public int pack_type;
	}

	[ProtoContract]
	public class Proto11400115
	{
		[ProtoMember(1)] public int item_index;
	}

	[ProtoContract]
	public class Proto11400116
	{
		[ProtoMember(1)] public int item_index;
	}

	[ProtoContract]
	public class Proto11400118
	{
		[ProtoMember(1)] public int draw_day;
	}

	[ProtoContract]
	public class Proto11400120
	{
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public string name;
	}

	[ProtoContract]
	public class Proto11400132
	{
		[ProtoMember(1)] public int index;
	}

	/// <summary>
	/// goods_list is a repeated nested message. Each element is written under key 0x0A with its own
	/// length prefix, in list order, and an empty list leaves the body empty.
	/// </summary>
	[ProtoContract]
	public class Proto11400134
	{
		[ProtoMember(1)] public List<ProtoPairObj> goods_list = new List<ProtoPairObj> ();
	}

	[ProtoContract]
	public class Proto11400150
	{
		[ProtoMember(1)] public int gold;
		[ProtoMember(2)] public int money_type;
		[ProtoMember(3)] public int never_confirm;
		[ProtoMember(4)] public int recogn;
	}

	/// <summary>
	/// Pairs a list of ProtoItem under field 1 with a single ProtoMoney under field 2. money is a
	/// reference, so when it is null it is left out and the receiver gets no field 2 at all. An
	/// empty item_list likewise writes nothing.
	/// </summary>
	[ProtoContract]
	public class Proto11400152
	{
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
		[ProtoMember(2)] public ProtoMoney money;
	}

	[ProtoContract]
	public class Proto11400153
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto11400155
	{
		[ProtoMember(1)] public int type;
	}

	[ProtoContract]
	public class Proto11400156
	{
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int type;
	}

	[ProtoContract]
	public class Proto11400301
	{
	}

	[ProtoContract]
	public class Proto11400302
	{
		[ProtoMember(1)] public long mail_id;
	}

	[ProtoContract]
	public class Proto11400304
	{
		[ProtoMember(1)] public long mail_id;
	}

	/// <summary>
	/// del_list is a repeated long at field 1 and del_type an int at field 2. The ids go out in
	/// list order, one key 0x08 per id, and an empty list with del_type 0 gives an empty body.
	/// </summary>
	[ProtoContract]
	public class Proto11400306
	{
		[ProtoMember(1)] public List<long> del_list = new List<long> ();
		[ProtoMember(2)] public int del_type;
	}

	/// <summary>
	/// Six fields in name order: the attachment list, mail_content, the two amounts, mail_title and
	/// receiver_name. mail_copper and mail_gold are ints. The three strings are length-prefixed
	/// UTF-8 and left out when null.
	/// </summary>
	[ProtoContract]
	public class Proto11400307
	{
		[ProtoMember(1)] public List<MailAttach> attach_list = new List<MailAttach> ();
		[ProtoMember(2)] public string mail_content;
		[ProtoMember(3)] public int mail_copper;
		[ProtoMember(4)] public int mail_gold;
		[ProtoMember(5)] public string mail_title;
		[ProtoMember(6)] public string receiver_name;
	}

	[ProtoContract]
	public class Proto11400326
	{
		[ProtoMember(1)] public int task_id;
	}

	[ProtoContract]
	public class Proto11400327
	{
		[ProtoMember(1)] public int task_id;
	}

	[ProtoContract]
	public class Proto11400328
	{
		[ProtoMember(1)] public int is_double;
		[ProtoMember(2)] public int task_id;
	}

	[ProtoContract]
	public class Proto11400329
	{
		[ProtoMember(1)] public int npc_id;
	}

	[ProtoContract]
	public class Proto11400330
	{
		[ProtoMember(1)] public int task_id;
	}

	[ProtoContract]
	public class Proto11400331
	{
		[ProtoMember(1)] public int task_id;
	}

	[ProtoContract]
	public class Proto11400332
	{
		[ProtoMember(1)] public string role_name;
	}

	[ProtoContract]
	public class Proto11400334
	{
		[ProtoMember(1)] public int step;
	}

	[ProtoContract]
	public class Proto11400339
	{
		[ProtoMember(1)] public int type;
	}

	[ProtoContract]
	public class Proto11400345
	{
		[ProtoMember(1)] public int task_id;
	}

	[ProtoContract]
	public class Proto11400357
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto11400358
	{
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto11400362
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto11400363
	{
		[ProtoMember(1)] public int coord_x;
		[ProtoMember(2)] public int coord_y;
		[ProtoMember(3)] public int scene_id;
	}

	[ProtoContract]
	public class Proto11400402
	{
		[ProtoMember(1)] public int auto_buy;
	}

	[ProtoContract]
	public class Proto11400405
	{
		[ProtoMember(1)] public int mount_type;
	}

	[ProtoContract]
	public class Proto11400409
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11400504
	{
		[ProtoMember(1)] public long beast_id;
		[ProtoMember(2)] public int item_id;
	}

	[ProtoContract]
	public class Proto11400509
	{
	}

	[ProtoContract]
	public class Proto11400510
	{
		[ProtoMember(1)] public int acton;
	}

	[ProtoContract]
	public class Proto11400511
	{
		[ProtoMember(1)] public int skill_index;
	}

	[ProtoContract]
	public class Proto11400512
	{
		/// <summary>
		/// material_id is a repeated int written unpacked, so each id is its own key-value pair
		/// under key 0x08. Two entries of 3 are sent as 08 03 08 03, because the list keeps
		/// duplicates.
		/// </summary>
		[ProtoMember(1)] public List<int> material_id = new List<int> ();
		[ProtoMember(2)] public int skill_book_id;
	}

	/// <summary>
	/// beast is a long placed between the ints amount and type. Proto11400523 keeps beast at number
	/// 2, after action.
	/// </summary>
	[ProtoContract]
	public class Proto11400522
	{
		[ProtoMember(1)] public int amount;
		[ProtoMember(2)] public long beast;
		[ProtoMember(3)] public int type;
	}

	[ProtoContract]
	public class Proto11400523
	{
		[ProtoMember(1)] public int action;
		[ProtoMember(2)] public long beast;
	}

	[ProtoContract]
	public class Proto11400525
	{
		[ProtoMember(1)] public long beast_id;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int num;
	}

	[ProtoContract]
	public class Proto11400527
	{
		[ProtoMember(1)] public int auto_buy;
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto11400528
	{
		[ProtoMember(1)] public int auto_buy;
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto11400529
	{
		[ProtoMember(1)] public long beast_id;
		[ProtoMember(2)] public int type;
	}

	/// <summary>
	/// Nine int fields. Numbering by name puts des_bind_status first and src_bind_status last, so
	/// the source and destination pairs are not adjacent: jewel_des_id is 6, jewel_src_id is 7, and
	/// the two bind statuses are 1 and 9.
	/// </summary>
	[ProtoContract]
	public class Proto11400617
	{
		[ProtoMember(1)] public int des_bind_status;
		[ProtoMember(2)] public int equip_id;
		[ProtoMember(3)] public int equip_index;
		[ProtoMember(4)] public int equip_type;
		[ProtoMember(5)] public int is_special_hole;
		[ProtoMember(6)] public int jewel_des_id;
		[ProtoMember(7)] public int jewel_src_id;
		[ProtoMember(8)] public int operate;
		[ProtoMember(9)] public int src_bind_status;
	}

	/// <summary>
	/// item_list at field 2 sits between the ints color at 1 and level at 3. A protobuf reader
	/// accepts fields in any order, so this placement affects only the byte layout.
	/// </summary>
	[ProtoContract]
	public class Proto11400618
	{
		[ProtoMember(1)] public int color;
		[ProtoMember(2)] public List<ProtoPackageItem> item_list = new List<ProtoPackageItem> ();
		[ProtoMember(3)] public int level;
	}

	/// <summary>
	/// Proto11400622, Proto11400625 and Proto11400626 have the same four fields under the same
	/// numbers, so for equal values their bodies match byte for byte.
	/// </summary>
	[ProtoContract]
	public class Proto11400622
	{
		[ProtoMember(1)] public int is_force_buy;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int pkg_index;
		[ProtoMember(4)] public int pkg_type;
	}

	[ProtoContract]
	public class Proto11400625
	{
		[ProtoMember(1)] public int is_force_buy;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int pkg_index;
		[ProtoMember(4)] public int pkg_type;
	}

	[ProtoContract]
	public class Proto11400626
	{
		[ProtoMember(1)] public int is_force_buy;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int pkg_index;
		[ProtoMember(4)] public int pkg_type;
	}

	[ProtoContract]
	public class Proto11400657
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto11400658
	{
		[ProtoMember(1)] public int fashion_id;
	}

	[ProtoContract]
	public class Proto11400803
	{
		[ProtoMember(1)] public int vip_type;
	}

	[ProtoContract]
	public class Proto11400806
	{
		[ProtoMember(1)] public List<int> fashion_item_id = new List<int> ();
	}

	[ProtoContract]
	public class Proto11400910
	{
		[ProtoMember(1)] public int item_index;
		[ProtoMember(2)] public int opt;
	}

	[ProtoContract]
	public class Proto11401202
	{
		[ProtoMember(1)] public int script_sort;
	}

	[ProtoContract]
	public class Proto11401452
	{
		[ProtoMember(1)] public int level;
	}

	[ProtoContract]
	public class Proto11401461
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11401601
	{
		[ProtoMember(1)] public int shop_type;
	}

	[ProtoContract]
	public class Proto11401602
	{
		[ProtoMember(1)] public int buy_amount;
		[ProtoMember(2)] public int is_force_buy;
		[ProtoMember(3)] public int item_id;
		[ProtoMember(4)] public int pay_type;
		[ProtoMember(5)] public int shop_type;
	}

	/// <summary>
	/// pice is a repeated int at field 2, written one entry per element between magic_id and
	/// use_all. use_all is an int, not a bool.
	/// </summary>
	[ProtoContract]
	public class Proto11401705
	{
		[ProtoMember(1)] public int magic_id;
		[ProtoMember(2)] public List<int> pice = new List<int> ();
		[ProtoMember(3)] public int use_all;
	}

	[ProtoContract]
	public class Proto11401706
	{
		[ProtoMember(1)] public int magic_id;
		[ProtoMember(2)] public int set;
	}

	[ProtoContract]
	public class Proto11401708
	{
		[ProtoMember(1)] public int auto_buy;
		[ProtoMember(2)] public int pre_act_id;
	}

	[ProtoContract]
	public class Proto11401709
	{
		[ProtoMember(1)] public int pre_act_id;
		[ProtoMember(2)] public int select_icon;
		[ProtoMember(3)] public int type;
	}

	[ProtoContract]
	public class Proto11401711
	{
		[ProtoMember(1)] public int auto_buy;
		[ProtoMember(2)] public int skill_id;
	}

	[ProtoContract]
	public class Proto11401721
	{
		[ProtoMember(1)] public int auto_buy;
	}

	[ProtoContract]
	public class Proto11401722
	{
		[ProtoMember(1)] public int hole_index;
		[ProtoMember(2)] public int pkg_index;
		[ProtoMember(3)] public int type;
	}

	[ProtoContract]
	public class Proto11401723
	{
		[ProtoMember(1)] public int shape;
	}

	[ProtoContract]
	public class Proto11401902
	{
		[ProtoMember(1)] public int auto_buy;
		[ProtoMember(2)] public int wing_id;
	}

	[ProtoContract]
	public class Proto11401903
	{
		[ProtoMember(1)] public int wing_id;
	}

	[ProtoContract]
	public class Proto11401905
	{
		[ProtoMember(1)] public int id;
	}

	/// <summary>
	/// attacker is a long at field 1, while left_or_right and stake are ints, so stake is limited
	/// to the 32-bit range.
	/// </summary>
	[ProtoContract]
	public class Proto11402001
	{
		[ProtoMember(1)] public long attacker;
		[ProtoMember(2)] public int left_or_right;
		[ProtoMember(3)] public int stake;
	}

	[ProtoContract]
	public class Proto11402201
	{
		[ProtoMember(1)] public int type;
	}

	[ProtoContract]
	public class Proto11402204
	{
		[ProtoMember(1)] public int num;
	}

	[ProtoContract]
	public class Proto11402303
	{
		[ProtoMember(1)] public int amount;
		[ProtoMember(2)] public long role_id;
	}

	[ProtoContract]
	public class Proto11402401
	{
		[ProtoMember(1)] public long role_id;
	}

	[ProtoContract]
	public class Proto11402402
	{
		[ProtoMember(1)] public int respone_type;
		[ProtoMember(2)] public long role_id;
	}

	[ProtoContract]
	public class Proto11402403
	{
		[ProtoMember(1)] public int item_amount;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int pack_index;
	}

	[ProtoContract]
	public class Proto11402404
	{
		[ProtoMember(1)] public int item_amount;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int pack_index;
	}

	[ProtoContract]
	public class Proto11402705
	{
		[ProtoMember(1)] public int item_id;
	}

	[ProtoContract]
	public class Proto11402902
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto11402905
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto11402906
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto11403003
	{
		[ProtoMember(1)] public int count;
		[ProtoMember(2)] public int item_id;
	}

	[ProtoContract]
	public class Proto11403102
	{
		[ProtoMember(1)] public int auto_buy;
	}

	[ProtoContract]
	public class Proto11403103
	{
		[ProtoMember(1)] public int skil_id;
	}

	[ProtoContract]
	public class Proto11403104
	{
		[ProtoMember(1)] public int skill_id;
	}

	/// <summary>
	/// buy is a bool, so false produces an empty body that cannot be told apart from a request with
	/// nothing set.
	/// </summary>
	[ProtoContract]
	public class Proto11403201
	{
		[ProtoMember(1)] public bool buy;
	}

	[ProtoContract]
	public class Proto11403202
	{
		[ProtoMember(1)] public int spoor_id;
	}

	[ProtoContract]
	public class Proto11403203
	{
		[ProtoMember(1)] public int illusion_id;
	}

	[ProtoContract]
	public class Proto11403302
	{
		[ProtoMember(1)] public int ring_id;
		[ProtoMember(2)] public int select;
	}

	[ProtoContract]
	public class Proto11403303
	{
		[ProtoMember(1)] public int auto_buy;
		[ProtoMember(2)] public int ring_id;
		[ProtoMember(3)] public int select_type;
	}

	[ProtoContract]
	public class Proto11403304
	{
		[ProtoMember(1)] public int pack_index;
		[ProtoMember(2)] public int ring_id;
	}

	[ProtoContract]
	public class Proto11403402
	{
		[ProtoMember(1)] public int auto_buy;
		[ProtoMember(2)] public int shape_id;
	}

	[ProtoContract]
	public class Proto11403403
	{
		[ProtoMember(1)] public int skill_id;
	}

	[ProtoContract]
	public class Proto11403404
	{
		[ProtoMember(1)] public int skill_id;
	}

	[ProtoContract]
	public class Proto11403405
	{
		[ProtoMember(1)] public int hide;
		[ProtoMember(2)] public int id;
	}

	[ProtoContract]
	public class Proto11403411
	{
		[ProtoMember(1)] public List<int> index = new List<int> ();
	}

	[ProtoContract]
	public class Proto11403412
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11403506
	{
		[ProtoMember(1)] public int item_index;
		[ProtoMember(2)] public int opt;
	}

	[ProtoContract]
	public class Proto11403509
	{
		[ProtoMember(1)] public int amount;
		[ProtoMember(2)] public int item_id;
	}

	[ProtoContract]
	public class Proto11403702
	{
		[ProtoMember(1)] public long page_id;
	}

	/// <summary>
	/// buy_number, item_id and item_index are ints, while tag_id at number 4 is a long and can go
	/// beyond the 32-bit range the others are held to.
	/// </summary>
	[ProtoContract]
	public class Proto11403703
	{
		[ProtoMember(1)] public int buy_number;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int item_index;
		[ProtoMember(4)] public long tag_id;
	}

	/// <summary>
	/// item_list repeats ProtoItem entries under key 0x0A, each with its own length prefix, and
	/// type follows as an int at field 2.
	/// </summary>
	[ProtoContract]
	public class Proto11403802
	{
		[ProtoMember(1)] public List<ProtoItem> item_list = new List<ProtoItem> ();
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto11403803
	{
		[ProtoMember(1)] public int auto_buy;
		[ProtoMember(2)] public int type;
	}

	[ProtoContract]
	public class Proto11403804
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int pack_index;
	}

	[ProtoContract]
	public class Proto11403903
	{
		[ProtoMember(1)] public int raffle_id;
	}

	/// <summary>
	/// Uses packType in camelCase where other messages use pack_type. Only numbers reach the wire,
	/// so the spelling has no effect; here packType is number 3.
	/// </summary>
	[ProtoContract]
	public class Proto11404001
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int index;
		[ProtoMember(3)] public int packType;
	}

	[ProtoContract]
	public class Proto11404002
	{
		[ProtoMember(1)] public int autoUse;
		[ProtoMember(2)] public int id;
		[ProtoMember(3)] public int index;
		[ProtoMember(4)] public int onekey;
		[ProtoMember(5)] public int packType;
		[ProtoMember(6)] public int usePerfect;
	}

	[ProtoContract]
	public class Proto11404102
	{
		[ProtoMember(1)] public int autoBuy;
		[ProtoMember(2)] public int id;
		[ProtoMember(3)] public int index;
		[ProtoMember(4)] public int packType;
	}

	/// <summary>
	/// Holds two nested ProtoPackageItem messages, des_item at 2 and src_item at 4, around the int
	/// operate at 3. Each item is written with its own length prefix. A null item is not written,
	/// so the receiver sees that side as absent.
	/// </summary>
	[ProtoContract]
	public class Proto11404201
	{
		[ProtoMember(1)] public int autoBuy;
		[ProtoMember(2)] public ProtoPackageItem des_item;
		[ProtoMember(3)] public int operate;
		[ProtoMember(4)] public ProtoPackageItem src_item;
	}

	/// <summary>
	/// Two repeated nested lists: bodyEquip under key 0x0A and packEquip under key 0x12. Each
	/// element is a separate length-prefixed entry, so the receiver rebuilds both lists in their
	/// original order.
	/// </summary>
	[ProtoContract]
	public class Proto11404301
	{
		[ProtoMember(1)] public List<ProtoPackageItem> bodyEquip = new List<ProtoPackageItem> ();
		[ProtoMember(2)] public List<ProtoPackageItem> packEquip = new List<ProtoPackageItem> ();
	}

	[ProtoContract]
	public class Proto11404302
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int index;
		[ProtoMember(3)] public int packType;
	}

	[ProtoContract]
	public class Proto11404401
	{
		[ProtoMember(1)] public int is_batch;
		[ProtoMember(2)] public ProtoPackageItem item;
	}

	/// <summary>
	/// lockList is a repeated int at number 6, between is_special and type, because names sort by
	/// ordinal value and l comes after i but before t. Proto11404403 holds its lockList at number
	/// 4.
	/// </summary>
	[ProtoContract]
	public class Proto11404402
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int index;
		[ProtoMember(3)] public int is_auto_buy;
		[ProtoMember(4)] public int is_batch;
		[ProtoMember(5)] public int is_special;
		[ProtoMember(6)] public List<int> lockList = new List<int> ();
		[ProtoMember(7)] public int type;
	}

	[ProtoContract]
	public class Proto11404403
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int index;
		[ProtoMember(3)] public int is_batch;
		[ProtoMember(4)] public List<int> lockList = new List<int> ();
		[ProtoMember(5)] public int packIndex;
		[ProtoMember(6)] public int type;
	}

	[ProtoContract]
	public class Proto11404502
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto11404503
	{
		[ProtoMember(1)] public int index;
	}

	/// <summary>
	/// compoundIndexList is a repeated int written unpacked. Indexes 0, 1 and 2 go out as 08 00 08
	/// 01 08 02, since list elements are written even when they are zero.
	/// </summary>
	[ProtoContract]
	public class Proto11404504
	{
		[ProtoMember(1)] public List<int> compoundIndexList = new List<int> ();
	}

	[ProtoContract]
	public class Proto11404602
	{
		[ProtoMember(1)] public int id;
	}

	/// <summary>
	/// autoUse is a bool here and an int in Proto11404002, at number 1 in both. Both are varints,
	/// so true and the int 1 produce the same bytes, 08 01.
	/// </summary>
	[ProtoContract]
	public class Proto11404603
	{
		[ProtoMember(1)] public bool autoUse;
		[ProtoMember(2)] public int id;
	}

	[ProtoContract]
	public class Proto11404702
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11404703
	{
		[ProtoMember(1)] public bool autoUse;
		[ProtoMember(2)] public int id;
	}

	[ProtoContract]
	public class Proto11404704
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public bool isPut;
	}

	[ProtoContract]
	public class Proto11404801
	{
		[ProtoMember(1)] public int type;
	}

	[ProtoContract]
	public class Proto11404802
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11404804
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11404806
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11404807
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11404808
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11404809
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11404810
	{
		[ProtoMember(1)] public int id;
	}

	/// <summary>
	/// petId is a long at number 1 here, but at number 2 in Proto11405003, Proto11405006 and
	/// Proto11405008, so each message must be read with its own layout.
	/// </summary>
	[ProtoContract]
	public class Proto11405001
	{
		[ProtoMember(1)] public long petId;
	}

	[ProtoContract]
	public class Proto11405003
	{
		[ProtoMember(1)] public string name;
		[ProtoMember(2)] public long petId;
	}

	[ProtoContract]
	public class Proto11405004
	{
		[ProtoMember(1)] public long petId;
	}

	[ProtoContract]
	public class Proto11405005
	{
		[ProtoMember(1)] public long petId;
	}

	[ProtoContract]
	public class Proto11405006
	{
		[ProtoMember(1)] public int type;
		[ProtoMember(2)] public long petId;
	}

	[ProtoContract]
	public class Proto11405007
	{
		[ProtoMember(1)] public long petId;
	}

	[ProtoContract]
	public class Proto11405008
	{
		[ProtoMember(1)] public int type;
		[ProtoMember(2)] public long petId;
	}

	[ProtoContract]
	public class Proto11405009
	{
		[ProtoMember(1)] public long petId;
	}

	[ProtoContract]
	public class Proto11405013
	{
		[ProtoMember(1)] public int index;
	}

	/// <summary>
	/// main_beast and sub_beast are longs at numbers 2 and 3, after the int combine_flag. Swapping
	/// their numbers would swap which beast the receiver reads as main.
	/// </summary>
	[ProtoContract]
	public class Proto11405022
	{
		[ProtoMember(1)] public int combine_flag;
		[ProtoMember(2)] public long main_beast;
		[ProtoMember(3)] public long sub_beast;
	}

	[ProtoContract]
	public class Proto11405027
	{
		[ProtoMember(1)] public long petId;
	}

	[ProtoContract]
	public class Proto11405102
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int index;
		[ProtoMember(3)] public int packType;
	}

	[ProtoContract]
	public class Proto11405103
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int index;
		[ProtoMember(3)] public int packType;
	}

	/// <summary>
	/// Chat request: wcontent is a string at field 3 with a UTF-8 byte-count prefix, so its size on
	/// the wire depends on the characters used, not on string.Length.
	/// </summary>
	[ProtoContract]
	public class Proto11405301
	{
		[ProtoMember(1)] public int channel;
		[ProtoMember(2)] public int chatType;
		[ProtoMember(3)] public string wcontent;
	}

	/// <summary>
	/// roleID is a string here, not a long as in most other messages, so it is sent
	/// length-delimited. Changing it to a numeric type would change its wire type, and peers using
	/// the string layout could no longer read field 3.
	/// </summary>
	[ProtoContract]
	public class Proto11405302
	{
		[ProtoMember(1)] public int channel;
		[ProtoMember(2)] public int chatType;
		[ProtoMember(3)] public string roleID;
		[ProtoMember(4)] public string wcontent;
	}

	[ProtoContract]
	public class Proto11405305
	{
		[ProtoMember(1)] public int channel;
		[ProtoMember(2)] public int goods_id;
		[ProtoMember(3)] public int index;
		[ProtoMember(4)] public int pack_type;
		[ProtoMember(5)] public string roleID;
		[ProtoMember(6)] public int type;
	}

	[ProtoContract]
	public class Proto11405306
	{
		[ProtoMember(1)] public int flaunt_id;
	}

	[ProtoContract]
	public class Proto11405307
	{
		[ProtoMember(1)] public int channel;
		[ProtoMember(2)] public int chatType;
		[ProtoMember(3)] public string wcontent;
	}

	[ProtoContract]
	public class Proto11405308
	{
		[ProtoMember(1)] public int num;
	}

	[ProtoContract]
	public class Proto11405401
	{
		[ProtoMember(1)] public int shop_type;
	}

	/// <summary>
	/// player_name is a string at number 3, between the int item fields and shop_type. A null
	/// player_name is left out.
	/// </summary>
	[ProtoContract]
	public class Proto11405402
	{
		[ProtoMember(1)] public int item_amount;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public string player_name;
		[ProtoMember(4)] public int shop_type;
	}

	[ProtoContract]
	public class Proto11405403
	{
		[ProtoMember(1)] public int item_amount;
		[ProtoMember(2)] public int item_id;
		[ProtoMember(3)] public int shop_type;
	}

	[ProtoContract]
	public class Proto11405404
	{
		[ProtoMember(1)] public int item_id;
	}

	[ProtoContract]
	public class Proto11405501
	{
		[ProtoMember(1)] public int item_id;
		[ProtoMember(2)] public long role_id;
	}

	[ProtoContract]
	public class Proto11405504
	{
		[ProtoMember(1)] public int type;
	}

	[ProtoContract]
	public class Proto11405602
	{
		[ProtoMember(1)] public long roleId;
	}

	[ProtoContract]
	public class Proto11405604
	{
		[ProtoMember(1)] public long id;
	}

	/// <summary>
	/// type is a string in this message and in Proto11405607, unlike the int type fields elsewhere,
	/// so it is written length-delimited under key 0x12.
	/// </summary>
	[ProtoContract]
	public class Proto11405606
	{
		[ProtoMember(1)] public long id;
		[ProtoMember(2)] public string type;
	}

	[ProtoContract]
	public class Proto11405607
	{
		[ProtoMember(1)] public long id;
		[ProtoMember(2)] public string type;
	}

	/// <summary>
	/// content and title are strings at numbers 1 and 3, around the int isSubmit. Each string is
	/// counted in UTF-8 bytes on the wire, and a null one is not written.
	/// </summary>
	[ProtoContract]
	public class Proto11405703
	{
		[ProtoMember(1)] public string content;
		[ProtoMember(2)] public int isSubmit;
		[ProtoMember(3)] public string title;
		[ProtoMember(4)] public int type;
	}

	[ProtoContract]
	public class Proto11405704
	{
		[ProtoMember(1)] public int record_id;
	}

	[ProtoContract]
	public class Proto11405705
	{
		[ProtoMember(1)] public int record_id;
	}

	[ProtoContract]
	public class Proto11405706
	{
		[ProtoMember(1)] public int id;
		[ProtoMember(2)] public int score;
	}

	[ProtoContract]
	public class Proto11405801
	{
		[ProtoMember(1)] public int sceneId;
	}

	/// <summary>
	/// Proto11405803 and Proto11405804 both send posX, posY and sceneId as ints at numbers 1 to 3;
	/// a negative coordinate takes ten bytes.
	/// </summary>
	[ProtoContract]
	public class Proto11405803
	{
		[ProtoMember(1)] public int posX;
		[ProtoMember(2)] public int posY;
		[ProtoMember(3)] public int sceneId;
	}

	[ProtoContract]
	public class Proto11405804
	{
		[ProtoMember(1)] public int posX;
		[ProtoMember(2)] public int posY;
		[ProtoMember(3)] public int sceneId;
	}

	[ProtoContract]
	public class Proto11405901
	{
		[ProtoMember(1)] public int checkbox;
		[ProtoMember(2)] public int pageId;
	}

	/// <summary>
	/// list is a repeated long written unpacked. Each value goes under key 0x08, and an empty list
	/// leaves the body empty.
	/// </summary>
	[ProtoContract]
	public class Proto11405902
	{
		[ProtoMember(1)] public List<long> list = new List<long> ();
	}

	[ProtoContract]
	public class Proto11405903
	{
		[ProtoMember(1)] public long index;
	}

	/// <summary>
	/// intro and name are strings and type is an int. The strings are length-prefixed, so their
	/// size on the wire grows with their UTF-8 byte count.
	/// </summary>
	[ProtoContract]
	public class Proto11405904
	{
		[ProtoMember(1)] public string intro;
		[ProtoMember(2)] public string name;
		[ProtoMember(3)] public int type;
	}

	[ProtoContract]
	public class Proto11405907
	{
		[ProtoMember(1)] public int count;
		[ProtoMember(2)] public int isBroadcast;
		[ProtoMember(3)] public int type;
	}

	[ProtoContract]
	public class Proto11405908
	{
		[ProtoMember(1)] public string type;
	}

	[ProtoContract]
	public class Proto11405909
	{
		[ProtoMember(1)] public int count;
		[ProtoMember(2)] public int id;
		[ProtoMember(3)] public int type;
	}

	[ProtoContract]
	public class Proto11405911
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11405912
	{
		[ProtoMember(1)] public int currentPage;
	}

	[ProtoContract]
	public class Proto11405914
	{
		[ProtoMember(1)] public long id;
	}

	[ProtoContract]
	public class Proto11405915
	{
		[ProtoMember(1)] public long id;
	}

	[ProtoContract]
	public class Proto11405916
	{
		[ProtoMember(1)] public long id;
	}

	[ProtoContract]
	public class Proto11405917
	{
		[ProtoMember(1)] public int currentPage;
	}

	[ProtoContract]
	public class Proto11405918
	{
		[ProtoMember(1)] public int page;
	}

	[ProtoContract]
	public class Proto11405926
	{
		[ProtoMember(1)] public int index;
	}

	/// <summary>
	/// autoAcceptFighting is an int and isAutoAccept a bool. Both are varints, and each is left out
	/// when it is zero or false.
	/// </summary>
	[ProtoContract]
	public class Proto11405933
	{
		[ProtoMember(1)] public int autoAcceptFighting;
		[ProtoMember(2)] public bool isAutoAccept;
	}

	[ProtoContract]
	public class Proto11405936
	{
		[ProtoMember(1)] public int mode;
	}

	[ProtoContract]
	public class Proto11405938
	{
		[ProtoMember(1)] public int page;
	}

	/// <summary>
	/// index is an int at 1 and name a string at 2, the same layout as Proto11400120, so equal
	/// values give equal bodies.
	/// </summary>
	[ProtoContract]
	public class Proto11405941
	{
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public string name;
	}

	/// <summary>
	/// league_index is a long, not an int, so it can hold values above int.MaxValue.
	/// </summary>
	[ProtoContract]
	public class Proto11405943
	{
		[ProtoMember(1)] public long league_index;
	}

	[ProtoContract]
	public class Proto11406202
	{
		[ProtoMember(1)] public int i;
	}

	[ProtoContract]
	public class Proto11406303
	{
		[ProtoMember(1)] public int page;
	}

	/// <summary>
	/// Settings snapshot of 27 fields numbered by ordinal name order. Names starting with a
	/// capital, from Effect_Volume to Volume at numbers 1 to 7, therefore come before the lowercase
	/// names. Fields 1 to 15 take a one-byte key, and from 16 on the key needs two bytes, so
	/// isShieldPet set to true is written as 80 01 01. Every false bool and zero float is omitted,
	/// so a snapshot with all of them off is empty.
	/// </summary>
	[ProtoContract]
	public class Proto11406402
	{
		[ProtoMember(1)] public float Effect_Volume;
		[ProtoMember(2)] public bool IsAutoAdjustExpress;
		[ProtoMember(3)] public bool IsMusic;
		[ProtoMember(4)] public bool IsOpenAnnouncement;
		[ProtoMember(5)] public bool IsSound_Effect;
		[ProtoMember(6)] public bool ShowAttack;
		/// <summary>
		/// Volume is a float, written as wire type 5 followed by four little-endian bytes: 0.5 at
		/// field 7 becomes 3D 00 00 00 3F.
		/// </summary>
		[ProtoMember(7)] public float Volume;
		[ProtoMember(8)] public bool isAnnounceFlash;
		[ProtoMember(9)] public bool isFluency;
		[ProtoMember(10)] public bool isShieldAllPlayer;
		[ProtoMember(11)] public bool isShieldEffect;
		[ProtoMember(12)] public bool isShieldIntensifyRing;
		[ProtoMember(13)] public bool isShieldMap;
		[ProtoMember(14)] public bool isShieldMasterpiece;
		[ProtoMember(15)] public bool isShieldMonsterName;
		[ProtoMember(16)] public bool isShieldPet;
		[ProtoMember(17)] public bool isShieldPiFeng;
		[ProtoMember(18)] public bool isShieldRoleTitle;
		[ProtoMember(19)] public bool isShieldSelfEffect;
		[ProtoMember(20)] public bool isShieldSoulWeapon;
		[ProtoMember(21)] public bool isShieldSpoor;
		[ProtoMember(22)] public bool isShieldTalisman;
		[ProtoMember(23)] public bool isShieldToolName;
		[ProtoMember(24)] public bool isShieldWing;
		[ProtoMember(25)] public bool isShowFivePlayer;
		[ProtoMember(26)] public bool isShowTenPlayer;
		[ProtoMember(27)] public bool isShowTwentyPlayer;
	}

	/// <summary>
	/// autoUseScroll is a repeated bool in which every element is written, false included, so each
	/// entry keeps its position in the list. lifeAndMagic and transferHp are repeated ints written
	/// the same way.
	/// </summary>
	[ProtoContract]
	public class Proto11406406
	{
		[ProtoMember(1)] public bool autoAvoidBoss;
		[ProtoMember(2)] public bool autoBuyDrug;
		[ProtoMember(3)] public int autoPickUp;
		[ProtoMember(4)] public bool autoRevive;
		[ProtoMember(5)] public int autoUseDrug;
		[ProtoMember(6)] public List<bool> autoUseScroll = new List<bool> ();
		[ProtoMember(7)] public List<int> lifeAndMagic = new List<int> ();
		[ProtoMember(8)] public List<int> transferHp = new List<int> ();
	}

	/// <summary>
	/// exp_restore is a single nested message at field 1; when it is null, nothing is written and
	/// the body is empty.
	/// </summary>
	[ProtoContract]
	public class Proto11406507
	{
		[ProtoMember(1)] public ProtoExpRestore exp_restore;
	}

	[ProtoContract]
	public class Proto11406508
	{
		[ProtoMember(1)] public int type;
	}

	/// <summary>
	/// code is the only field, a string under key 0x0A, and a null code leaves the body empty.
	/// </summary>
	[ProtoContract]
	public class Proto11406510
	{
		[ProtoMember(1)] public string code;
	}

	[ProtoContract]
	public class Proto11406702
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto11406902
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto11407001
	{
		[ProtoMember(1)] public int type;
	}

	[ProtoContract]
	public class Proto11407002
	{
		[ProtoMember(1)] public int index;
	}

	[ProtoContract]
	public class Proto11407102
	{
		[ProtoMember(1)] public int id;
	}

	[ProtoContract]
	public class Proto11407201
	{
		[ProtoMember(1)] public int activity_id;
	}

	[ProtoContract]
	public class Proto11407202
	{
		[ProtoMember(1)] public int activity_id;
	}

	[ProtoContract]
	public class Proto11407203
	{
		[ProtoMember(1)] public int activity_id;
	}

	[ProtoContract]
	public class Proto11407206
	{
		[ProtoMember(1)] public int activity_id;
	}

	[ProtoContract]
	public class Proto11407304
	{
		[ProtoMember(1)] public long roleId;
	}

	[ProtoContract]
	public class Proto11407402
	{
		[ProtoMember(1)] public int floor;
	}

	/// <summary>
	/// boss_sort is number 1 and floor number 2, whereas Proto11407402 carries floor alone at
	/// number 1.
	/// </summary>
	[ProtoContract]
	public class Proto11407404
	{
		[ProtoMember(1)] public int boss_sort;
		[ProtoMember(2)] public int floor;
	}

	/// <summary>
	/// create is a bool, so only true reaches the wire, as 08 01.
	/// </summary>
	[ProtoContract]
	public class Proto11407405
	{
		[ProtoMember(1)] public bool create;
	}

	/// <summary>
	/// Proto11407801 and Proto11407802 each carry an int flag at number 1, and a flag of 0 is not
	/// written.
	/// </summary>
	[ProtoContract]
	public class Proto11407801
	{
		[ProtoMember(1)] public int flag;
	}

	[ProtoContract]
	public class Proto11407802
	{
		[ProtoMember(1)] public int flag;
	}

	/// <summary>
	/// tip_id is a single int at field 1, written only when it is non-zero.
	/// </summary>
	[ProtoContract]
	public class Proto11407902
	{
		[ProtoMember(1)] public int tip_id;
	}
}
