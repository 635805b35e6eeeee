using System.Collections.Generic;
using Proto;

/// <summary>
/// Mail detail as the reader pane uses it; sendGood_list is filled only when composing, goods_list
/// only from a server reply.
/// </summary>
public class MailInfoVO
{
	public long mail_id;//邮件id
	public int mail_type;//邮件类型
	public string role_name;//发件人
	public int roleVipType;
	public string mail_title;//标题
	public string mail_content;//内容
	public int gold;//金币
	public int coupon;//礼券
	public int copper;//铜币
	public int bind_copper;//绑定铜币
	public List<ProtoItem> goods_list = new List<ProtoItem>();//物品列表
	public List<MailAttach> sendGood_list = new List<MailAttach>();//m发送物品

	/// <summary>
	/// Remaining lifetime in minutes; the row shows it after multiplying by 60 to get seconds.
	/// </summary>
	public int left_minute; 

}
