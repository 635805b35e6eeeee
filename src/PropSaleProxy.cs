/*
 * Carries prop sale traffic between the server connection and PureMVC notifications. The send
 * methods serialize requests for opening the sale, picking a page and buying. The constructor
 * registers handlers for four reply ids. Each handler deserializes the body only when the error
 * code is SUCCESS and re-sends it as a notification, so failed replies are dropped.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;

public class PropSaleProxy : Proxy
{
    public new static string NAME = "PropSaleProxy";
    IConnection con;
    public PropSaleProxy() : base(NAME)
    {
        con = ConnectionManager.getConnection();
        MsgUtil.addEventListener("51403701", rOpenPropSale);
        MsgUtil.addEventListener("51403703", rBuyThings);
        MsgUtil.addEventListener("51403702", rSelectPage);
        MsgUtil.addEventListener("80103701", rPropSaleIconShow);
    }
    /// <summary>
    /// 图标是否可点击
    /// </summary>
    public void rPropSaleIconShow(object evt) {
        if (((ByteCode)evt).getErrorCode()==ErrorCode.SUCCESS)
        {
            Proto.Proto80103701 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80103701)) as Proto.Proto80103701;
            // The icon counts as shown only when status equals 1. Any other status sends false.
            AppFacade.getInstance().SendNotification("propsaleIconShow",data.status==1);
        }
    }
    public void sOpenPropSale() {
        // Opening needs no payload, so only the bare command id 11403701 is sent.
        BaseCmd data = new BaseCmd(11403701);
        con.sendMsg<BaseCmd>(data);
    }

    public void sBuyThings(Proto.Proto11403703 data) {
       // Sends the caller's request unchanged. The item cards fill its fields in their setData
       // methods.
       con.sendMsg<Proto.Proto11403703>(data);
    }

    public void sSelectPage(long id) {
        Proto.Proto11403702 data = new Proto.Proto11403702();
        data.page_id = id;
        con.sendMsg<Proto.Proto11403702>(data);
    }

    private void rOpenPropSale(object evt) {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto.Proto51403701 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto51403701)) as Proto.Proto51403701;
            AppFacade.getInstance().SendNotification("rOpenPropSale", data);
        }
    }

    private void rBuyThings(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto.Proto51403703 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto51403703)) as Proto.Proto51403703;
            AppFacade.getInstance().SendNotification("rBuyThings",data);
        }
    }

    private void rSelectPage(object evt) {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto.Proto51403702 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto51403702)) as Proto.Proto51403702;
            AppFacade.getInstance().SendNotification("rSelectPage", data);
        }
    }
}
