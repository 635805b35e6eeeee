using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the AI dungeon's ranking and reward requests and fills AIFuBenData from the replies for
/// AIFuBenRankWindow.
/// </summary>
public class AIFuBenRankProxy : Proxy
{
	public new static string NAME = "AIFuBenRankProxy";

	private IConnection con;

	public AIFuBenRankProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51407801", rRankData);
		MsgUtil.addEventListener ("51407802", rReward);
	}

	/// <summary>flag: 0 for the single runs' ranking, 1 for the teams'.</summary>
	internal void sRankData (int flag)
	{
		Proto11407801 req = new Proto11407801 ();
		req.flag = flag;
		con.sendMsg<Proto11407801> (req);
	}

	internal void sReward (int flag)
	{
		Proto11407802 req = new Proto11407802 ();
		req.flag = flag;
		con.sendMsg<Proto11407802> (req);
	}

	/// <summary>Each row is shown as its text: the role, the difficulty and the time, as the
	/// window shows the player's own row.</summary>
	void rRankData (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407801 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407801)) as Proto51407801;
		List<object> rows = new List<object> ();
		foreach (ProtoAIFuBenRank row in rep.rankData) {
			string time = AIFuBenData.getInstance ().index == 7 ? row.pass_time.ToString () : AIFuBenUtil.formateTime (row.pass_time);
			rows.Add (row.role_name + "  " + AIFuBenUtil.getModelStr (row.difficuty - 1) + "  " + time);
		}
		AIFuBenData.getInstance ().rankData = rows;
		SendNotification ("R_AIFUBEN_RANKDATA");
	}

	void rReward (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		AIFuBenData.getInstance ().isHasReward = false;
		SendNotification ("R_AIFUBEN_REWARD");
	}
}
