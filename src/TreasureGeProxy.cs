using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Treasure pavilion requests and replies, and the push of its refresh counts and records.
/// </summary>
public class TreasureGeProxy : Proxy
{
	public new const string NAME = "TreasureGeProxy";

	private IConnection con;

	public TreasureGeProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51400154", rGetTreasureInfo);
		MsgUtil.addEventListener ("51400155", rRefurbishTreasure);
		MsgUtil.addEventListener ("51400156", rBuyTreasure);

		MsgUtil.addEventListener ("80100120", rRefurbishInfo);
	}

	public void sGetTreasureInfo ()
	{
		BaseCmd cmd = new BaseCmd (11400154);
		con.sendMsg (cmd);
	}

	/// <summary>
	/// type is the window's refresh kind, 1 or 0 as its two refresh buttons send.
	/// </summary>
	public void sRefurbishTreasure (int type)
	{
		Proto11400155 msg = new Proto11400155 ();
		msg.type = type;
		con.sendMsg (msg);
	}

	/// <summary>
	/// The body is a table with "type", "index" and "item_id" as ints (all 0 buys everything).
	/// </summary>
	public void sBuyTreasure (object data)
	{
		Hashtable hash = data as Hashtable;
		Proto11400156 msg = new Proto11400156 ();
		msg.type = (int)hash ["type"];
		msg.index = (int)hash ["index"];
		msg.item_id = (int)hash ["item_id"];
		con.sendMsg (msg);
	}

	// Replies with a non-zero error code are dropped.
	private void rGetTreasureInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51400154 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400154)) as Proto51400154;
		SendNotification ("rGetTreasureInfo", msg);
	}

	private void rRefurbishTreasure (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51400155 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400155)) as Proto51400155;
		SendNotification ("rRefurbishTreasure", msg);
	}

	private void rBuyTreasure (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51400156 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51400156)) as Proto51400156;
		SendNotification ("rBuyTreasure", msg);
	}

	/// <summary>
	/// Kept in the window's static field too, because the push can come while the window is
	/// closed, and the window applies it when it is built.
	/// </summary>
	private void rRefurbishInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto80100120 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto80100120)) as Proto80100120;
		TreasurePavilionWindow._data120 = msg;
		SendNotification ("rTreasureBuy", msg);
	}
}
