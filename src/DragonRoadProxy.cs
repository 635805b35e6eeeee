/*
 * Each request is a bodiless BaseCmd on the default connection, and each reply listener is
 * registered in the constructor under a key whose last six digits match its request code. Replies
 * are never unserialized: a listener only checks the error code and, on success, sends a
 * notification without a body.
 */
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the dragon road dungeon's requests; the entry's reply opens the dragon road window, the
/// others' replies are told under the names NotiConst pairs with their requests.
/// </summary>
public class DragonRoadProxy : Proxy
{
	public new static string NAME = "DragonRoadProxy";

	private IConnection con;

	public DragonRoadProxy () : base (NAME)
	{
		// Listeners are added at construction, so replies are routed from the moment the proxy is
		// created.
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51407701", rBeginDragonRoad);
		MsgUtil.addEventListener ("51407702", rEnterDragonRoad);
		MsgUtil.addEventListener ("51407703", rDragonBoatDice);
		MsgUtil.addEventListener ("51407704", rGetWardDragonroad);
		MsgUtil.addEventListener ("51407705", rClearCoolTimeRoad);
	}

	internal void sBeginDragonRoad ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407701));
	}

	internal void sEnterDragonRoad ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407702));
	}

	internal void sDragonBoatDice ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407703));
	}

	internal void sGetWardDragonroad ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407704));
	}

	internal void sClearCoolTimeRoad ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407705));
	}

	void rBeginDragonRoad (object bc)
	{
		// A failed reply is dropped with no notification, so the views keep their state.
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		SendNotification ("rBeginDragonRoad");
	}

	void rEnterDragonRoad (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		SendNotification ("menuOpen", new ModuleParam ("fubenDragonRoad", 0, ModuleType.WINDOW));
	}

	void rDragonBoatDice (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		SendNotification ("rDragonBoatDice");
	}

	void rGetWardDragonroad (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		SendNotification ("rGetWardDragonroad");
	}

	void rClearCoolTimeRoad (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		// The cool down reply is told as rUpdateCd, a name unlike its request's.
		SendNotification ("rUpdateCd");
	}
}
