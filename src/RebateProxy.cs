/*
 * Handles rebate server messages. A status push (80400119) is stored in msg, sEnterRebateInfo
 * sends a request carrying msg.act_index, and a successful reply (51400007) is sent on as
 * "rEnterRebateInfo" with its activity detail.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using AssemblyCSharp;

class RebateProxy : Proxy
{
    public new static string NAME = "RebateProxy";
    IConnection con;

    public Proto80400119 msg;
    public RebateProxy() : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("80400119", rRebateStatusInfo);
        MsgUtil.addEventListener("51400007", rEnterRebateInfo);

    }

    // 发送进入充值返利消息
    public void sEnterRebateInfo()
    {
        Proto11400007 proto = new Proto11400007();
        // Only the status push assigns msg, so that push must have arrived before this request is
        // sent.
        proto.act_index = msg.act_index;
        con.sendMsg(proto);
    }

    // 进入充值返利界面返回
    private void rEnterRebateInfo(Object body)
    {
        // Replies with any other error code are dropped without a notification.
        if (((ByteCode)body).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51400007 data = MsgUtil.unSerialize(((ByteCode)body).getBody(),typeof(Proto51400007)) as Proto51400007;
            AppFacade.getInstance().SendNotification("rEnterRebateInfo", data.act_detail);
        }
    }

    // 充值返利状态推送
    private void rRebateStatusInfo(Object body)
    {
		msg = MsgUtil.unSerialize(((ByteCode)body).getBody(),typeof(Proto80400119)) as Proto80400119;
    }
}
