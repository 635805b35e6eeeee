/*
 * Each s method builds a 114057xx request and sends it on the "default" connection. The
 * constructor registers a handler for each 514057xx reply. A handler drops a reply that carries an
 * error code; otherwise it unpacks the reply and sends it on as the r notification of the same
 * name, which CustomServiceMediator passes to the feedback or reply tab.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Sends the customer service requests: the feedback draft, the feedbacks sent with their replies,
/// a feedback submitted (or kept as a draft), a reply read, deleted or rated.
/// </summary>
public class CustomServiceProxy : Proxy
{
	public new const string NAME = "CustomServiceProxy";

	private IConnection con;

	public CustomServiceProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51405701", rOpenFeedBack);
		MsgUtil.addEventListener ("51405702", rOpenReply);
		MsgUtil.addEventListener ("51405703", rSubmitFb);
		MsgUtil.addEventListener ("51405704", rReadReply);
		MsgUtil.addEventListener ("51405705", rDelReply);
		MsgUtil.addEventListener ("51405706", rAssess);
	}

	//反馈草稿
	internal void sOpenFeedBack ()
	{
		BaseCmd bcmd = new BaseCmd (11405701);
		con.sendMsg<BaseCmd> (bcmd);
	}

	//反馈记录
	internal void sOpenReply ()
	{
		BaseCmd bcmd = new BaseCmd (11405702);
		con.sendMsg<BaseCmd> (bcmd);
	}

	//提交反馈, isSubmit 0 keeps it as a draft
	internal void sSubmitFb (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11405703 req = new Proto11405703 ();
		// The Hashtable must hold content and title as strings and isSubmit and type as boxed
		// ints; a missing key or another numeric type throws on the cast.
		req.content = (string)data ["content"];
		req.isSubmit = (int)data ["isSubmit"];
		req.title = (string)data ["title"];
		req.type = (int)data ["type"];
		con.sendMsg<Proto11405703> (req);
	}

	//阅读回复
	internal void sReadReply (object body)
	{
		Proto11405704 req = new Proto11405704 ();
		// The body must be the record id as a boxed int.
		req.record_id = (int)body;
		con.sendMsg<Proto11405704> (req);
	}

	//删除回复
	internal void sDelReply (object body)
	{
		Proto11405705 req = new Proto11405705 ();
		req.record_id = (int)body;
		con.sendMsg<Proto11405705> (req);
	}

	//评价回复
	internal void sAssess (object body)
	{
		Hashtable data = body as Hashtable;
		Proto11405706 req = new Proto11405706 ();
		// The body must hold id and score as boxed ints.
		req.id = (int)data ["id"];
		req.score = (int)data ["score"];
		con.sendMsg<Proto11405706> (req);
	}

	void rOpenFeedBack (object bc)
	{
		// On an error code nothing is sent, so the window keeps what it shows.
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405701 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405701)) as Proto51405701;
		Hashtable data = new Hashtable ();
		// The draft is copied under the keys FeedBackPanel.setData reads, contact included.
		data ["type"] = msg.type;
		data ["title"] = msg.title;
		data ["content"] = msg.content;
		data ["contact"] = msg.contact;
		SendNotification ("rOpenFeedBack", data);
	}

	void rOpenReply (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405702 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405702)) as Proto51405702;
		// The record list is copied into a List<object> for ReplyPanel.setData.
		SendNotification ("rOpenReply", new List<object> (msg.record_list));
	}

	void rSubmitFb (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405703 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405703)) as Proto51405703;
		// Only the result code goes to FeedBackPanel.rSubmit.
		SendNotification ("rSubmitFb", msg.code);
	}

	void rReadReply (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405704 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405704)) as Proto51405704;
		Hashtable data = new Hashtable ();
		// The list goes under the key "list", because ReplyPanel.ReSort takes a Hashtable.
		data ["list"] = new List<object> (msg.record_list);
		SendNotification ("rReadReply", data);
	}

	void rDelReply (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		// The reply body is not read; ReplyPanel.rDelReply is called with no data.
		SendNotification ("rDelReply");
	}

	void rAssess (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51405706 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51405706)) as Proto51405706;
		Hashtable data = new Hashtable ();
		// The rated id and score go back to ReplyPanel.rAssess.
		data ["id"] = msg.id;
		data ["score"] = msg.score;
		SendNotification ("rAssess", data);
	}
}
