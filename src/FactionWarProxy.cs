using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// Faction war requests. The server answers joining and leaving with the role's new scene (the
/// role push 80400101): the war's scene 40003 puts up its side panel.
/// </summary>
public class FactionWarProxy : PureMVC.Patterns.Proxy
{
	public new const string NAME = "FactionWarProxy";

	IConnection con;

	public FactionWarProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
	}

	public void sJoinFactionWar ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406001));
	}

	public void sExitFactionWar ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406002));
	}

	public void sGetFactionWarRank ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406003));
	}

	public void sGetInstanceRankingData ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406004));
	}

	public void sRequestInfoFirstTime ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406005));
	}
}
