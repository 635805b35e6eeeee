/*
 * Handles the trade message exchange over the default connection. The outgoing s-methods build and
 * send requests, and handlers registered in the constructor decode replies and broadcasts and turn
 * them into facade notifications. Replies carrying item lists are converted to ToolVO lists, which
 * TradeMediator hands to the window. Trader identity and lock state live in TradeUtil's static
 * fields: the invite handlers write them and sRespondTradeRequest reads them. Each handler acts
 * only when the error code is success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TradeProxy : Proxy
{
    private IConnection con;

    /// <summary>
    /// Handlers are bound once here, each message ID to the handler named beside it. The connection
    /// is fetched at construction, so every send uses whatever getConnection returned for "default"
    /// at that moment.
    /// </summary>
    public TradeProxy() : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51402402", rInviteeOpenTrade);
        MsgUtil.addEventListener("51402403", rPutInTrade);
        MsgUtil.addEventListener("51402404", rTakeOutTrade);
        MsgUtil.addEventListener("51402405", rLockTrade);

        MsgUtil.addEventListener("80400241", aNoticeTradeInvitee);
        MsgUtil.addEventListener("80400242", aNoticeTradeInviter);
        MsgUtil.addEventListener("80400243", aTradeRequestIsRejected);
        MsgUtil.addEventListener("80400244", aDisappearTradeIcon);
        MsgUtil.addEventListener("80400245", aCancelTrade);
        MsgUtil.addEventListener("80400246", aPutInTrade);
        MsgUtil.addEventListener("80400247", aTakeOutTrade);
        MsgUtil.addEventListener("80400249", aAtivateTradeButton);
        MsgUtil.addEventListener("80400250", aTradeSuccess);
        MsgUtil.addEventListener("80400251", aOppositeLock);
    }


    //发送申请交易
    internal void sRequestTrade(long id)
    {
        Proto.Proto11402401 msg = new Proto.Proto11402401();
        msg.role_id = id;
        con.sendMsg(msg);
    }

    //发送是否交易请求应答
    internal void sRespondTradeRequest(int op)
    {
        // The reply is addressed to TradeUtil.traderId, which aNoticeTradeInvitee stores, so that
        // notice must arrive before the player answers. TradeRespondWindow sends op as 1 to accept
        // and 0 to refuse.
        Proto.Proto11402402 msg = new Proto.Proto11402402();
        msg.respone_type = op;
        msg.role_id = TradeUtil.traderId;
        con.sendMsg(msg);
    }

    //发送放入物品请求
    internal void sPutInTrade(object body)
    {
        // body must be a Hashtable with keys id, index and count. id goes through Convert.ToInt32,
        // so any convertible value works, but index and count are unboxed and must be boxed ints.
        Hashtable info = body as Hashtable;
        Proto.Proto11402403 msg = new Proto.Proto11402403();
        msg.item_id = System.Convert.ToInt32(info["id"]);
        msg.pack_index = (int)info["index"];
        msg.item_amount = (int)info["count"];
        con.sendMsg(msg);
    }

    //发送拿出物品请求
    internal void sTakeOutTrade(object body)
    {
        // Expects the same Hashtable shape as sPutInTrade.
        Hashtable info = body as Hashtable;
        Proto.Proto11402404 msg = new Proto.Proto11402404();
        msg.item_id = System.Convert.ToInt32(info["id"]);
        msg.pack_index = (int)info["index"];
        msg.item_amount = (int)info["count"];
        con.sendMsg(msg);
    }

    //发送锁定交易请求
    internal void sLockTrade()
    {
        // Lock, apply and cancel carry no fields, so a bare BaseCmd holding only the command
        // number is sent.
        BaseCmd msg = new BaseCmd(11402405);
        con.sendMsg(msg);
    }

    //发送申请交易请求
    internal void sApplyTrade()
    {
        BaseCmd msg = new BaseCmd(11402406);
        con.sendMsg(msg);
    }

    //发送取消交易请求
    internal void sCancelTrade()
    {
        BaseCmd msg = new BaseCmd(11402407);
        con.sendMsg(msg);
    }

    //收到是否交易请求答复
    private void rInviteeOpenTrade(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
        Proto.Proto51402402 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto51402402)) as Proto.Proto51402402;
        // A nonzero condition closes all popups and opens the trade module with ACTION_OPEN; zero
        // leaves the UI unchanged.
        if (msg.condition != 0)
        {
            PopupUtil.closeAllWin();
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Trade", 0, ModuleParam.ACTION_OPEN, null));
        }

    }

    //收到放入物品请求返回
    private void rPutInTrade(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
        Proto.Proto51402403 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto51402403)) as Proto.Proto51402403;
        // The mediator casts this body to List<ToolVO>, which is what getVoListFromProtoItemList
        // returns.
        AppFacade.getInstance().SendNotification("rPutInTrade", getVoListFromProtoItemList(msg.item_list));
    }

    //收到拿出物品请求返回
    private void rTakeOutTrade(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
        Proto.Proto51402404 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto51402404)) as Proto.Proto51402404;
        AppFacade.getInstance().SendNotification("rTakeOutTrade", getVoListFromProtoItemList(msg.item_list));
    }

    //收到锁定交易返回
    private void rLockTrade(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            // The facade notifies synchronously, so TradeWindow.lockTrade runs before isLock
            // becomes true.
            AppFacade.getInstance().SendNotification("rLockTrade");
            TradeUtil.isLock = true;
        }
    }

    // 80400241 - 通知交易邀请者要求交易的角色 - 10-14-01
    private void aNoticeTradeInvitee(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
        Proto.Proto80400241 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80400241)) as Proto.Proto80400241;
        // The icon shows the requester's name. The same role is stored as the current trader so
        // that a later sRespondTradeRequest can address its reply.
        IconVo vo = new IconVo();
        vo.type = IconPanel.ICON_TRADE;
        vo.isRemove = true;
        vo.data = msg.role_name;
        TradeUtil.traderId = msg.role_id;
        TradeUtil.traderName = msg.role_name;
        AppFacade.getInstance().SendNotification("sShowIcon", vo);
    }

    // 80400242 - 通知交易被邀请者有要求交易的角色 - 10-14-02
    private void aNoticeTradeInviter(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
        Proto.Proto80400242 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80400242)) as Proto.Proto80400242;
        // A respone_type of 0 clears the stored trader. Any other value closes popups, opens the
        // trade module with ACTION_AUTO, and records the other role's id and name.
        if (msg.respone_type == 0)
        {
            TradeUtil.traderId = 0;
            TradeUtil.traderName = "";
        }
        else
        {
            PopupUtil.closeAllWin();
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Trade", 0, ModuleParam.ACTION_AUTO, null));
            TradeUtil.traderId = msg.role_id;
            TradeUtil.traderName = msg.role_name;
        }
    }

    // 80400243 - 交易请求被拒绝(广播) - 10-14-03
    private void aTradeRequestIsRejected(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
        {
        }
    }

    // 80400244 - 通知客户端去掉交易图标(广播) - 10-14-04
    private void aDisappearTradeIcon(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
        // Removes the icon by its type constant, the same value aNoticeTradeInvitee used to add
        // it.
        AppFacade.getInstance().SendNotification("sRemoveIcon", IconPanel.ICON_TRADE);
    }

    // 80400245 - 交易取消(广播) - 10-14-05
    private void aCancelTrade(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
        // Closes the trade window by sending menuOpen with ACTION_CLOSE rather than closing it
        // directly.
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Trade", 0, ModuleParam.ACTION_CLOSE, null));
    }

    // 80400246 - 对方放入交易列表物品(广播) - 10-14-06
    private void aPutInTrade(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
        Proto.Proto80400246 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80400246)) as Proto.Proto80400246;
        // The other side's items go out under a different notification name, so the mediator draws
        // them in the opposite grid.
        AppFacade.getInstance().SendNotification("aPutInTrade", getVoListFromProtoItemList(msg.item_list));
    }

    // 80400247 - 对方拿出交易列表物品(广播) - 10-14-07
    private void aTakeOutTrade(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
        Proto.Proto80400247 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80400247)) as Proto.Proto80400247;
        AppFacade.getInstance().SendNotification("aTakeOutTrade", getVoListFromProtoItemList(msg.item_list));
    }

    // 80400249 - 激活交易(广播) - 10-14-09
    private void aAtivateTradeButton(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
        AppFacade.getInstance().SendNotification("aAtivateTradeButton");
    }

    // 80400250 - 交易成功(广播) - 10-14-010
    private void aTradeSuccess(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
		// Pack info is requested with argument 2 first; then aTradeSuccess is sent and the trade
		// module is closed.
		AppFacade.getInstance().SendNotification("sGetPackInfo",2);
        AppFacade.getInstance().SendNotification("aTradeSuccess");
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Trade", 0, ModuleParam.ACTION_CLOSE, null));
    }

    // 80400251 - 对方已经锁定(广播) - 10-14-011
    private void aOppositeLock(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS)
            return;
        AppFacade.getInstance().SendNotification("aOppositeLock");
    }

    /// <summary>
    /// Keeps the input order, so each list position matches the cell the window draws the item
    /// into. Items whose type has no case become null entries rather than being dropped.
    /// </summary>
    public List<ToolVO> getVoListFromProtoItemList(List<Proto.ProtoItem> itemList)
    {
        List<ToolVO> returnList = new List<ToolVO>();
        for (int i = 0; i < itemList.Count; i++)
        {
            returnList.Add(getVoFromProtoItem(itemList[i]));
        }
        return returnList;
    }

    /// <summary>
    /// ToolUtil.getType picks the VO kind from the item id. Type 1 builds an equipment VO and
    /// applies its wash data. Type 2 builds an instrument VO when InstrumentUtil recognises the id
    /// and a props VO otherwise. Any other type returns null. Each VO it builds gets packType 6
    /// plus the item's pack index, amount and bind flag.
    /// </summary>
    public ToolVO getVoFromProtoItem(Proto.ProtoItem item)
    {
        switch (ToolUtil.getType(item.id.ToString()))
        {
            case 1:    //装备
                EquipVO equip = MoreUtil.PackVo(item.id.ToString()) as EquipVO;
                // The result of getInstanceEquipVo replaces the template, so the fields set below
                // go on the returned object.
                equip = equip.getInstanceEquipVo(equip, item.id.ToString());
                equip.packType = 6;
                equip.index = item.index;
                equip.counts = item.amount;
                equip.bind = item.bind;
                PackUtil.SetEquipWashInfo(equip, item.equipment);
                return equip;

            case 2:   //乐器
                if (InstrumentUtil.isInstrument(item.id.ToString()))
                {
                    InstrumentVO ins = MoreUtil.PackVo(item.id.ToString()) as InstrumentVO;
                    ins.packType = 6;
                    ins.index = item.index;
                    ins.counts = item.amount;
                    ins.bind = item.bind;
                    // When the message has no additionals, additionalList keeps the template's
                    // value.
                    if (item.ma_additionals != null)
                    {
                        ins.additionalList = item.ma_additionals;
                    }
                    return ins;
                }
                else
                {
                    PropsVO pv = MoreUtil.PackVo(item.id.ToString()) as PropsVO;
                    pv.packType = 6;
                    pv.index = item.index;
                    pv.counts = item.amount;
                    pv.bind = item.bind;
                    return pv;
                }
            default:
                return null;
        }
    }

    /// <summary>
    /// Hides Proxy.NAME. The constructor passes this name to the base, and TradeCommand retrieves
    /// the proxy by it.
    /// </summary>
    public static new string NAME = "TradeProxy";
}
