using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the chat lines, horns, shown-off things and horn purchases; a line the server sends back
/// goes to the chat window, a shown-off thing's detail to the flaunt window.
/// </summary>
public class ChatProxy : Proxy
{
	public new const string NAME = "ChatProxy";

	private IConnection con;

	public ChatProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51405301", rSendMsgPublic);
		MsgUtil.addEventListener ("51405302", rSendMsgPrivate);
		MsgUtil.addEventListener ("51405305", rSendFlaunt);
		MsgUtil.addEventListener ("51405306", rGetFlauntInfo);
		MsgUtil.addEventListener ("51405307", rSendHorn);
	}

	//公共频道发言; the horn picked in the channel picker or the horn window sends a horn instead
	internal void sSendMsgPublic (object body)
	{
		if (ChatUtil.isHorn) {
			sSendHorn (body);
			return;
		}
		ChatSendVO vo = body as ChatSendVO;
		Proto11405301 req = new Proto11405301 ();
		req.channel = vo.channel;
		req.chatType = vo.chatType;
		req.wcontent = vo.wcontent;
		con.sendMsg<Proto11405301> (req);
	}

	//私聊: to the person the chat window was opened on
	internal void sSendMsgPrivate (object body)
	{
		ChatSendVO vo = body as ChatSendVO;
		Proto11405302 req = new Proto11405302 ();
		req.channel = vo.channel;
		req.chatType = vo.chatType;
		req.roleID = chatMsgData.currentChatPerson;
		req.wcontent = vo.wcontent;
		con.sendMsg<Proto11405302> (req);
	}

	//炫耀物品
	internal void sSendFlaunt (object body)
	{
		FlauntSendVO vo = body as FlauntSendVO;
		Proto11405305 req = new Proto11405305 ();
		req.channel = vo.channel;
		req.goods_id = vo.goods_id;
		req.index = vo.index;
		req.pack_type = vo.pack_type;
		req.roleID = vo.roleID;
		req.type = vo.type;
		con.sendMsg<Proto11405305> (req);
	}

	//炫耀物品详情
	internal void sGetFlauntInfo (object body)
	{
		Proto11405306 req = new Proto11405306 ();
		req.flaunt_id = int.Parse ((string)body);
		con.sendMsg<Proto11405306> (req);
	}

	//喇叭
	internal void sSendHorn (object body)
	{
		ChatSendVO vo = body as ChatSendVO;
		Proto11405307 req = new Proto11405307 ();
		req.channel = vo.channel;
		req.chatType = vo.chatType;
		req.wcontent = vo.wcontent;
		con.sendMsg<Proto11405307> (req);
	}

	//购买喇叭
	internal void sBuyHorn (object body)
	{
		Proto11405308 req = new Proto11405308 ();
		req.num = (int)body;
		con.sendMsg<Proto11405308> (req);
	}

	void rSendMsgPublic (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405301 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405301)) as Proto51405301;
		AppFacade.getInstance ().SendNotification ("chatMsgNormal", msg.chat_info);
	}

	void rSendMsgPrivate (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405302 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405302)) as Proto51405302;
		AppFacade.getInstance ().SendNotification ("chatMsgPrivate", msg.chat_info);
	}

	void rSendFlaunt (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405305 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405305)) as Proto51405305;
		AppFacade.getInstance ().SendNotification ("chatMsgNormal", msg.chat_info);
	}

	void rSendHorn (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405307 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405307)) as Proto51405307;
		AppFacade.getInstance ().SendNotification ("chatMsgHorn", msg.chat_info);
	}

	void rGetFlauntInfo (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405306 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405306)) as Proto51405306;
		FlauntVO vo = new FlauntVO ();
		vo.type = msg.type;
		vo.msg = msg.msg;
		// the window hears the detail once it is open, as the pet skills open it
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("flaunt", 0, ModuleParam.ACTION_AUTO));
		AppFacade.getInstance ().SendNotification ("rGetFlauntInfo", vo);
	}
}
