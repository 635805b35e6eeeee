/// <summary>
/// An item shown off in chat: channel and receiver, the kind of item (10001 equipment, 10002
/// prop, 10003 fashion) and where it lies in the pack.
/// </summary>
public class FlauntSendVO
{
	public int channel;
	public string roleID;
	public int type;
	public int goods_id;
	public int pack_type;
	public int index;
}
