/*
 * Sends the achievement info and award requests over the default connection and listens for their
 * two replies by message id. toTable turns each reply into a Hashtable that holds an "achList"
 * list of AchievementListItemVO and the "pro_value" number, and sends it as "rGetAchievementInfo".
 * On an award reply, "rGetAchievementAward" goes out first, so the window drops the claim effect
 * before the list is redrawn. A reply with an error code sends no notification.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the achievement requests. Each reply lists the achievements and the value reached; the
/// window takes them as a table {achList, pro_value}, and an award's reply also ends the claim
/// button's effect ("rGetAchievementAward").
/// </summary>
public class AchievementProxy : Proxy
{
	public new const string NAME = "AchievementProxy";

	private IConnection con;

	public AchievementProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51407101", rGetAchievementInfo);
		MsgUtil.addEventListener ("51407102", rGetAchievementAward);
	}

	public void sGetAchievementInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11407101));
	}

	public void sGetAchievementAward (object body)
	{
		Proto11407102 req = new Proto11407102 ();
		// The body must be an AchievementListItemVO, as AchievementListItem sends it; with any
		// other object the as-cast gives null and reading id throws.
		req.id = (body as AchievementListItemVO).id;
		con.sendMsg<Proto11407102> (req);
	}

	void rGetAchievementInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407101 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407101)) as Proto51407101;
		AppFacade.getInstance ().SendNotification ("rGetAchievementInfo", toTable (data.ach_list, data.pro_value));
	}

	void rGetAchievementAward (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51407102 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51407102)) as Proto51407102;
		AppFacade.getInstance ().SendNotification ("rGetAchievementAward");
		AppFacade.getInstance ().SendNotification ("rGetAchievementInfo", toTable (data.ach_list, data.pro_value));
	}

	/// <summary>
	/// Copies the four fields of each achievement in the server's order; an empty list gives an
	/// empty "achList".
	/// </summary>
	private Hashtable toTable (List<ProtoAchievement> achievements, int proValue)
	{
		List<object> list = new List<object> ();
		foreach (ProtoAchievement achievement in achievements) {
			AchievementListItemVO vo = new AchievementListItemVO ();
			vo.id = achievement.id;
			vo.type = achievement.type;
			vo.is_done = achievement.is_done;
			vo.award_status = achievement.award_status;
			list.Add (vo);
		}
		Hashtable table = new Hashtable ();
		table ["achList"] = list;
		table ["pro_value"] = proValue;
		return table;
	}
}
