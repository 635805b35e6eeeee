/*
 * Sends mail requests over the "default" connection and handles the replies the constructor
 * registers. Each reply unpacks its body into a proto, updates MailDataCenter and raises PureMVC
 * notifications for the mediator. The read, claim, claim-all, server-delete and new-mail handlers
 * then call sMailList again. Delete is the one reply that needs client state, so sDeleteMail keeps
 * the request for rDeleteMail.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;
using UnityEngine;  
using UnityEngine;
using AssemblyCSharp;

public class MailProxy : PureMVC.Patterns.Proxy
{
	public new static string NAME = "MailProxy";
	
	IConnection con;

	private deleteMailVO tempDeleteMail;
	public MailProxy():base(NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener("51400301", rMailList);//邮件列表
		MsgUtil.addEventListener("51400302", rMailDetailInfo);//读取邮件
		MsgUtil.addEventListener("51400304", rSubmitAttachment);//领取附件
		MsgUtil.addEventListener("51400305", rSubmitAllAttachment);//全部领取附件
		MsgUtil.addEventListener("51400306", rDeleteMail);//删除
		MsgUtil.addEventListener("51400307", rSendMail);//写邮件
		
		MsgUtil.addEventListener("81400301", newMail);//新邮件
		MsgUtil.addEventListener("81400302", serverDeleteMail);//服务器删除
	}


	/**
	 *发送请求完整邮件列表
	 */ 
	public void sMailList()
	{
		Proto11400301 msg = new Proto11400301();

		con.sendMsg<Proto11400301>(msg);
	}
	
	/**
	 *返回请求完整邮件列表
	 */ 
	private void rMailList(object bc)
	{
		Proto51400301 msg = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51400301)) as Proto51400301;
		// arrSortAll receives the raw list, but the notification carries only deposit_mail_amount.
		// The mediator therefore rebuilds its rows from MailDataCenter's lists.
		MailDataCenter.arrSortAll(msg.mail_list);
		AppFacade.getInstance().SendNotification("rMailList",msg.deposit_mail_amount);
	}


	private void serverDeleteMail(object bc)
	{
		if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS) 
		{
			sMailList();
		}
	}
	/**
	 *发送请求读取邮件 
	 * @param mailID
	 * 	邮件ID
	 */
	public void sMailDetailInfo(long mailID)
	{
		Proto11400302 msg = new Proto11400302();
		msg.mail_id = mailID;

		con.sendMsg<Proto11400302>(msg);
	}
	
	/**
	 *返回读取该邮件的详细信息 
	 */
	private void rMailDetailInfo(object bc)
	{
		Proto51400302 msg = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51400302)) as Proto51400302;

		// Copies the reply into a view object. goods_list shares the reply's list instead of
		// copying it, and sendGood_list stays empty.
		MailInfoVO temp = new MailInfoVO();
		temp.copper = msg.copper;
		temp.coupon = msg.coupon;
		temp.gold = msg.gold;
		temp.bind_copper = msg.bind_copper;
		temp.goods_list = msg.goods_list;
		temp.mail_content = msg.mail_content;
		temp.mail_id = msg.mail_id;
		temp.mail_type = msg.mail_type;
		temp.mail_title = msg.mail_title;
		temp.role_name = msg.role_name;
		temp.left_minute = msg.left_minute;
		temp.roleVipType = msg.sender_vip;

		// The local read state is updated first, then the detail popup is notified, and only then
		// is a new list requested.
		MailDataCenter.readMail(msg.mail_id,msg.left_minute);
		AppFacade.getInstance().SendNotification("rMailDetailInfo",temp);
		sMailList();//读取邮件后请求列表刷新
	}

	public void sSubmitAttachment(long mailID)
	{
		Proto11400304 msg = new Proto11400304();
		msg.mail_id = mailID;
		
		con.sendMsg<Proto11400304>(msg);
	}
	
	/**
	 *返回领取附件 
	 */
	private void rSubmitAttachment(object bc)
	{
		if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS) 
		{
			sMailList();

			AppFacade.getInstance().SendNotification("rSubmitAttachment");
		}
	}

	/**
	 *请求提取全部附件 
	 */
	public void sSubmitAllAttachment()
	{
		BaseCmd msg = new BaseCmd(11400305);

		con.sendMsg<BaseCmd>(msg);
	}

	private void rSubmitAllAttachment (object bc)
	{
		if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS) 
		{
			sMailList();
		}
	}
	
	/**
	 *请求删除邮件 
	 */
	public void sDeleteMail(deleteMailVO vo)
	{
		Proto11400306 msg = new Proto11400306();

		if(vo.del_list != null)
		{
			for (int i=0,len=vo.del_list.Count;i<len;i++)
			{
				msg.del_list.Add(vo.del_list[i]);
			}
		}
		msg.del_type = vo.del_type;
		// The request is kept so rDeleteMail can use its del_type to mirror the deletion locally.
		// It is cleared after a successful reply.
		tempDeleteMail = vo;
		con.sendMsg<Proto11400306>(msg);
	}

	/**
	 *返回删除邮件 
	 */
	private void rDeleteMail(object bc)
	{
		if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS) 
		{
			if(tempDeleteMail != null)
			{
				// del_type 1 clears all mail, 2 clears read mail and 3 removes the single id at
				// del_list[0]. Any other value changes nothing locally but still sends
				// "rDeleteMail".
				switch(tempDeleteMail.del_type)
				{
				case 1:
					MailDataCenter.deleteAllMail();
					break;
				case 2:
					MailDataCenter.deleteReadMail();
					break;
				case 3:
					MailDataCenter.delteOneMail(tempDeleteMail.del_list[0]);
					break;
				}
				tempDeleteMail = null;
				SendNotification("rDeleteMail");
			}
		}
	}
	
	/**
	 *请求发送邮件接口 
	 */
	public void sSendMail(MailInfoVO vo)
	{
		// Each attachment is copied field by field into a new MailAttach. Of the currencies, only
		// copper and gold are sent, and role_name is used as the receiver.
		Proto11400307 msg = new Proto11400307();

		if(vo.sendGood_list != null)
		{
			for (int i=0,len=vo.sendGood_list.Count;i<len;i++)
			{
				MailAttach nitem = new MailAttach();
				nitem.mail_index = vo.sendGood_list[i].mail_index;
				nitem.pack_index = vo.sendGood_list[i].pack_index;
				nitem.pack_amount = vo.sendGood_list[i].pack_amount;

				msg.attach_list.Add(nitem);
			}
		}

		msg.mail_content = vo.mail_content;
		msg.mail_copper = vo.copper;
		msg.mail_title = vo.mail_title;
		msg.mail_gold = vo.gold;
		msg.receiver_name = vo.role_name;

		con.sendMsg<Proto11400307>(msg);
	}
	
	/**
	 *返回邮件发送状态 
	 */
	private void rSendMail(object bc)
	{
		// The notification body is 1 on success and 0 for any other error code.
		if ((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS) 
		{
			AppFacade.getInstance().SendNotification ("rSendMail",1);
		}
		else
		{
			AppFacade.getInstance().SendNotification ("rSendMail",0);
		}
	}
	
	
	private void newMail(object bc)
	{
		if ((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS) 
		{
			AppFacade.getInstance().SendNotification("haveNewMail");
			sMailList ();
		}
	}
}
