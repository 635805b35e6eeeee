/*
 * Each request method builds its Proto message with the activity id and sends it, and
 * MainConnection takes the type id from the class name. The constructor registers one listener per
 * reply id. Each listener drops replies with a nonzero error code, decodes the body, and sends the
 * reply's score as a notification named after the request.
 */
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the box-opening requests of activity activity_id and hands the player's box score of
/// each reply to the open box window.
/// </summary>
public class OpenBoxProxy : Proxy
{
	public new static string NAME = "OpenBoxProxy";

	private IConnection con;

	/// <summary>
	/// addEventListener adds to any listener already registered instead of replacing it, so a
	/// second instance of this proxy would handle each reply twice.
	/// </summary>
	public OpenBoxProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51407201", rOpenBoxInfo);
		MsgUtil.addEventListener ("51407202", rOpenBoxReward);
		MsgUtil.addEventListener ("51407203", rOpenBoxReward2);
		MsgUtil.addEventListener ("51407206", rOpenBoxMultiReward);
	}

	internal void sOpenBoxInfo (int activity_id)
	{
		Proto11407201 req = new Proto11407201 ();
		req.activity_id = activity_id;
		// Proto11407201 goes out with type id 11407201, and its reply is heard under 51407201.
		con.sendMsg<Proto11407201> (req);
	}

	internal void sOpenBoxReward (int activity_id)
	{
		Proto11407202 req = new Proto11407202 ();
		req.activity_id = activity_id;
		con.sendMsg<Proto11407202> (req);
	}

	internal void sOpenBoxReward2 (int activity_id)
	{
		Proto11407203 req = new Proto11407203 ();
		req.activity_id = activity_id;
		con.sendMsg<Proto11407203> (req);
	}

	internal void sOpenBoxMultiReward (int activity_id)
	{
		Proto11407206 req = new Proto11407206 ();
		req.activity_id = activity_id;
		con.sendMsg<Proto11407206> (req);
	}

	void rOpenBoxInfo (object bc)
	{
		// A failed reply sends no notification, so the window keeps its last score.
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407201 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407201)) as Proto51407201;
		// Only the score is passed on; nothing else from the reply reaches the window.
		SendNotification ("R_OPENBOX_INFO", rep.score);
	}

	void rOpenBoxReward (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407202 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407202)) as Proto51407202;
		SendNotification ("R_OPENBOX_REWARD", rep.score);
	}

	void rOpenBoxReward2 (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407203 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407203)) as Proto51407203;
		SendNotification ("R_OPENBOX_REWARD2", rep.score);
	}

	void rOpenBoxMultiReward (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407206 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407206)) as Proto51407206;
		SendNotification ("R_OPENBOX_MULTIREWARD", rep.score);
	}
}
