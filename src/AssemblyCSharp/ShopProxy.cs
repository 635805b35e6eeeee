/*
 * Connects the shop screens to the server over the "default" connection. The public s-methods turn
 * their arguments into a proto request and send it. The constructor registers r-handlers by
 * message id. Each registered handler acts only when the error code is SUCCESS: it unpacks the
 * body, turns it into view objects such as ShopItemVO or MallItemVO, and passes them on as PureMVC
 * notifications. NPC purchases share the static PackUtil.useGold flag with sendRefrectMsg, which
 * sets the flag just before resending a purchase.
 */
using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp
{

    public class ShopProxy : PureMVC.Patterns.Proxy
    {
        /// <summary>
        /// Key under which PureMVC registers and retrieves this proxy; it is also passed to the
        /// base constructor.
        /// </summary>
        public static string NAME = "ShopProxy";
        private IConnection con;

        /// <summary>
        /// 构造
        /// </summary>
        public ShopProxy() : base(NAME)
        {
            // Every request this proxy sends goes through this one connection, fetched once at
            // construction.
            this.con = ConnectionManager.getConnection("default");

            // Listeners are keyed by the server message id as a string, and each handler receives
            // the raw ByteCode event.
            MsgUtil.addEventListener("50100012", rGetShopInfo);
            MsgUtil.addEventListener("50100011", rShopBuy);
            MsgUtil.addEventListener("51400132", rBuyback);
            MsgUtil.addEventListener("51400133", rBuybackList);
            //npc商店
            MsgUtil.addEventListener("51401601", rGetNpcShopInfo);
            MsgUtil.addEventListener("51401602", rBuyNpcShopItem);

            MsgUtil.addEventListener("50100024", rMallItemPrice);
        }


        #region 阵魔悬赏商店
        /// <summary>
        /// 购买物品--阵魔悬赏商店
        /// </summary>
        /// <param name="data">data.shop_type,data.item_id,data.buy_amount</param>
        public void sFactionSiegeBuy(object data) {
            // shop_type and buy_amount must hold boxed ints and item_id must hold a numeric
            // string. A missing key or another type throws here, before anything is sent.
            Hashtable hash = data as Hashtable;
            Proto.Proto10101607 msg = new Proto.Proto10101607();
            msg.type = (int)hash["shop_type"];
            msg.item_id = int.Parse(hash["item_id"] as string);
            msg.item_amount = (int)hash["buy_amount"];
            con.sendMsg(msg);
        }

        /// <summary>
        /// 购买物品--阵魔悬赏商店
        /// </summary>
        private void rFactionSiegeBuy(object obj) {

        }
        #endregion
        #region 稀有商城

        private void rMallItemPrice(object evt){
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS){
                // The price reply carries a single mall item, not a list.
                Proto.Proto50100024 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto50100024)) as Proto.Proto50100024;
                Proto.ProtoMallItem info = msg.shop_item;

                MallItemVO itemVo = new MallItemVO();
                itemVo.shop_type = msg.shop_type;
                itemVo.index = info.item_pos;
                itemVo.id = info.item_id;
                // Copies the type ids into the VO's own list, so the VO does not hold the proto's
                // list.
                for (int i=0;i<info.item_type_list.Count;i++)
                {
                    itemVo.typeList.Add(info.item_type_list[i]);
                }
                itemVo.money_type = info.money_type;
                itemVo.base_price = info.prime_price;
                itemVo.curr_price = info.cur_price;
                itemVo.vip_price = info.vip_price;
                itemVo.limit_type = info.limit_condt_type;
                // The two limit numbers are read only when the limit type is positive. Otherwise
                // they keep the VO's defaults. obj_id maps to the per-person limit and obj_value
                // to the server limit.
                if (itemVo.limit_type>0)
                {
                    itemVo.person_limit_num = info.limit_condt.obj_id;
                    itemVo.server_limit_num = info.limit_condt.obj_value;
                }
                // The same VO goes to mediators as rShopItemPrice and straight to the
                // VipAndFashionOutDateWindow singleton.
                SendNotification("rShopItemPrice", itemVo);
                VipAndFashionOutDateWindow.GetInstance().rPrice(itemVo);
            }
        }

        public void sMallItemPrice(string id){
            Proto.Proto10100024 send = new Proto.Proto10100024();
            // A non-numeric id throws FormatException, and nothing is sent.
            send.item_id = int.Parse(id);
            con.sendMsg(send);
        }



        #endregion

        #region 通用商店

        public void sGetShopInfo(int type) {
            Proto.Proto10100012 msg = new Proto.Proto10100012();
            msg.shop_type = type;
            con.sendMsg(msg);
        }

        private void rGetShopInfo(object evt) {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS) {
                Proto.Proto50100012 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto50100012)) as Proto.Proto50100012;
                List<object> reListData = new List<object>();
                for (int i = 0; i < msg.shop_set.Count; i++) {
                    Proto.ProtoShopItem item = msg.shop_set[i];
                    ShopItemVO itemVO = new ShopItemVO();
                    itemVO.shopType = msg.shop_type;
                    itemVO.id = item.item_id + "";
                    itemVO.moneyType = item.money_type;
                    itemVO.price = item.cur_money;
                    itemVO.itemType = item.item_type;

                    // General shop entries carry no materials. The empty list makes ShopListItem's
                    // material loop run zero times.
                    ArrayList tempList = new ArrayList();
                    itemVO.materialArr = tempList;
                    reListData.Add(itemVO);
                }
                // ShopMediator hands this list to ShopWindow.setListData.
                SendNotification("rGetShopInfo", reListData);
            }
        }

        /// <summary>
        /// 购买物品
        /// </summary>
        /// <param name="data">data.id,data.count,data.shopType</param>
        public void sShopBuy(object data) {
            // Same key rules as above: shopType and count must be boxed ints, and id must be a
            // numeric string.
            Hashtable hash = data as Hashtable;
            Proto.Proto10100011 msg = new Proto.Proto10100011();
            msg.shop_type = (int)hash["shopType"];
            msg.item_id = int.Parse(hash["id"] as string);
            msg.buy_amount = (int)hash["count"];
            con.sendMsg(msg);
        }

        private void rShopBuy(object evt) {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS) {
                // Only the success is announced; the reply body is not unpacked.
                SendNotification("rShopBuy");
            }
        }

        public void sBuyback(int index) {
            Proto.Proto11400132 msg = new Proto.Proto11400132();
            msg.index = index;
            con.sendMsg(msg);
        }

        private void rBuyback(object evt) {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS) {
                // After a successful buyback, the view is told first and then the buyback list is
                // requested again, so the caller does not have to refresh it.
                SendNotification("rBuyback");
                sBuybackList();
            }
        }

        public void sBuybackList() {
            // The buyback list request has no fields, so a bare command carrying only the id is
            // enough.
            BaseCmd msg = new BaseCmd(11400133);
            con.sendMsg(msg);
        }

        /* ------------------------------- npc商店  --------------------------- */

        public void sGetNpcShopInfo(int type) {
            Proto.Proto11401601 msg = new Proto.Proto11401601();
            msg.shop_type = type;
            con.sendMsg(msg);
        }

        public void sBuyNpcShopItem(object data) {
            Hashtable hash = data as Hashtable;
            Proto.Proto11401602 msg = new Proto.Proto11401602();
            msg.shop_type = (int)hash["shop_type"];
            msg.item_id = int.Parse(hash["item_id"] as string);
            msg.buy_amount = (int)hash["buy_amount"];
            msg.pay_type = (int)hash["pay_type"];
            // is_force_buy takes the current useGold before the reset below. Moving the reset
            // above this line would send the reset value instead.
            msg.is_force_buy = PackUtil.useGold;
            
            con.sendMsg(msg);

            // After sending, useGold is reset from the stored "pack_copper_not_enough" choice:
            // true gives 1, and false or absent gives 0. A 1 set by sendRefrectMsg therefore lasts
            // only for this one request unless that choice is true.
            bool b = false; 
            if (NoMoreTipsWindow.tipsDic2.TryGetValue("pack_copper_not_enough", out b))
            {
                if (b)
                {
                    PackUtil.useGold = 1;
                }
                else
                {
                    PackUtil.useGold = 0;
                }
		    }else{
                PackUtil.useGold = 0;
            }
        }

        public void rGetNpcShopInfo(object evt) {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS) {
                Proto.Proto51401601 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto51401601)) as Proto.Proto51401601;
                List<object> reListData = new List<object>();
                bool isBuyBack = false;

                for (int i = 0, len = msg.item_list.Count; i < len; i++) {
                    Proto.ProtoShopItem item = msg.item_list[i];
                    ShopItemVO itemVO = new ShopItemVO();
                    itemVO.shopType = msg.shop_type;
                    // Every item gets the same msg.shop_type, so after the loop the flag reflects
                    // the reply's shop type. With an empty item list it stays false, and the list
                    // goes out as rBuybackOtherList.
                    isBuyBack = itemVO.shopType.ToString() == ShopConfig.BUYBACK;
                    itemVO.id = item.item_id + "";
                    itemVO.index = item.item_pos;
                    itemVO.itemType = item.item_type;
                    itemVO.buyed_counts = item.buyed_amount;
                    itemVO.maxBuyCount = item.total_amount;
                    itemVO.moneyType = item.money_type;
                    itemVO.price = item.cur_money;
                    // The count starts at 1. ShopListItem.setData may replace it with how many the
                    // player can afford.
                    itemVO.counts = 1;
                    itemVO.bind = item.bind_status;
                    itemVO.aifuben_price = item.ai_script_score;
                    itemVO.exploit = item.exploit;
                    itemVO.reputation = item.reputation;
                    itemVO.honor = item.honor;
                    itemVO.medal = item.morale;

                    // Each needed item becomes a two-element list [obj_id, obj_value].
                    // ShopListItem reads index 0 as the item id and index 1 as the amount, so a
                    // pair (2001, 5) displays as "<name of 2001>x5".
                    ArrayList materialArr = new ArrayList();
                    for (int j = 0, len2 = item.need_item.Count; j < len2; j++) {
                        Proto.ProtoPairObj pairObj = item.need_item[j];
                        ArrayList tempList = new ArrayList();
                        tempList.Add(pairObj.obj_id);
                        tempList.Add(pairObj.obj_value);
                        materialArr.Add(tempList);
                    }
                    itemVO.materialArr = materialArr;

                    reListData.Add(itemVO);
                }

                // A buyback shop goes to rBuybackList, which ShopMediator routes to
                // ShopWindow.rBuyBackList to switch tabs. Any other shop replaces the list through
                // setListData.
                if (isBuyBack) {
                    SendNotification("rBuybackList", reListData);
                } else {
                    SendNotification("rBuybackOtherList", reListData);
                }
            }
        }

        public void rBuyNpcShopItem(object evt) {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS) {
                Proto.Proto51401602 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto51401602)) as Proto.Proto51401602;
                Hashtable hash = new Hashtable();
                // ShopWindow.UpdateShopItem compares "type" with its current tab using ToString,
                // and refreshes its cells only on a match.
                hash["type"] = msg.shop_type;
                hash["id"] = msg.item_id;
                AppFacade.getInstance().SendNotification("rBuyNpcShopItem", hash);
            }
        }

        // 当前点击扣金币购买 -> 扣又不够 -> 自动扣绑定购买
        public void sendRefrectMsg()
        {
            // Rebuilds the hashtable that sBuyNpcShopItem expects from the request kept in
            // PackUtil.OperData. item_id goes back in as a string because sBuyNpcShopItem parses
            // it as one.
            if (PackUtil.OperData != null)
            {
                Hashtable hash = new Hashtable();
                Proto.Proto11401602 data = PackUtil.OperData as Proto.Proto11401602;
                hash["item_id"] = data.item_id + "";
                hash["shop_type"] = data.shop_type;
                hash["buy_amount"] = data.buy_amount;
                hash["pay_type"] = data.pay_type;
                // Setting the flag right before the call makes the resent request go out with
                // is_force_buy 1.
                PackUtil.useGold = 1;
                sBuyNpcShopItem(hash);
            }
        }

        #endregion
        #region 回购列表
        private void rBuybackList(object evt) {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS) {

                Proto.Proto51400133 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto51400133)) as Proto.Proto51400133;
                List<object> reListData = new List<object>();
                for (int i = 0; i < msg.sellout_set.Count; i++) {
                    Proto.ProtoSellOut info = msg.sellout_set[i];
                    ShopItemVO itemVo = new ShopItemVO();
                    // Buyback entries get a fixed shop type of 100 and item type 1, since the
                    // sold-out record carries neither.
                    itemVo.shopType = 100;
                    itemVo.id = info.item_id + "";
                    itemVo.index = info.index;
                    itemVo.itemType = 1;
                    // Price and money type come from local item data (sysPrice, sellMoneyType),
                    // not from the message. The count is the sold amount, so ShopListItem shows
                    // price times amount: sysPrice 30 and amount 4 show 120.
                    ToolVO toolVo = MoreUtil.PackVo(itemVo.id);
                    itemVo.price = toolVo.sysPrice;
                    itemVo.moneyType = toolVo.sellMoneyType;
                    itemVo.counts = info.item_amount;
                    itemVo.bind = info.item_bind;

                    ArrayList materialArr = new ArrayList();
                    itemVo.materialArr = materialArr;
                    reListData.Add(itemVo);
                }
                SendNotification("rBuybackList", reListData);
            }
        }
        #endregion
    }
}
