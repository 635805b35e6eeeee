using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Training requests and replies. The project names no reply for the direct training
/// (sDirect), so that request sends nothing.
/// </summary>
public class TrainingProxy : Proxy
{
	public new const string NAME = "TrainingProxy";

	private IConnection con;

	public TrainingProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51402201", rYungong);
		MsgUtil.addEventListener ("51402203", rShougong);
		MsgUtil.addEventListener ("51402204", rXianqiExchange);
		MsgUtil.addEventListener ("51402205", rTrainingInfo);
	}

	public void sTrainingInfo ()
	{
		BaseCmd cmd = new BaseCmd (11402205);
		con.sendMsg (cmd);
	}

	/// <summary>
	/// type 0 trains with copper, 1 with gold.
	/// </summary>
	public void sYungong (int type)
	{
		Proto11402201 msg = new Proto11402201 ();
		msg.type = type;
		con.sendMsg (msg);
	}

	public void sShougong ()
	{
		BaseCmd cmd = new BaseCmd (11402203);
		con.sendMsg (cmd);
	}

	/// <summary>
	/// num is the amount that ExchangeWindow's input holds.
	/// </summary>
	public void sXianqiExchange (int num)
	{
		Proto11402204 msg = new Proto11402204 ();
		msg.num = num;
		con.sendMsg (msg);
	}

	// Replies with a non-zero error code are dropped.
	private void rYungong (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51402201 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51402201)) as Proto51402201;
		SendNotification ("rYungong", msg);
	}

	private void rShougong (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51402203 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51402203)) as Proto51402203;
		SendNotification ("rShougong", msg);
	}

	private void rXianqiExchange (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51402204 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51402204)) as Proto51402204;
		SendNotification ("rXianqiExchange", msg);
	}

	private void rTrainingInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS)
			return;
		Proto51402205 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51402205)) as Proto51402205;
		SendNotification ("rTrainingInfo", msg);
	}
}
