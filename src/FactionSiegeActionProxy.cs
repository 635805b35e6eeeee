using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// Faction siege requests and pushes. The server answers the entry with the role's new scene (the
/// role push 80400101) and the siege panel's push 80401401; the leader's statue push
/// (Proto80401402) is named by StatueRespectPopup.
/// </summary>
public class FactionSiegeActionProxy : PureMVC.Patterns.Proxy
{
	public new const string NAME = "FactionSiegeActionProxy";

	IConnection con;

	public FactionSiegeActionProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("80401402", onLeaderStatue);//盟主雕像
	}

	public void sEnterFactionSiege ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406101));
	}

	public void sGetFactionSiegeActiveInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406102));
	}

	public void sGetFactionSiegeApply ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406103));
	}

	public void sProclaimSiege ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406104));
	}

	/// <summary>The respect paid to the leader's statue (StatueRespectPopup's yes).</summary>
	public void sRespectStatu ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406105));
	}

	/// <summary>
	/// The statue of the siege leader is put in the scene by the popup's own CallShowStatu.
	/// </summary>
	private void onLeaderStatue (object bc)
	{
		if (((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS) {
			Proto80401402 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto80401402)) as Proto80401402;
			StatueRespectPopup.CallShowStatu (msg);
		}
	}
}
