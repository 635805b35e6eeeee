/*
 * Bridges money cat server messages and PureMVC notifications. The constructor takes the default
 * connection and registers six incoming message handlers. Each handler ignores messages without a
 * success code, deserializes the body, and forwards it or one of its fields as a notification.
 * Three send methods build requests for activity info, an exchange count and a slot spin, and the
 * icon push stores the activity index that the info request later sends.
 */
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;
/// <summary>
/// 招财猫代理类
/// </summary>
public class MoneyCatProxy: Proxy
{
    public static string NAME = "MoneyCatProxy";

    private IConnection con;
    /// <summary>
    /// Activity index from the latest icon push that reported open. Other pushes leave it at its
    /// previous value, which is 0 at first.
    /// </summary>
    private int index;

    public MoneyCatProxy():base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51400007", rGetMoneyCatActivityInfo);
        MsgUtil.addEventListener("51400016", rMoneyCatConvert);
        MsgUtil.addEventListener("51400017", rMoneyCatSlot);
        MsgUtil.addEventListener("80400120", aMoneyCatIcon);
        MsgUtil.addEventListener("80400121", aMoneyCatTip);
        MsgUtil.addEventListener("80400122", aMoneyCatRecord);
    }

    #region send

    /// <summary>
    /// 获取招财猫活动信息
    /// </summary>
    internal void sGetMoneyCatActivityInfo()
    {
        Proto11400007 proto = new Proto11400007();
        proto.act_index = index;
        con.sendMsg(proto);
    }
    
    /// <summary>
    /// 兑换
    /// </summary>
    /// <param name="count">count 数量</param>
    internal void sMoneyCatConvert(int count)
    {
        Proto11400016 proto = new Proto11400016();
        proto.count = count;
        con.sendMsg(proto);
    }

    /// <summary>
    /// 转一转
    /// </summary>
    internal void sMoneyCatSlot()
    {
        // The spin carries no fields, so a bare command holding only its id is sent.
        BaseCmd bc = new BaseCmd(11400017);
        con.sendMsg(bc);
    }
    
    #endregion

    #region receive

    /// <summary>
    /// 获取招财猫活动信息
    /// </summary>
    internal void rGetMoneyCatActivityInfo(object data)
    {
        if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51400007 proto = MsgUtil.unSerialize((data as ByteCode).getBody(), typeof(Proto51400007)) as Proto51400007;

            // Only act_detail is forwarded; the mediator casts it to PActTypeItem for the window.
            AppFacade.getInstance().SendNotification("rMoneyCatInfo", proto.act_detail);
        }
    }
    
    /// <summary>
    /// 兑换
    /// </summary>
    internal void rMoneyCatConvert(object data)
    {
        // A failed exchange sends no notification, so the window gets no setExchangeData call.
        if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51400016 proto = MsgUtil.unSerialize((data as ByteCode).getBody(), typeof(Proto51400016)) as Proto51400016;
            AppFacade.getInstance().SendNotification("rMoneyCatConvert", proto);
        }
    }
    
    /// <summary>
    /// 转一转
    /// </summary>
    internal void rMoneyCatSlot(object data)
    {
        if((data as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51400017 proto = MsgUtil.unSerialize((data as ByteCode).getBody(), typeof(Proto51400017)) as Proto51400017;
            AppFacade.getInstance().SendNotification("rMoneyCatSlot", proto);
        }
    }
    
    internal void aMoneyCatIcon(object bc)
    {
        if((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80400120 proto = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto80400120)) as Proto80400120;
            // Only an open value of 1 counts as open. index is updated only in that case, but the
            // notification is sent either way.
            bool open = proto.open == 1 ? true : false;
            
            if(open)
            {
                index = proto.index;
            }
            
            AppFacade.getInstance().SendNotification("aShowMoneyCatIcon", open);
        }
    }
    
    internal void aMoneyCatTip(object bc)
    {
        if((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80400121 proto = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto80400121)) as Proto80400121;
            
            // Any type above zero turns the tip on; zero or below sends false.
            AppFacade.getInstance().SendNotification("aShowMoneyCatTip", proto.type > 0);
        }
    }
    
    /// <summary>
    /// 获取招财猫记录
    /// </summary>
    internal void aMoneyCatRecord(object bc)
    {
        if((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80400122 proto = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto80400122)) as Proto80400122;
            // Forwards only the record list, which the mediator passes to the window's setRecord.
            AppFacade.getInstance().SendNotification("aMoneyCatRecord", proto.record);
        }
    }

    #endregion
}
