/*
 * Builds each request from a notification body and sends it on the default connection; replies
 * arrive through the message listeners the constructor registers. Every reply handler returns at
 * once unless the error code is SUCCESS, otherwise deserializes the body and writes its boss list
 * into InfoVO. The two floor replies clear InfoVO before SetAllInfo, the refresh reply only passes
 * its list to RefreshInfo, and the scene and panel replies fill the special list.
 */
using System.Collections;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the boss system's requests and puts the replies' boss lists into InfoVO: the bosses of
/// the floors (SetAllInfo), their changes (RefreshInfo) and the bosses of the boss scene's panel
/// (SetSpecialList).
/// </summary>
public class BossProxy : Proxy
{
	public new static string NAME = "BossProxy";

	private IConnection con;

	public BossProxy () : base (NAME)
	{
		// Fetched once here and reused by every send method below.
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51407401", rBossData);
		MsgUtil.addEventListener ("51407402", rEnterBossPage);
		MsgUtil.addEventListener ("51407403", rRefreshPage);
		MsgUtil.addEventListener ("51407404", rEnterScene);
		MsgUtil.addEventListener ("51407405", rCreatePanel);
	}

	internal void sBossData ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407401));
	}

	internal void sEnterBossPage (int floor)
	{
		Proto11407402 req = new Proto11407402 ();
		req.floor = floor;
		con.sendMsg<Proto11407402> (req);
	}

	internal void sRefreshPage ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407403));
	}

	internal void sEnterScene (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11407404 req = new Proto11407404 ();
		// The body must be a Hashtable holding boxed ints under boss_sort and floor; a missing key
		// yields null, and unboxing null throws.
		req.boss_sort = (int)data ["boss_sort"];
		req.floor = (int)data ["floor"];
		con.sendMsg<Proto11407404> (req);
	}

	internal void sCreatePanel (bool create)
	{
		Proto11407405 req = new Proto11407405 ();
		req.create = create;
		con.sendMsg<Proto11407405> (req);
	}

	internal void sOwnerPanel ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407406));
	}

	void rBossData (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407401 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407401)) as Proto51407401;
		// Clear runs before SetAllInfo, so the new list is loaded onto an emptied InfoVO.
		InfoVO.Instance.Clear ();
		InfoVO.Instance.SetAllInfo (rep.boss_list);
	}

	void rEnterBossPage (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407402 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407402)) as Proto51407402;
		InfoVO.Instance.Clear ();
		InfoVO.Instance.SetAllInfo (rep.boss_list);
		// The floor travels in a Hashtable under the key floor, which BossMainWindow's mediator
		// unboxes to redraw that floor's page.
		Hashtable hs = new Hashtable ();
		hs.Add ("floor", rep.floor);
		SendNotification ("rEnterBossPage", hs);
	}

	/// <summary>InfoVO.RefreshInfo tells "rRefreshPage" itself.</summary>
	void rRefreshPage (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407403 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407403)) as Proto51407403;
		InfoVO.Instance.RefreshInfo (rep.boss_list);
	}

	/// <summary>The bosses of the scene the role is sent to, which its boss panel lists.</summary>
	void rEnterScene (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407404 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407404)) as Proto51407404;
		// Only InfoVO changes here; unlike rCreatePanel, no notification follows.
		InfoVO.Instance.SetSpecialList (rep.boss_list);
	}

	void rCreatePanel (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407405 rep = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407405)) as Proto51407405;
		InfoVO.Instance.SetSpecialList (rep.boss_list);
		// Sent after SetSpecialList, so a listener that reads InfoVO on this notification already
		// sees the new list.
		SendNotification ("rCreatePanel");
	}
}
