using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Asks to enter the world boss activity; the server moves the role into the world boss scene.
/// </summary>
public class WorldBossProxy : Proxy
{
	public new static string NAME = "WorldBossProxy";

	private IConnection con;

	public WorldBossProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51407501", rEnterWorldBoss);
	}

	internal void sEnterWorldBoss ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407501));
	}

	void rEnterWorldBoss (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		SendNotification ("rEnterWorldBoss");
	}
}
