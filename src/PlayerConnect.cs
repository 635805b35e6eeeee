// The project's own requests of the role in the scene: walking, attacking, gathering, picking up, medicine and revival.
using System;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Static senders that each build one protocol message from a role action and send it on the
/// default connection, which the con property looks up again at every call. Walking turns each path
/// point into whole pixel coordinates. Attacking records its skill in PlayerProxy.lastSkillId
/// before sending, so a refusal can mark that skill. Gathering uses four requests: prepare, action,
/// interrupt and collect. No order among them is enforced here.
/// </summary>
public class PlayerConnect
{
	private static IConnection con {
		get { return ConnectionManager.getConnection (ConnectionManager.DEFAULT); }
	}

	public static void sPlayerMove (BlockPlayerMove data)
	{
		Proto10400101 msg = new Proto10400101 ();
		foreach (Vector2 point in data.pointArr) {
			ProtoCoord coord = new ProtoCoord ();
			// The casts truncate toward zero, so a point at (12.7, -3.4) is sent as (12, -3).
			coord.pixel_x = (int)point.x;
			coord.pixel_y = (int)point.y;
			msg.step_list.Add (coord);
		}
		msg.toward = data.toward;
		con.sendMsg<Proto10400101> (msg);
	}

	public static void sPlayerAttack (AttackVO vo)
	{
		Proto10400201 msg = new Proto10400201 ();
		msg.skill_id = vo.skillId;
		msg.attack_step = vo.attack_step;
		msg.pixel_x = (int)vo.targetPoint.x;
		msg.pixel_y = (int)vo.targetPoint.y;
		// Targets are objects; each is converted to a 64-bit id whatever numeric type it holds.
		foreach (object id in vo.targets)
			msg.target_list.Add (Convert.ToInt64 (id));
		// Set before sending so that, when the server refuses, PlayerProxy.onAttack copies this
		// skill into errorSkillId.
		PlayerProxy.lastSkillId = vo.skillId;
		con.sendMsg<Proto10400201> (msg);
	}

	/// <summary>
	/// A revival: its kind ("reliveType") and the item it uses ("itemId", 0 for none).
	/// </summary>
	public static void sPlayerRevive (Hashtable ht)
	{
		Proto10400202 msg = new Proto10400202 ();
		// A missing key gives null, which Convert.ToInt32 turns into 0.
		msg.relive_type = Convert.ToInt32 (ht ["reliveType"]);
		msg.item_id = Convert.ToInt32 (ht ["itemId"]);
		con.sendMsg<Proto10400202> (msg);
	}

	public static void sUseMedicine (int type, int index)
	{
		Proto10400203 msg = new Proto10400203 ();
		msg.type = type;
		msg.index = index;
		con.sendMsg<Proto10400203> (msg);
	}

	public static void pickUp (int id)
	{
		Proto10400102 msg = new Proto10400102 ();
		msg.item_id = id;
		con.sendMsg<Proto10400102> (msg);
	}

	public static void sCollectPrepare (long id)
	{
		Proto10401403 msg = new Proto10401403 ();
		msg.ai_id = id;
		con.sendMsg<Proto10401403> (msg);
	}

	public static void sCollectAction ()
	{
		// Action and interrupt carry only their command number and no body.
		con.sendMsg<BaseCmd> (new BaseCmd (10401404));
	}

	public static void sCollectInterrupt ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (10401405));
	}

	public static void sPlayerCollect (long id)
	{
		Proto10401406 msg = new Proto10401406 ();
		msg.ai_id = id;
		con.sendMsg<Proto10401406> (msg);
	}
}
