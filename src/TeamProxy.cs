/*
 * The constructor attaches seven listeners. Every reply that passes the error check goes through
 * setTeam, which rebuilds the TeamVo kept in PlayerData and then sends "rTeamInfo" with no body,
 * so listeners must read the team from PlayerData. Requests identify players with long ids, so
 * callers have to box a long and not an int.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the team requests (team info, create, kick, leave, answer an invitation or application);
/// each reply, and the dungeon team info that FuBenProxy asks for, carries the player's team: it
/// becomes the player's TeamVo (members, leader, state) and "rTeamInfo" tells the team windows.
/// </summary>
public class TeamProxy : Proxy
{
	public new const string NAME = "TeamProxy";

	private IConnection con;

	public TeamProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		// Team info requested with 10100301 arrives here; 50100401 is the dungeon team info and
		// goes into the same TeamVo.
		MsgUtil.addEventListener ("50100301", rTeamInfo);
		MsgUtil.addEventListener ("50100401", rFubenTeamInfo);
		MsgUtil.addEventListener ("51405602", rCreateTeam);
		MsgUtil.addEventListener ("51405604", rTeamOut);
		MsgUtil.addEventListener ("51405605", rExitTeam);
		MsgUtil.addEventListener ("51405606", rInviteToTeam);
		MsgUtil.addEventListener ("51405607", rApplyToTeam);
	}

	//队伍信息
	internal void sTeamInfo ()
	{
		BaseCmd bcmd = new BaseCmd (10100301);
		con.sendMsg<BaseCmd> (bcmd);
	}

	//创建队伍, with the player to invite when one is given
	internal void sCreateTeam (object body)
	{
		Proto11405602 req = new Proto11405602 ();
		// The body is optional: TeamPanel sends none, leaving roleId at its default. When a body
		// is given it must be a boxed long, because a boxed int makes the unboxing throw.
		if (body != null)
			req.roleId = (long)body;
		con.sendMsg<Proto11405602> (req);
	}

	//踢出队员
	internal void sTeamOut (object body)
	{
		Proto11405604 req = new Proto11405604 ();
		// The body is required: a null or non-long body throws when it is unboxed.
		req.id = (long)body;
		con.sendMsg<Proto11405604> (req);
	}

	//离开队伍
	internal void sExitTeam ()
	{
		BaseCmd bcmd = new BaseCmd (11405605);
		con.sendMsg<BaseCmd> (bcmd);
	}

	//回应组队邀请
	internal void sInviteToTeam (object body)
	{
		// body must be a Hashtable with a boxed long under "id" and a string under "type";
		// sApplyToTeam below has the same contract.
		Hashtable data = body as Hashtable;
		Proto11405606 req = new Proto11405606 ();
		req.id = (long)data ["id"];
		req.type = (string)data ["type"];
		con.sendMsg<Proto11405606> (req);
	}

	//回应入队申请
	internal void sApplyToTeam (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11405607 req = new Proto11405607 ();
		req.id = (long)data ["id"];
		req.type = (string)data ["type"];
		con.sendMsg<Proto11405607> (req);
	}

	void rTeamInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto50100301 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100301)) as Proto50100301;
		// Every handler hands setTeam the same three fields, so each of these reply types has to
		// carry leader_id, mem_list and team_state.
		setTeam (msg.leader_id, msg.mem_list, msg.team_state);
	}

	void rFubenTeamInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto50100401 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100401)) as Proto50100401;
		setTeam (msg.leader_id, msg.mem_list, msg.team_state);
	}

	void rCreateTeam (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405602 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405602)) as Proto51405602;
		setTeam (msg.leader_id, msg.mem_list, msg.team_state);
	}

	void rTeamOut (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405604 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405604)) as Proto51405604;
		setTeam (msg.leader_id, msg.mem_list, msg.team_state);
	}

	void rExitTeam (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405605 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405605)) as Proto51405605;
		setTeam (msg.leader_id, msg.mem_list, msg.team_state);
	}

	void rInviteToTeam (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405606 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405606)) as Proto51405606;
		setTeam (msg.leader_id, msg.mem_list, msg.team_state);
	}

	void rApplyToTeam (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405607 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405607)) as Proto51405607;
		setTeam (msg.leader_id, msg.mem_list, msg.team_state);
	}

	/// <summary>The team as the server sent it; no members means no team.</summary>
	private void setTeam (long leaderId, List<ProtoTeamer> memList, int teamState)
	{
		// The TeamVo is changed in place, so any code holding this object sees the new team
		// without fetching it again.
		TeamVo team = PlayerData.getInstance ().data.teamVo;
		// An empty member list clears the team: hasTeam and isLeager become false and mems is
		// empty. A null list would throw at Count.
		team.hasTeam = memList.Count > 0;
		// For example, leaderId 1001, the player's roleId 1001 and two members give hasTeam true
		// and isLeager true. With leaderId 1001 and no members, both are false.
		team.isLeager = team.hasTeam && leaderId == PlayerData.getInstance ().data.roleId;
		team.team_state = teamState;
		// A new list is assigned instead of clearing the old one, so a reference to the previous
		// mems keeps the old members.
		team.mems = new List<TeamMemVo> ();
		foreach (ProtoTeamer teamer in memList) {
			TeamMemVo mem = new TeamMemVo ();
			mem.id = teamer.role_id;
			mem.name = teamer.role_name;
			mem.lv = teamer.role_level;
			mem.career = teamer.role_career;
			mem.fighting = teamer.role_force;
			// Only the member whose role_id equals leaderId is flagged, so the flag is set on one
			// member at most when ids are distinct, and on none if the leader is absent from the
			// list.
			mem.isLeader = teamer.role_id == leaderId;
			team.mems.Add (mem);
		}
		// This is sent for every successful reply, even when the team did not change, so TeamPanel
		// rebuilds its lines each time.
		SendNotification ("rTeamInfo");
	}
}
