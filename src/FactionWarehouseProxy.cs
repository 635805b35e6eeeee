/*
 * Carries the faction warehouse's network traffic. The s-methods each build a request and send it
 * on the shared "default" connection. The r-methods are registered in the constructor by response
 * code; each drops a reply whose error code is not SUCCEED, deserializes the body and passes the
 * result on. Results go out as PureMVC notifications or straight into the AskForGoodsWindow
 * singleton, and the take-out reply also updates FactionWarehouseUtil.leftTimes. Only four
 * response codes are listened for here.
 */
using PureMVC.Patterns;
using System;
using System.Collections;
using Proto;
using AssemblyCSharp;

public class FactionWarehouseProxy:Proxy
{
    public static string NAME = "FactionWarehouseProxy";
    /// <summary>
    /// Looked up once in the constructor; every send in this class goes through it.
    /// </summary>
    IConnection con;

    public FactionWarehouseProxy() : base(NAME)
    {
        con = AssemblyCSharp.ConnectionManager.getConnection ("default");
        MsgUtil.addEventListener("50100801", rGetFactionWarehouseInfo);
        MsgUtil.addEventListener("50100802", rGetApplyGoodsList);
        MsgUtil.addEventListener("50100805", rGetLeftTimes);
        MsgUtil.addEventListener("50100807", rGetFactionWarehouseRecords);
    }

    internal void sGetFactionWarehouseInfo()
    {
        // Requests without a payload use a BaseCmd that carries only the command code.
        BaseCmd a = new BaseCmd(10100801);
        con.sendMsg<BaseCmd>(a);
    }

    internal void sGetApplyGoodsList(object body){
        Hashtable hs=body as Hashtable;
        Proto10100802 a=new Proto10100802();
        // The page index is unboxed from body itself, so the caller must pass a boxed int; any
        // other type throws InvalidCastException here.
        a.page_index=(int)body;
        con.sendMsg<Proto10100802>(a);
    }

    internal void sSortFactionWarehose()
    {
        BaseCmd a = new BaseCmd(10100803);
        con.sendMsg<BaseCmd>(a);
    }

    internal void sPutInFactionWarehouse(object body)
    {
        Hashtable hs=body as Hashtable;
        Proto10100804 a=new Proto10100804();
        // id goes through Convert.ToInt32, so any numeric type is accepted, while index and count
        // are unboxed directly and must already be boxed ints.
        a.item_id=Convert.ToInt32(hs["id"]);
        a.item_index=(int)hs["index"];
        a.item_num=(int)hs["count"];
        con.sendMsg<Proto10100804>(a);
    }

    internal void sTakeOutFactionWarehouse(object body)
    {
        Hashtable hs=body as Hashtable;
        Proto10100805 a=new Proto10100805();
        a.item_id=Convert.ToInt32(hs["id"]);
        a.item_index=(int)hs["index"];
        a.item_num=(int)hs["count"];
        con.sendMsg<Proto10100805>(a);
    }

    internal void sCheckApplyGoods(object body){
        Hashtable hs=body as Hashtable;
        Proto10100806 a=new Proto10100806();
        // The apply id is unboxed from body as a long, and opt is fixed to 1 on every request.
        a.apply_id=(long)body;
        a.opt=1;
        con.sendMsg<Proto10100806>(a);
    }

    internal void sGetFactionWarehouseRecords()
    {
        BaseCmd a = new BaseCmd(10100807);
        con.sendMsg<BaseCmd>(a);
    }

    internal void sOpenFactionWarehouse()
    {
        BaseCmd a = new BaseCmd(10100808);
        con.sendMsg<BaseCmd>(a);
    }

    internal void sCloseFactionWarehouse()
    {
        BaseCmd a = new BaseCmd(10100809);
        con.sendMsg<BaseCmd>(a);
    }

    /// <summary>
    /// 仓库信息
    /// </summary>
    private void rGetFactionWarehouseInfo(object evt)
    {
        // Error replies are dropped silently, so listeners of rGetFactionWarehouseInfo receive
        // nothing when a request fails.
        if((evt as ByteCode).getErrorCode()!=E_ERROR_CODE.SUCCEED)return;
        Proto50100801 a = MsgUtil.unSerialize((evt as ByteCode).getBody(), typeof(Proto50100801)) as Proto50100801;
        SendNotification("rGetFactionWarehouseInfo",a);
    }

    /// <summary>
    /// 申请列表
    /// </summary>
    private void rGetApplyGoodsList(object bc){
        if((bc as ByteCode).getErrorCode()!=E_ERROR_CODE.SUCCEED)return;
        Proto50100802 a = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto50100802)) as Proto50100802;
        AskForGoodsWindow.getInstance().setApplyListPanel(a);
    }

    /// <summary>
    /// 取出物品，申请物品成功，可用取回次数
    /// </summary>
    private void rGetLeftTimes(object bc){
        if((bc as ByteCode).getErrorCode()!=E_ERROR_CODE.SUCCEED)return;
        Proto50100805 pro = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto50100805)) as Proto50100805;
        // Stores the remaining take-out count for other code to read, then notifies listeners and
        // shows a localized alert.
        FactionWarehouseUtil.leftTimes=pro.left_times;

        SendNotification("rTakeOutFactionWarehouse");
        OperateAlert.getInstance().show(LanUtil.getValue(110056));
    }

    /// <summary>
    /// 仓库记录
    /// </summary>
    private void rGetFactionWarehouseRecords(object bc){
        if((bc as ByteCode).getErrorCode()!=E_ERROR_CODE.SUCCEED)return;
        Proto50100807 pro = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto50100807)) as Proto50100807;
        AskForGoodsWindow.getInstance().setRecordPanel(pro);
    }
}
