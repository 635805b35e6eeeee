/*
 * Sends faction siege store requests over the default connection and turns the server's replies
 * into notifications. The constructor registers two message listeners. A list reply is unpacked
 * into ShopItemVO objects and sent as "rGetFactionSiegeStoreInfo". A purchase reply carries the
 * updated item as "rItemData". The store mediator routes both notifications to the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class FactionSiegeStoreProxy : Proxy
    {

        public static string NAME = "FactionSiegeProxy";
        private IConnection con;

        /// <summary>
        /// The connection is fetched once here, and every request sent by this proxy reuses it.
        /// </summary>
        public FactionSiegeStoreProxy()
            : base(NAME)
        {
            this.con = ConnectionManager.getConnection("default");
            MsgUtil.addEventListener("50101606", rGetFactionSiegeStoreInfo);
            MsgUtil.addEventListener("50101607", rBuy);
        }

        /// <summary>
        /// No reply is awaited here; any answer comes back through the listeners registered in the
        /// constructor.
        /// </summary>
        public void sGetFactionSiegeStoreInfo(int type)
        {
            Proto10101606 proto = new Proto10101606();
            proto.type = type;
            this.con.sendMsg(proto);
        }

        private void rBuy(Object evt)
        {
            // A failed purchase reply is dropped without any notification or alert; only a success
            // produces "rItemData".
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto50101607 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101607)) as Proto50101607;
                // The window's setSingleData reads "type" and "ProtoShopItem" back out of this
                // table, so the key names must match there.
                Hashtable ht = new Hashtable();
                ht.Add("type", msg.type);
                ht.Add("ProtoShopItem",msg.updated_item);
                SendNotification("rItemData", ht);
            }
        }

        private void rGetFactionSiegeStoreInfo(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {

                // Each server item becomes one ShopItemVO, in the order the server lists them. An
                // empty item_list still sends an empty list to the window.
                Proto50101606 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101606)) as Proto50101606;
                List<object> list = new List<object>();
                for (int i = 0; i < msg.item_list.Count; i++)
                {
                    ProtoShopItem proto = msg.item_list[i];
                    ShopItemVO newData = new ShopItemVO();
                    newData.id = proto.item_id.ToString();
                    newData.moneyType = proto.money_type;
                    newData.price = proto.cur_money;
                    // shopType comes from the message rather than the item, so every entry in one
                    // reply shares the same shop type.
                    newData.shopType = (int)msg.type;
                    newData.itemType = proto.item_type;
                    newData.counts = proto.total_amount;
                    newData.bind = proto.bind_status;
                    newData.index = proto.item_pos;
                    newData.aifuben_price = proto.ai_script_score;
                    newData.exploit = proto.exploit;
                    newData.buyed_counts = proto.buyed_amount;
                    // Each required material becomes a two-element [obj_id, obj_value] ArrayList.
                    // The window's setSingleData builds the same shape, so the two conversions
                    // must stay in step.
                    ArrayList needArr = new ArrayList();
                    newData.materialArr = needArr;

                    for (int j = 0; j < proto.need_item.Count; j++)
                    {
                        int obj_id = proto.need_item[j].obj_id;
                        int obj_value = proto.need_item[j].obj_value;
                        ArrayList ary = new ArrayList();
                        ary.Add(obj_id);
                        ary.Add(obj_value);
                        needArr.Add(ary);
                    }
                    list.Add(newData);
                }

                SendNotification("rGetFactionSiegeStoreInfo", list);
            }
            else
            {
                // On an error code no list is sent, so the window keeps what it was showing and an
                // alert text appears instead.
                OperateAlert.getInstance().show(LanUtil.getValue(110280));
            }
        }

        private void rFactionSiegeSuccessEffect(Object obj)
        {
            MyAlert.getInstance().showWindow(LanUtil.getValue(106906), null, "", null, 0, true);
        }
    }
}
