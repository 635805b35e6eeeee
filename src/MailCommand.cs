/*
 * Routes mail notifications to MailProxy. Each notification name maps to one proxy request, and
 * the body is cast to the argument that request needs: an Int64 mail ID, a deleteMailVO or a
 * MailInfoVO.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/**
 *  对数据进行整理
 */
public  class MailCommand : SimpleCommand
{
    private MailProxy proxy;

    public override void Execute(INotification notification)
    {
        object obj = notification.Body;
        string name = notification.Name;

        // The proxy is looked up once and then cached in this command instance.
        if (proxy == null) {
            proxy = Facade.RetrieveProxy(MailProxy.NAME) as MailProxy;
        }

        switch (name)
        {
            case "sMailList":
                proxy.sMailList();
                break;
            case "sMailDetailInfo":
                // The body must be a boxed Int64 here, because an unboxing cast from any other
                // boxed type throws.
                proxy.sMailDetailInfo((Int64)(obj));//读取邮件信息
                break;
            case "sSubmitAllAttachment":
                proxy.sSubmitAllAttachment();//提取全部附件
                break;
            case "sSubmitAttachment":
                proxy.sSubmitAttachment((Int64)obj);//单个附件
                break;
            case "sDeleteMail":
                proxy.sDeleteMail(obj as deleteMailVO);//删除邮件				
                break;
            case "sSendMail":
				proxy.sSendMail(obj as MailInfoVO);
                break;
        }

    }

}
