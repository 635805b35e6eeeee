using ProtoBuf;

/// <summary>
/// One item attached to a mail being sent: the bag slot and amount, and the slot in the mail.
/// </summary>
[ProtoContract]
public class MailAttach
{
	[ProtoMember(1)]
	public int mail_index;
	[ProtoMember(2)]
	public int pack_index;
	[ProtoMember(3)]
	public int pack_amount;
}
