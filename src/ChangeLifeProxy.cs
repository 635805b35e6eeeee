/*
 * Each send method puts one request on the default connection, and each reply handler deserializes
 * its reply and republishes it as a notification with the handler's own name and the typed reply
 * as body. A reply whose error code is not SUCCESS is dropped with no notification, so a view
 * waiting on it gets no signal of the failure.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// Change-life and exchange requests; the replies go on as notifications with the reply as body.
/// </summary>
public class ChangeLifeProxy : PureMVC.Patterns.Proxy
{
	public new const string NAME = "ChangeLifeProxy";

	IConnection con;

	public ChangeLifeProxy () : base (NAME)
	{
		// Fetched once and shared by all five send methods.
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51402701", rEnterChangeLife);//转生界面
		MsgUtil.addEventListener ("51402702", rDoChangeLife);//转生
		MsgUtil.addEventListener ("51402703", rDoExchange);//兑换修为
		MsgUtil.addEventListener ("51402704", rEnterExchange);//兑换界面
		MsgUtil.addEventListener ("51402705", rQuickBuy);//快速购买
	}

	public void sEnterChangeLife ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11402701));
	}

	private void rEnterChangeLife (object bc)
	{
		if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
			Proto51402701 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51402701)) as Proto51402701;
			// Listeners must cast the body back to Proto51402701; nothing else is attached.
			SendNotification ("rEnterChangeLife", msg);
		}
	}

	public void sDoChangeLife ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11402702));
	}

	private void rDoChangeLife (object bc)
	{
		if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
			Proto51402702 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51402702)) as Proto51402702;
			SendNotification ("rDoChangeLife", msg);
		}
	}

	/// <summary>
	/// Entering the exchange sends the 04 request and doing it the 03 one, the reverse of the order
	/// of the methods here.
	/// </summary>
	public void sEnterExchange ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11402704));
	}

	private void rEnterExchange (object bc)
	{
		if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
			Proto51402704 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51402704)) as Proto51402704;
			SendNotification ("rEnterExchange", msg);
		}
	}

	public void sDoExchange ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11402703));
	}

	private void rDoExchange (object bc)
	{
		if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
			Proto51402703 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51402703)) as Proto51402703;
			SendNotification ("rDoExchange", msg);
		}
	}

	/// <param name="itemId">the item of the quick-buy row</param>
	public void sQuickBuy (int itemId)
	{
		Proto11402705 msg = new Proto11402705 ();
		// The id arrives from ChangeLifeCommand, which unboxes it from the sQuickBuy body.
		msg.item_id = itemId;
		con.sendMsg<Proto11402705> (msg);
	}

	private void rQuickBuy (object bc)
	{
		if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
			Proto51402705 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51402705)) as Proto51402705;
			SendNotification ("rQuickBuy", msg);
		}
	}
}
