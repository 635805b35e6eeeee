/*
 * Sends auction requests over the default connection and turns the server's replies into
 * notifications. The constructor registers one reply handler per message id, so replies are
 * handled only once the proxy exists. Each request method reads a Hashtable of boxed values, fills
 * the matching Proto message and sends it. Each reply handler checks the error code, decodes the
 * body when there is one and republishes it under an r-prefixed notification name. Failed replies
 * are dropped silently, except a purchase failing with code -1306, which opens a confirm dialog
 * that leads to the mall.
 */
using PureMVC.Patterns;
using Proto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class AuctionProxy : Proxy
    {
        public new static string NAME = "AuctionProxy";
        /// <summary>
        /// Shared connection used by every send method.
        /// </summary>
        private IConnection con;

        public AuctionProxy() : base(AuctionProxy.NAME)
        {
            this.con = ConnectionManager.getConnection("default");
            MsgUtil.addEventListener("50100501", new MsgUtil.funcDelegate(this.rAuctionSearchInfo));
            MsgUtil.addEventListener("50100502", new MsgUtil.funcDelegate(this.rAuctionOnSale));
            MsgUtil.addEventListener("50100503", new MsgUtil.funcDelegate(this.rAuctionOnBuy));
            MsgUtil.addEventListener("50100504", new MsgUtil.funcDelegate(this.rMyAuctionInfo));
            MsgUtil.addEventListener("50100505", new MsgUtil.funcDelegate(this.rGetBackAuctionItem));
            MsgUtil.addEventListener("50100506", new MsgUtil.funcDelegate(this.rContinueAuctionItem));
            MsgUtil.addEventListener("50100507", new MsgUtil.funcDelegate(this.rGetLastAuctionPrice));
            MsgUtil.addEventListener("50100508", new MsgUtil.funcDelegate(this.rGetBackAllAuctionItem));
        }

        public void sAuctionSearchInfo(object data)
        {
            // The Hashtable keys differ from the message fields: sort_lvl fills level, sort_color
            // fills color, sort_price fills sort_type and sort_money fills price. Each value must
            // be a boxed int or the cast throws InvalidCastException.
            Hashtable hashtable = (Hashtable) data;
            Proto.Proto10100501 message = new Proto.Proto10100501();
            message.main_type = (int) hashtable["main_type"];
            message.sub_type = (int) hashtable["sub_type"];
            message.page_index = (int) hashtable["page_index"];
            message.level = (int) hashtable["sort_lvl"];
            message.color = (int) hashtable["sort_color"];
            message.sort_type = (int) hashtable["sort_price"];
            message.price = (int) hashtable["sort_money"];
            this.con.sendMsg<Proto.Proto10100501>(message);
        }

        private void rAuctionSearchInfo(object evt)
        {
            if (((ByteCode) evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                // The reply is flattened into a Hashtable with paging and type keys plus itemList,
                // a list of AuctionBrowseVO in which item_id becomes a string id.
                Proto.Proto50100501 reply = MsgUtil.unSerialize(((ByteCode) evt).getBody(), typeof(Proto.Proto50100501)) as Proto.Proto50100501;
                Hashtable body = new Hashtable();
                List<object> list = new List<object>();
                body["sort_type"] = reply.sort_type;
                body["main_type"] = reply.main_type;
                body["sub_type"] = reply.sub_type;
                body["currPage"] = reply.page_index;
                body["totalPage"] = reply.total_page;
                for (int i = 0; i < reply.market_set.Count; i++)
                {
                    Proto.ProtoMarketItem item = reply.market_set[i];
                    AuctionBrowseVO vo = new AuctionBrowseVO();
                    vo.id = item.item_id.ToString();
                    vo.counts = item.item_amount;
                    vo.market_index = item.market_index;
                    vo.moneyType = item.money_type;
                    vo.price = item.money_amount;
                    vo.left_time = item.left_time;
                    // equipInfo and additionals are set only when the item carries them; otherwise
                    // the VO keeps its defaults.
                    if (item.equip != null)
                    {
                        vo.equipInfo = item.equip;
                    }
                    if (item.ma_additionals.Count > 0)
                    {
                        vo.additionals = item.ma_additionals;
                    }
                    list.Add(vo);
                }
                body["itemList"] = list;
                this.SendNotification("rAuctionSearchInfo", body);
            }
        }

        public void sAuctionOnSale(object data)
        {
            Hashtable hashtable = (Hashtable) data;
            Proto.Proto10100502 message = new Proto.Proto10100502();
            message.sale_type = (int) hashtable["sale_type"];
            message.money_type = (int) hashtable["money_type"];
            message.money_amount = (int) hashtable["money_amount"];
            message.item_index = (int) hashtable["item_index"];
            // The key count fills item_amount, and broadcast fills send_brocast.
            message.item_amount = (int) hashtable["count"];
            message.send_brocast = (int) hashtable["broadcast"];
            this.con.sendMsg<Proto.Proto10100502>(message);
        }

        private void rAuctionOnSale(object evt)
        {
            if (((ByteCode) evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                this.SendNotification("rAuctionOnSale");
            }
        }

        public void sAuctionOnBuy(object data)
        {
            Hashtable hashtable = (Hashtable) data;
            Proto.Proto10100503 message = new Proto.Proto10100503();
            message.market_index = (int) hashtable["market_index"];
            // The id arrives as a string and is parsed, so a non-numeric id throws
            // FormatException.
            message.item_id = int.Parse((string) hashtable["id"]);
            message.buy_amount = (int) hashtable["count"];
            message.money_type = (int) hashtable["moneyType"];
            message.money_amount = (int) hashtable["moneyAmount"];
            this.con.sendMsg<Proto.Proto10100503>(message);
        }

        private void rAuctionOnBuy(object evt)
        {
            int errorCode = ((ByteCode) evt).getErrorCode();
            if (errorCode == ErrorCode.SUCCESS)
            {
                this.SendNotification("rAuctionOnBuy");
            }
            else if (errorCode == -1306)
            {
                // The static MyAlert settings are assigned before showWindow so that this dialog
                // uses them.
                MyAlert.cancelEnable = true;
                MyAlert.OK_STR = LanUtil.getValue(101927);
                MyAlert.CANCEL_STR = LanUtil.getValue(101910);
                MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(100333), LanUtil.getValue(107023)),
                    new MyAlert.ConfirmCallback(this.GoBuyCopper), "", null, 0, false, 24, 400, 250, null);
            }
        }

        private void GoBuyCopper()
        {
            // The static selectIndex is assigned before the open notification is sent.
            MallWindow.selectIndex = MallConfig.USUAL;
            NewBieUtil.closeAllWin();
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall", 0, ModuleParam.ACTION_OPEN, null));
        }

        public void sMyAuctionInfo(int p)
        {
            Proto.Proto10100504 message = new Proto.Proto10100504();
            message.page_index = p;
            this.con.sendMsg<Proto.Proto10100504>(message);
        }

        private void rMyAuctionInfo(object evt)
        {
            if (((ByteCode) evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                // Same conversion as the search reply, but it reads onsell_set and adds only
                // paging keys besides itemList.
                Proto.Proto50100504 reply = MsgUtil.unSerialize(((ByteCode) evt).getBody(), typeof(Proto.Proto50100504)) as Proto.Proto50100504;
                Hashtable body = new Hashtable();
                body["currPage"] = reply.page_index;
                body["totalPage"] = reply.total_page;
                List<object> list = new List<object>();
                for (int i = 0; i < reply.onsell_set.Count; i++)
                {
                    Proto.ProtoMarketItem item = reply.onsell_set[i];
                    AuctionBrowseVO vo = new AuctionBrowseVO();
                    vo.id = item.item_id.ToString();
                    vo.counts = item.item_amount;
                    vo.market_index = item.market_index;
                    vo.moneyType = item.money_type;
                    vo.price = item.money_amount;
                    vo.left_time = item.left_time;
                    if (item.equip != null)
                    {
                        vo.equipInfo = item.equip;
                    }
                    if (item.ma_additionals.Count > 0)
                    {
                        vo.additionals = item.ma_additionals;
                    }
                    list.Add(vo);
                }
                body["itemList"] = list;
                this.SendNotification("rMyAuctionInfo", body);
            }
        }

        public void sGetBackAuctionItem(int market_index)
        {
            Proto.Proto10100505 message = new Proto.Proto10100505();
            message.market_index = market_index;
            this.con.sendMsg<Proto.Proto10100505>(message);
        }

        private void rGetBackAuctionItem(object evt)
        {
            if (((ByteCode) evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                this.SendNotification("rGetBackAuctionItem");
            }
        }

        public void sContinueAuctionItem(object data)
        {
            Hashtable hashtable = (Hashtable) data;
            Proto.Proto10100506 message = new Proto.Proto10100506();
            message.market_index = (int) hashtable["market_index"];
            message.money_type = (int) hashtable["money_type"];
            message.money_amount = (int) hashtable["money_amount"];
            // broadcast fills send_brocast, as in sAuctionOnSale.
            message.send_brocast = (int) hashtable["broadcast"];
            this.con.sendMsg<Proto.Proto10100506>(message);
        }

        private void rContinueAuctionItem(object evt)
        {
            if (((ByteCode) evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                // Published without a body.
                this.SendNotification("rContinueAuctionItem");
            }
        }

        public void sGetLastAuctionPrice(object data)
        {
            Hashtable hashtable = (Hashtable) data;
            Proto.Proto10100507 message = new Proto.Proto10100507();
            // item_id must be a string that holds an integer.
            message.item_id = int.Parse((string) hashtable["item_id"]);
            this.con.sendMsg<Proto.Proto10100507>(message);
        }

        private void rGetLastAuctionPrice(object evt)
        {
            if (((ByteCode) evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto.Proto50100507 reply = MsgUtil.unSerialize(((ByteCode) evt).getBody(), typeof(Proto.Proto50100507)) as Proto.Proto50100507;
                Hashtable body = new Hashtable();
                body["last_copper"] = reply.last_copper;
                body["last_gold"] = reply.last_gold;
                // fee_per is republished under the key tax.
                body["tax"] = reply.fee_per;
                this.SendNotification("rGetLastAuctionPrice", body);
            }
        }

        public void sGetBackAllAuctionItem()
        {
            // The request carries no payload, only the command id.
            BaseCmd cmd = new BaseCmd(10100508);
            this.con.sendMsg<BaseCmd>(cmd);
        }

        private void rGetBackAllAuctionItem(object evt)
        {
            if (((ByteCode) evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                this.SendNotification("rGetBackAllAuctionItem");
            }
        }
    }
}
