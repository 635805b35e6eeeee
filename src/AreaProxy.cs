using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the arena requests and turns the server's replies into AreaUtil's data and the
/// notifications AreaMediator hears.
/// </summary>
public class AreaProxy : Proxy
{
	public new static string NAME = "AreaProxy";

	private IConnection con;

	/// <summary>The opponent of the last fight; a fight asked with no opponent (AreaUtil.autoFight,
	/// after buying times or clearing the cool time) goes to it again.</summary>
	private long fightRoleId;

	public AreaProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51407301", rGetAreaInfo);
		MsgUtil.addEventListener ("51407302", rGetAreaTimeMoney);
		MsgUtil.addEventListener ("51407303", rGetAreaTime);
		MsgUtil.addEventListener ("51407304", rFightArea);
		MsgUtil.addEventListener ("51407305", rAreaReward);
		MsgUtil.addEventListener ("51407307", rGetAreaCoolTime);
		// A streak in the arena is told by the server with no request.
		MsgUtil.addEventListener ("81407301", aAreaDoubleKill);
	}

	internal void sGetAreaInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407301));
	}

	internal void sGetAreaTimeMoney ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407302));
	}

	internal void sGetAreaTime ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407303));
	}

	internal void sFightArea (object body)
	{
		if (body != null)
			fightRoleId = (long)body;
		Proto11407304 req = new Proto11407304 ();
		req.roleId = fightRoleId;
		con.sendMsg<Proto11407304> (req);
	}

	internal void sAreaReward ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407305));
	}

	internal void sCloseArea ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407306));
	}

	internal void sGetAreaCoolTime ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407307));
	}

	void rGetAreaInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407301 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407301)) as Proto51407301;
		AreaUtil.rank = rep.rank;
		AreaUtil.fighting = rep.fighting;
		AreaUtil.left_times = rep.left_times;
		AreaUtil.left_coolTime = rep.left_coolTime;
		AreaUtil.anima = rep.anima;
		AreaUtil.bind_copper = rep.bind_copper;
		AreaUtil.next_time = rep.next_time;
		AreaUtil.have_reward = rep.have_reward;
		AreaUtil.listData.Clear ();
		foreach (ProtoAreaRole role in rep.listData) {
			AreaVo vo = new AreaVo ();
			vo.data = new UsData ();
			vo.data.roleId = role.roleId;
			vo.data.nickname = role.nickname;
			vo.data.lvl = role.lvl;
			vo.data.fighting = role.fighting;
			vo.rank = role.rank;
			AreaUtil.listData.Add (vo);
		}
		AreaUtil.bottomData.Clear ();
		foreach (ProtoAreaReport report in rep.bottomData) {
			AreaBottomVo vo = new AreaBottomVo ();
			vo.type = report.type;
			vo.name = report.name;
			vo.isWin = report.isWin;
			vo.rank = report.rank;
			vo.rankChange = report.rankChange;
			vo.passTime = report.passTime;
			AreaUtil.bottomData.Add (vo);
		}
		SendNotification ("rGetAreaInfo");
	}

	void rGetAreaTimeMoney (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407302 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407302)) as Proto51407302;
		SendNotification ("rGetAreaTimeMoney", rep.gold);
	}

	void rGetAreaTime (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407303 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407303)) as Proto51407303;
		AreaUtil.left_times = rep.left_times;
		SendNotification ("rGetAreaTime");
	}

	/// <summary>The fight is on: the server moves the role into the arena scene, and leaving it
	/// brings the arena window back (FuBenUtil.updateScene).</summary>
	void rFightArea (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		AreaUtil.isBeginGame = true;
	}

	void rAreaReward (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		AreaUtil.have_reward = false;
	}

	void rGetAreaCoolTime (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407307 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407307)) as Proto51407307;
		AreaUtil.left_coolTime = rep.left_coolTime;
		SendNotification ("rGetAreaCoolTime");
	}

	/// <summary>A streak is kept in AreaUtil while the arena window is closed; the window shows it
	/// when it opens.</summary>
	void aAreaDoubleKill (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto81407301 push = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto81407301)) as Proto81407301;
		DoubleKillVo vo = new DoubleKillVo ();
		vo.winNmae = push.winNmae;
		vo.loseName = push.loseName;
		vo.count = push.count;
		if (AreaWindow.isWindowShow)
			SendNotification ("rAreaDoubleKillInfo", vo);
		else
			AreaUtil.doubleSkillVo = vo;
	}
}
