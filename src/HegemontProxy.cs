using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// Hegemony brawl requests. The server answers the entry with the role's new scene (the role
/// push 80400101): the brawl's scene 30201 puts up its ranking board, which asks for the first
/// page of the ranking.
/// </summary>
public class HegemontProxy : PureMVC.Patterns.Proxy
{
	public new const string NAME = "HegemontProxy";

	IConnection con;

	public HegemontProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
	}

	public void sRankHegemont ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406301));
	}

	public void sEnterHegemont ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406302));
	}

	/// <param name="page">the ranking page, from HegemontUtil.getfubenRankNextPage</param>
	public void sHegemontAllRank (int page)
	{
		Proto11406303 msg = new Proto11406303 ();
		msg.page = page;
		con.sendMsg<Proto11406303> (msg);
	}
}
