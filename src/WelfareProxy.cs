/*
 * Gets the default connection and binds one handler per reply id at construction. Each s-method
 * sends a bare BaseCmd or a filled request. Each r-handler drops error replies and deserialises
 * the body. It then either stores fields in WelfareUtil before a bare notification, or builds view
 * objects and sends them as the body. The three restore replies share showRestore and the two gift
 * replies share setGiftPackList, so any of them replaces the whole list.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the welfare requests (sign-in, experience restore, gift packs) and turns the replies into
/// the state WelfareUtil holds and the notifications the welfare window hears.
/// </summary>
public class WelfareProxy : Proxy
{
	public new const string NAME = "WelfareProxy";

	private IConnection con;

	public WelfareProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51406501", rGetWelfareItems);
		MsgUtil.addEventListener ("51406502", rGetWelfare);
		MsgUtil.addEventListener ("51406503", rGetWelfareIndex);
		MsgUtil.addEventListener ("51406504", rGetActivityData);
		MsgUtil.addEventListener ("51406506", rGetAllExpRestoreInfo);
		MsgUtil.addEventListener ("51406507", rGetOneExpRestore);
		MsgUtil.addEventListener ("51406508", rGetAllExpRestore);
		MsgUtil.addEventListener ("51406509", rGetGiftPackList);
		MsgUtil.addEventListener ("51406510", rGetGiftByCode);
	}

	//签到奖励列表
	public void sGetWelfareItems ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406501));
	}

	//签到状态
	public void sGetWelfare ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406502));
	}

	//签到
	public void sGetWelfareIndex ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406503));
	}

	public void sGetActivityData ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406504));
	}

	//恢复经验
	public void sGetAllExpRestoreInfo ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406506));
	}

	public void sGetOneExpRestore (object body)
	{
		Proto11406507 req = new Proto11406507 ();
		// A body of another type puts a null exp_restore in the request.
		req.exp_restore = body as ProtoExpRestore;
		con.sendMsg<Proto11406507> (req);
	}

	/// <summary>Type 1 restores for free, 2 for gold.</summary>
	public void sGetAllExpRestore (object body)
	{
		Proto11406508 req = new Proto11406508 ();
		// The body must be a boxed int. Otherwise this throws and nothing is sent.
		req.type = (int)body;
		con.sendMsg<Proto11406508> (req);
	}

	//礼包
	public void sGetGiftPackList ()
	{
		con.sendMsg<BaseCmd> (new BaseCmd (11406509));
	}

	public void sGetGiftByCode (object body)
	{
		Proto11406510 req = new Proto11406510 ();
		req.code = body as string;
		con.sendMsg<Proto11406510> (req);
	}

	void rGetWelfareItems (object bc)
	{
		// An error reply ends the handler with no notification, so the window keeps what it
		// already showed.
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406501 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406501)) as Proto51406501;
		List<SignVo> list = new List<SignVo> ();
		// Each sign row becomes a SignVo in server order. Its toolVo is the item looked up by id,
		// with counts taken from the row.
		foreach (ProtoWelfareSign sign in data.sign_list) {
			SignVo vo = new SignVo ();
			vo.toolVo = MoreUtil.getVoById (sign.item_id.ToString ());
			vo.toolVo.counts = sign.count;
			vo.index = sign.index;
			vo.vipLvl = sign.vip_lvl;
			vo.countNum = sign.count_num;
			vo.needShowLvl = sign.need_show_lvl;
			list.Add (vo);
		}
		AppFacade.getInstance ().SendNotification ("setDailySignPanelData", list);
	}

	void rGetWelfare (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406502 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406502)) as Proto51406502;
		// WelfareUtil is updated before the notification is sent, so listeners read the new index,
		// award and notice_num.
		WelfareUtil.currentIndex = data.index;
		WelfareUtil.award = data.award;
		WelfareUtil.notice_num = data.notice_num;
		AppFacade.getInstance ().SendNotification ("rGetWelfare");
	}

	void rGetWelfareIndex (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406503 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406503)) as Proto51406503;
		// The sign-in reply sets only index and award. notice_num keeps the value from the last
		// status reply.
		WelfareUtil.currentIndex = data.index;
		WelfareUtil.award = data.award;
		AppFacade.getInstance ().SendNotification ("rGetWelfareIndex");
	}

	void rGetActivityData (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		// The body is not read. Only the notification goes out.
		AppFacade.getInstance ().SendNotification ("rGetActivityData");
	}

	void rGetAllExpRestoreInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406506 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406506)) as Proto51406506;
		// The info reply and both restore replies end the same way, with the full list going to
		// showRestore.
		showRestore (data.exp_restore);
	}

	void rGetOneExpRestore (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406507 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406507)) as Proto51406507;
		showRestore (data.exp_restore);
	}

	void rGetAllExpRestore (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406508 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406508)) as Proto51406508;
		showRestore (data.exp_restore);
	}

	private void showRestore (List<ProtoExpRestore> list)
	{
		// The list is replaced, not merged, so the stored list is exactly what the last restore
		// reply carried.
		WelfareUtil.expRestoreList = list;
		AppFacade.getInstance ().SendNotification ("showRestorePanelData");
	}

	void rGetGiftPackList (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406509 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406509)) as Proto51406509;
		setGiftPackList (data.gift_pack);
	}

	void rGetGiftByCode (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51406510 data = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51406510)) as Proto51406510;
		// Redeeming a code answers with a full gift pack list, shown the same way as the reply to
		// the list request.
		setGiftPackList (data.gift_pack);
	}

	private void setGiftPackList (List<ProtoGiftPack> packs)
	{
		List<object> list = new List<object> ();
		// Copies five fields of each pack into a GiftVo in server order. An empty list still sends
		// the notification, with an empty list as its body.
		foreach (ProtoGiftPack pack in packs) {
			GiftVo vo = new GiftVo ();
			vo.id = pack.id;
			vo.name = pack.name;
			vo.desc = pack.desc;
			vo.icon_id = pack.icon_id;
			vo.left_times = pack.left_times;
			list.Add (vo);
		}
		AppFacade.getInstance ().SendNotification ("setGiftPackList", list);
	}
}
