using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Span ladder requests and replies, and the fight pushes. The project names no reply for
/// cancelling a match (sSpanLadderCancelMatch), so that request sends nothing.
/// </summary>
public class SpanLadderProxy : Proxy
{
	public new const string NAME = "SpanLadderProxy";

	private IConnection con;

	public SpanLadderProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("50102000", rSpanLadderMyInfo);
		MsgUtil.addEventListener ("50102001", rSpanLadderRanking);
		MsgUtil.addEventListener ("50102002", rSpanLadderAward);
		MsgUtil.addEventListener ("50102003", rSpanLadderDrawAward);
		MsgUtil.addEventListener ("50102004", rSpanLadderMatch);
		MsgUtil.addEventListener ("50102006", rSpanLadderHistory);

		MsgUtil.addEventListener ("80102001", aSpanLadderResult);
		MsgUtil.addEventListener ("80102002", aSpanLadderFightInfo);
		MsgUtil.addEventListener ("80102003", aSpanLadderFightPlayers);
	}

	/// <summary>
	/// The own ladder info; the window and the match panel both ask for it.
	/// </summary>
	public void sSpanLadderMyInfo ()
	{
		BaseCmd cmd = new BaseCmd (10102000);
		con.sendMsg (cmd);
	}

	/// <summary>
	/// The body is SLRankingPanel's table with "type" and "page" as ints.
	/// </summary>
	public void sSpanLadderRanking (object data)
	{
		Hashtable hash = data as Hashtable;
		Proto10102001 msg = new Proto10102001 ();
		msg.type = (int)hash ["type"];
		msg.page = (int)hash ["page"];
		con.sendMsg (msg);
	}

	public void sSpanLadderAward ()
	{
		BaseCmd cmd = new BaseCmd (10102002);
		con.sendMsg (cmd);
	}

	/// <summary>
	/// index is the award tier's place in the list.
	/// </summary>
	public void sSpanLadderDrawAward (int index)
	{
		Proto10102003 msg = new Proto10102003 ();
		msg.index = index;
		con.sendMsg (msg);
	}

	public void sSpanLadderMatch ()
	{
		BaseCmd cmd = new BaseCmd (10102004);
		con.sendMsg (cmd);
	}

	public void sSpanLadderHistory ()
	{
		BaseCmd cmd = new BaseCmd (10102006);
		con.sendMsg (cmd);
	}

	// Replies with a non-zero error code are dropped.
	private void rSpanLadderMyInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto50102000 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50102000)) as Proto50102000;
		SendNotification ("rSpanLadderMyInfo", msg);
	}

	private void rSpanLadderRanking (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto50102001 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50102001)) as Proto50102001;
		SendNotification ("rSpanLadderRanking", msg);
	}

	private void rSpanLadderAward (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto50102002 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50102002)) as Proto50102002;
		SendNotification ("rSpanLadderAward", msg);
	}

	private void rSpanLadderDrawAward (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto50102003 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50102003)) as Proto50102003;
		SendNotification ("rSpanLadderDrawAward", msg);
	}

	private void rSpanLadderMatch (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto50102004 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50102004)) as Proto50102004;
		SendNotification ("rSpanLadderMatch", msg);
	}

	private void rSpanLadderHistory (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto50102006 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50102006)) as Proto50102006;
		SendNotification ("rSpanLadderHistory", msg);
	}

	/// <summary>
	/// The fight's result opens the result window.
	/// </summary>
	private void aSpanLadderResult (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto80102001 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto80102001)) as Proto80102001;
		SLResultWindow.getInstance ().showWindow (msg);
	}

	/// <summary>
	/// The two fighters and the fight's time; the fight panel reads them when it starts.
	/// </summary>
	private void aSpanLadderFightInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		SpanLadderUtil.fightInfoData = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto80102002)) as Proto80102002;
	}

	/// <summary>
	/// The fighters' blood and magic during the fight.
	/// </summary>
	private void aSpanLadderFightPlayers (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		SpanLadderUtil.fightPlayersData = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto80102003)) as Proto80102003;
		SendNotification ("updateSpanLadderFightInfo");
	}
}
