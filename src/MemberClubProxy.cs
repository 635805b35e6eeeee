/*
 * PureMVC proxy for member club messages over the "default" connection. sMemberClubInfo sends a
 * bare command, and the constructor registers two handlers that each deserialize a reply and
 * republish it as a notification. A reply with a non-success error code is dropped without
 * notifying anyone.
 */
using AssemblyCSharp;
using PureMVC.Patterns;
using Proto;

public class MemberClubProxy : Proxy
{
	private IConnection con;
	public static string NAME = "MemberClubProxy";

	public MemberClubProxy() : base(NAME)
	{
		// The connection and both message listeners are set up in the constructor, so creating the
		// proxy is enough to start receiving.
		this.con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400205", new MsgUtil.funcDelegate(this.rMemberClubInfo));
		MsgUtil.addEventListener("81401203", new MsgUtil.funcDelegate(this.aShowMemberClub));
	}

	/// <summary>
	/// Sends a body-less BaseCmd carrying only the command number.
	/// </summary>
	internal void sMemberClubInfo()
	{
		BaseCmd t = new BaseCmd(11400205);
		this.con.sendMsg<BaseCmd>(t);
	}

	private void rMemberClubInfo(object evt)
	{
		// Only a success code is deserialized and forwarded as "rMemberClubInfo", which
		// MemberClubMediator consumes.
		if (((ByteCode) evt).getErrorCode() == ErrorCode.SUCCESS)
		{
			Proto51400205 body = MsgUtil.unSerialize(((ByteCode) evt).getBody(), typeof(Proto51400205)) as Proto51400205;
			base.SendNotification("rMemberClubInfo", body);
		}
	}

	private void aShowMemberClub(object evt)
	{
		if (((ByteCode) evt).getErrorCode() == ErrorCode.SUCCESS)
		{
			Proto81401203 body = MsgUtil.unSerialize(((ByteCode) evt).getBody(), typeof(Proto81401203)) as Proto81401203;
			// Forwards only a boolean, true when status is 1, to "aShowMemberClubIcon".
			base.SendNotification("aShowMemberClubIcon", body.status == 1);
		}
	}
}
