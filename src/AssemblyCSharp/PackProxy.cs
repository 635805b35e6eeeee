/*
 * Connects the bag and storage screens to the server. The public s-prefixed methods build request
 * protos and send them over the "default" connection. The constructor registers handlers for
 * incoming message ids; these turn replies and pushes into PackUpdateVO lists, Hashtables or
 * static stores such as TreasureUtil.treasureStock and WarehouseUtil.warehouse, then announce the
 * result through PureMVC notifications. Most handlers act only when the ByteCode error code is
 * SUCCESS. Two pieces of state link separate calls: fromClick goes from sGetPackCellOpenInfo to
 * its reply, and PackUtil.OperData carries a currency-shortfall message from copperNotEnough to
 * sendRefrectMsg.
 */
using Proto;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using System.Collections;

namespace AssemblyCSharp
{
    /// <summary>
    /// PureMVC proxy registered under NAME, so other parts of the facade can retrieve it by that
    /// string.
    /// </summary>
    public class PackProxy : Proxy
    {

        /// <summary>
        /// Passed to the base constructor as the proxy name. It is a mutable static, so it must not
        /// change after the proxy is registered.
        /// </summary>
        public static string NAME = "PackProxy";
        /// <summary>
        /// Fetched once in the constructor. Every request in this class goes out through this
        /// connection.
        /// </summary>
        private IConnection con;
        /// <summary>
        /// Holds the latest fromClick value sent with a cell-open request. If a second request is
        /// sent before the first reply arrives, the reply reports the second value.
        /// </summary>
        private bool fromClick = false;

        /// <summary>
        /// Registers one listener per message id. No listener is removed anywhere in this class, so
        /// each handler stays bound for as long as MsgUtil keeps it.
        /// </summary>
        public PackProxy() : base(NAME)
        {
            con = ConnectionManager.getConnection("default");
            MsgUtil.addEventListener("51400101", rGetPackInfo);
            MsgUtil.addEventListener("51400102", rGetPackCellOpenInfo);
            MsgUtil.addEventListener("51400103", rOpenPackCell);
            MsgUtil.addEventListener("51400104", rPackSort);
            MsgUtil.addEventListener("51400106", rUsePackItem);
            MsgUtil.addEventListener("51400107", rDropPackItem);
            MsgUtil.addEventListener("51400110", rSellItem);
            // addPackItem and delPackItem are registered here, but they deserialize the body
            // without checking the error code, unlike the reply handlers above.
            MsgUtil.addEventListener("81400101", addPackItem);
            MsgUtil.addEventListener("81400102", delPackItem);
            MsgUtil.addEventListener("81400103", updateMoney);
            MsgUtil.addEventListener("51400134", saleAllSuccess);
            MsgUtil.addEventListener("51400115", rGetDailInfo);
            MsgUtil.addEventListener("51400116", rUseDail);
            MsgUtil.addEventListener("51400120", onChangeRoleName);
            //货币不足提示
            MsgUtil.addEventListener("81400109", copperNotEnough);
        }


        /// <summary>
        /// Stores the shortfall message in PackUtil.OperData before choosing a path, so
        /// sendRefrectMsg can read it either as the popup's confirm callback or when called
        /// directly.
        /// </summary>
        public void copperNotEnough(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto81400109 data = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto81400109)) as Proto81400109;
                PackUtil.OperData = data;
                // lack_copper decides both the text chosen here and money_type in sendRefrectMsg;
                // zero selects text 100581 and money type 0.
                int lack_copper = (int)data.lack_copper;
                int lack_bind_copper = (int)data.lack_bind_copper;
                int need_gold = data.need_gold;
                // Both branches give 1000, so the second format argument is need_gold * 1000; for
                // example, need_gold 3 gives 3000.
                int recently_hour = (lack_copper == 0) ? 1000 : 1000;
                string str = (lack_copper == 0) ? LanUtil.getValue(100581) : LanUtil.getValue(101213);
                // Text 101226 takes two placeholders, the gold needed and the derived amount, and
                // the shortfall-specific text is appended after it.
                string tipsContent = string.Format(LanUtil.getValue(101226), need_gold, (need_gold * recently_hour)) + str;
                bool nomoreTip = false;
                // The popup is skipped only when the "pack_copper_not_enough" entry exists and is
                // true. A missing entry and a false entry both show it.
                if (!(NoMoreTipsWindow.tipsDic2.TryGetValue("pack_copper_not_enough",out nomoreTip) && nomoreTip))
                {
                    NoMoreTipsWindow.boxShow = true;
                    // sendRefrectMsg is handed in as the confirm callback, so the request is sent
                    // only if the player confirms. The second callback is null.
                    NoMoreTipsWindow.showPopup("pack_copper_not_enough", tipsContent, sendRefrectMsg, null, LanUtil.getValue(100205), LanUtil.getValue(101227));
                    // Cleared only on the popup path. The auto-confirm path below leaves
                    // isPlayingSoulEffect as it was.
                    petUtils.isPlayingSoulEffect = false;
                }
                else
                {
                    // The player chose earlier not to be asked again, so the request is sent
                    // without showing anything.
                    sendRefrectMsg();
 
                }
            }
        }

        /// <summary>
        /// Builds Proto11400150 from the shortfall message saved in PackUtil.OperData. It does
        /// nothing if nothing was saved, and OperData itself is left unchanged.
        /// </summary>
        public void sendRefrectMsg()
        {
            if (PackUtil.OperData != null)
            {
                Proto81400109 data = PackUtil.OperData as Proto81400109;
                Proto11400150 fq = new Proto11400150();
                fq.gold = data.need_gold;
                // Mirrors the text choice in copperNotEnough: 0 when no copper is lacking, 1
                // otherwise.
                fq.money_type = (data.lack_copper == 0) ? 0 : 1;
                fq.recogn = (int)data.return_recogn;
                bool never_confirm = false;
                // never_confirm is written only when the entry exists. Otherwise the proto keeps
                // its default value.
                if (NoMoreTipsWindow.tipsDic2.TryGetValue("pack_copper_not_enough",out never_confirm))
                {
                    fq.never_confirm = never_confirm ? 1 : 0;
                }
                con.sendMsg(fq);
                // The entry is removed after each send. The next copperNotEnough therefore shows
                // the popup again, unless the entry is set to true once more before then.
                NoMoreTipsWindow.tipsDic2.Remove("pack_copper_not_enough");
            }


        }

        //服务器返回，暂不需要任何反应
        public void rRefrectMsg(object bc)
        {
        
        }

        /// <summary>
        /// Sends only the item index. The result comes back through rUseDail.
        /// </summary>
        public void sUseDail(int index)
        {
            Proto11400116 fq = new Proto11400116();
            fq.item_index = index;
            con.sendMsg(fq);
        }

        /// <summary>
        /// Turns prop_index from the reply into a zero-based value; for example, 3 becomes 2. The
        /// result is published through the AppFacade singleton rather than this proxy's own
        /// SendNotification.
        /// </summary>
        private void rUseDail(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto51400116 data = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51400116)) as Proto51400116;
                Hashtable obj = new Hashtable();
                obj["id"] = data.item_id;
                obj["count"] = data.item_amount;
                obj["propindex"] = data.prop_index - 1;
                AppFacade.getInstance().SendNotification("rUseDail", obj);
            }
        }

        /// <summary>
        /// Requests the contents behind one item index. The answer is handled by rGetDailInfo.
        /// </summary>
        public void sGetDailInfo(int index)
        {
            Proto11400115 fq = new Proto11400115();
            fq.item_index = index;
            con.sendMsg(fq);
        }

        /// <summary>
        /// Converts the reply's item_set into PackUpdateVOs. Each VO gets the same index, the
        /// reply's item_index read back from obj, not a per-item slot, and prop_index is made
        /// zero-based as in rUseDail.
        /// </summary>
        private void rGetDailInfo(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto51400115 data = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51400115)) as Proto51400115;
                PackUpdateVO uVO;
                Hashtable obj = new Hashtable();
                obj["itemIndex"] = data.item_index;
                obj["propIndex"] = data.prop_index - 1;
                List<PackUpdateVO> uList = new List<PackUpdateVO>();
                for (int i = 0; i < data.item_set.Count; i++)
                {
                    ProtoItem dData = data.item_set[i];
                    // The constructor's placeholder arguments are all overwritten by the
                    // assignments that follow.
                    uVO = new PackUpdateVO(0, 0, null, 0, 0);
                    uVO.index = (int)obj["itemIndex"];
                    uVO.id = dData.id.ToString();
                    uVO.count = dData.amount;
                    uVO.bind = dData.bind;
                    // Equipment data is attached only when the item carries it. Unlike updatePack,
                    // luckValue is not copied here.
                    if (dData.equipment != null)
                    {
                        PackEquipUpdateVO peuVO = new PackEquipUpdateVO();
                        peuVO.intensity_level = dData.equipment.refine_level;
                        peuVO.jewel_list = dData.equipment.jewel_lists;

                        peuVO.specialJewel = dData.equipment.special_jewels;
                        //洗练数值
                        SetEquipWashInfo(peuVO, dData.equipment);
                        uVO.equipData = peuVO;
                    }
                    uList.Add(uVO);
                }
                obj["itemList"] = uList;
                AppFacade.getInstance().SendNotification("rGetDailInfo", obj);
            }
        }
        /// <summary>
        /// The pack type chooses which branch of rGetPackInfo will handle the reply.
        /// </summary>
        public void sGetPackInfo(int packType)
        {
            Proto11400101 fq = new Proto11400101();
            fq.pack_type = packType;
            con.sendMsg(fq);
        }
        /// <summary>
        /// Routes a full pack snapshot by pack_type. Types 6, 5, 7 and 8 go to dedicated stores;
        /// every other type goes to updatePack, which raises a notification only for types 1 and 2.
        /// </summary>
        private void rGetPackInfo(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                // player data
                Proto51400101 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400101)) as Proto51400101;
                switch (data.pack_type)
                {
                    case 6:
                        setTreasureStockData(data);
                        break;
                    case 5:
                        setWarehouseData(data);
                        break;
                    case 7:
                        MountEquipUtil.setMountEquip(data);
                        break;
                    case 8:
                        setTreasureHuntStockData(data);
                        break;
                    default:
                        updatePack(data);
                        break;
                }
            }
        }
        /** 设置珍宝库存信息 */
        private void setTreasureStockData(Proto51400101 msg)
        {
            // Builds a dense table keyed 0 to pack_size-1, with null in empty slots, so every slot
            // key exists. For example, pack_size 4 with items at 0 and 2 gives keys 0 to 3, where
            // 1 and 3 hold null.
            var packData = new Hashtable();
            //顺序索引排列
            for (var i = 0; i < msg.pack_size; i++)
            {
                // Find returns the first item with this index. Later duplicates, and items whose
                // index is pack_size or higher, never enter the table.
                ProtoItem item = msg.item_list.Find(j => j.index == i);
                if (item == null)
                {
                    packData.Add(i, null);
                    continue;
                }
                // getType 1 becomes an EquipVO and 2 a props or instrument VO. Any other result
                // leaves the slot null.
                switch (ToolUtil.getType(item.id.ToString()))
                {
                    case 1:
                        EquipVO eVo = PackUtil.transToEquipVO(item, 6);
                        packData.Add(i, eVo);
                        break;
                    case 2:
                        //备用法宝
                        if (InstrumentUtil.isInstrument(item.id.ToString()))
                        {
                            InstrumentVO iVo = MoreUtil.PackVo(item.id.ToString()) as InstrumentVO;
                            // The pack type is stamped onto the VO. Because of the Find above,
                            // item.index always equals the slot key i.
                            iVo.packType = 6;
                            iVo.index = item.index;
                            iVo.counts = item.amount;
                            iVo.bind = item.bind;
                            if (item.ma_additionals != null)
                            {
                                iVo.additionalList = item.ma_additionals;
                            }
                            packData.Add(i, iVo);
                        }
                        else
                        {
                            PropsVO pVo = MoreUtil.PackVo(item.id.ToString()) as PropsVO;
                            pVo.packType = 6;
                            pVo.index = item.index;
                            pVo.counts = item.amount;
                            pVo.bind = item.bind;
                            packData.Add(i, pVo);
                        }
                        break;
                    default:
                        packData.Add(i, null);
                        break;
                }
            }
            // Replaces the whole static store instead of merging into it, then asks listeners to
            // re-sort.
            TreasureUtil.treasureStock = packData;
            this.SendNotification("sortTreasureStock");
        }
        /** 设置珍宝挑战库存信息 */
        private void setTreasureHuntStockData(Proto51400101 msg)
        {
            // Same dense slot table as setTreasureStockData, but stamped with pack type 8 and
            // without the instrument branch, so every type-2 item becomes a PropsVO.
            var packData = new Hashtable();
            //顺序索引排列
            for (var i = 0; i < msg.pack_size; i++)
            {
                ProtoItem item = msg.item_list.Find(j => j.index == i);
                if (item == null)
                {
                    packData.Add(i, null);
                    continue;
                }
                switch (ToolUtil.getType(item.id.ToString()))
                {
                    case 1:
                        EquipVO eVo = PackUtil.transToEquipVO(item, 8);
                        packData.Add(i, eVo);
                        break;
                    case 2:
                        PropsVO pVo = MoreUtil.PackVo(item.id.ToString()) as PropsVO;
                        pVo.packType = 8;
                        pVo.index = item.index;
                        pVo.counts = item.amount;
                        pVo.bind = item.bind;
                        packData.Add(i, pVo);
                        break;
                    default:
                        packData.Add(i, null);
                        break;
                }
            }
            // Replaces TreasureHuntUtil.treasureHuntStock as a whole before notifying
            // "sortTreasureHuntStock".
            TreasureHuntUtil.treasureHuntStock = packData;
            this.SendNotification("sortTreasureHuntStock");
        }
        /** 设置仓库信息 */
        private void setWarehouseData(Proto51400101 msg)
        {
            // Same dense slot table as the treasure stock, stamped with pack type 5. It sends no
            // notification; later type-5 add and delete pushes change this table in place through
            // PackListUtil in updateHandle.
            var packData = new Hashtable();
            //顺序索引排列
            for (var i = 0; i < msg.pack_size; i++)
            {
                ProtoItem item = msg.item_list.Find(j => j.index == i);
                if (item == null)
                {
                    packData.Add(i, null);
                    continue;
                }
                switch (ToolUtil.getType(item.id.ToString()))
                {

                    case 1:
                        EquipVO eVo = PackUtil.transToEquipVO(item, 5);
                        packData.Add(i, eVo);
                        break;
                    case 2:
                        //备用法宝
                        if (InstrumentUtil.isInstrument(item.id.ToString()))
                        {
                            InstrumentVO iVo = MoreUtil.PackVo(item.id.ToString()) as InstrumentVO;
                            iVo.packType = 5;
                            iVo.index = item.index;
                            iVo.counts = item.amount;
                            iVo.bind = item.bind;
                            if (item.ma_additionals != null)
                            {
                                iVo.additionalList = item.ma_additionals;
                            }
                            packData.Add(i, iVo);
                        }
                        else
                        {

                            PropsVO pVo = MoreUtil.PackVo(item.id.ToString()) as PropsVO;
                            pVo.packType = 5;
                            pVo.index = item.index;
                            pVo.counts = item.amount;
                            pVo.bind = item.bind;
                            packData.Add(i, pVo);
                        }
                        break;
                    default:
                        packData.Add(i, null);
                        break;
                }
            }
            // Replaces the warehouse table as a whole, so any slots not in this snapshot become
            // null.
            WarehouseUtil.warehouse = packData;
        }

        /// <summary>
        /// Handles the remaining pack types. Unlike the stock tables it keeps only occupied slots,
        /// each VO carrying its own index, and sends pack_size separately as packCount.
        /// </summary>
        private void updatePack(Proto51400101 msg)
        {
            PackUpdateVO uVO;
            Hashtable obj = new Hashtable();
            obj["packType"] = msg.pack_type;
            obj["packCount"] = msg.pack_size;
            List<PackUpdateVO> uList = new List<PackUpdateVO>();
            for (int i = 0; i < msg.item_list.Count; i++)
            {
                ProtoItem dData = msg.item_list[i];
                uVO = new PackUpdateVO(0, 0, null, 0, 0);
                // Read back through an (int) unboxing cast, which requires pack_type to be stored
                // as an int.
                uVO.packType = (int)obj["packType"];
                uVO.index = dData.index;
                uVO.id = dData.id.ToString();
                uVO.count = dData.amount;
                uVO.bind = dData.bind;
                uVO.new_tag = dData.new_tag;
                if (dData.equipment != null)
                {
                    PackEquipUpdateVO peuVO = new PackEquipUpdateVO();
                    peuVO.intensity_level = dData.equipment.refine_level;
                    peuVO.jewel_list = dData.equipment.jewel_lists;

                    peuVO.specialJewel = dData.equipment.special_jewels;
                    peuVO.luckValue = dData.equipment.luck_value;
                    //洗练数值
                    SetEquipWashInfo(peuVO, dData.equipment);
                    uVO.equipData = peuVO;
                    // Only pack type 2 equipment gets a ProtoSuit, built from the item's
                    // configuration VO: count 1, inactive, level from use_lvl, and suit type from
                    // IntensifyUtil.
                    if (uVO.packType == 2)
                    {
                        ProtoSuit suit = new ProtoSuit();
                        ToolVO toolVO = MoreUtil.PackVo(uVO.id);
                        suit.color = toolVO.color;
                        suit.count = 1;
                        suit.is_active = 0;
                        suit.level = toolVO.use_lvl;
                        suit.suit_type = IntensifyUtil.GetPropertyType(toolVO.id.ToString());
                        uVO.suit = suit;
                    }
                }
                if (dData.ma_additionals != null)
                {
                    uVO.additionalList = dData.ma_additionals;
                }
                uList.Add(uVO);
            }
            obj["itemList"] = uList;
            // Only types 1 and 2 produce notifications. Type 1 also attaches msg.suit_info; type 2
            // sends "UpdatePackList" followed by a bare "rGetPackInfo".
            switch ((int)obj["packType"])
            {
                case 1:
                    obj["suit"] = msg.suit_info;
                    this.SendNotification("UpdateBodyEquipList", obj);
                    break;
                case 2:
                    this.SendNotification("UpdatePackList", obj);
                    this.SendNotification("rGetPackInfo");
                    break;

            }
        }
        /// <summary>
        /// Copies four groups of polish data into a new EquipWashInfo. The Add calls require
        /// currWashInfo, singleWashInfo and batchWashInfo to exist once it is constructed, and
        /// base_polish and extras_attr must be present on the proto.
        /// </summary>
        private void SetEquipWashInfo(PackEquipUpdateVO equip, ProtoEquip data)
        {
            equip.washInfo = new EquipWashInfo();
            equip.washInfo.processValue = data.base_polish.process_value;
            //当前洗练
            for (int i = 0; i < data.base_polish.cur_polish_info.equip_polish_info.Count; i++)
            {
                EquipWashGroupVO itemVo = new EquipWashGroupVO();
                itemVo.attribute_type = data.base_polish.cur_polish_info.equip_polish_info[i].attr_type;
                itemVo.color = data.base_polish.cur_polish_info.equip_polish_info[i].color;
                itemVo.currPro = data.base_polish.cur_polish_info.equip_polish_info[i].cur_value;
                itemVo.index = data.base_polish.cur_polish_info.equip_polish_info[i].lock_index;
                itemVo.maxPro = data.base_polish.cur_polish_info.equip_polish_info[i].max_value;

                equip.washInfo.currWashInfo.Add(itemVo);

            }
            //单次洗练
            for (int j = 0; j < data.base_polish.single_polish_info.equip_polish_info.Count; j++)
            {
                EquipWashGroupVO itemVo = new EquipWashGroupVO();
                itemVo.attribute_type = data.base_polish.single_polish_info.equip_polish_info[j].attr_type;
                itemVo.color = data.base_polish.single_polish_info.equip_polish_info[j].color;
                itemVo.currPro = data.base_polish.single_polish_info.equip_polish_info[j].cur_value;
                itemVo.index = data.base_polish.single_polish_info.equip_polish_info[j].lock_index;
                itemVo.maxPro = data.base_polish.single_polish_info.equip_polish_info[j].max_value;

                equip.washInfo.singleWashInfo.Add(itemVo);

            }
            //来回洗历史
            for (int k = 0; k < data.base_polish.batch_polish_info.Count; k++)
            {
                List<EquipWashGroupVO> singleHistory = new List<EquipWashGroupVO>();
                for (int l = 0; l < data.base_polish.batch_polish_info[k].equip_polish_info.Count; l++)
                {
                    EquipWashGroupVO itemVo = new EquipWashGroupVO();
                    itemVo.attribute_type = data.base_polish.batch_polish_info[k].equip_polish_info[l].attr_type;
                    itemVo.color = data.base_polish.batch_polish_info[k].equip_polish_info[l].color;
                    itemVo.currPro = data.base_polish.batch_polish_info[k].equip_polish_info[l].cur_value;
                    itemVo.index = data.base_polish.batch_polish_info[k].equip_polish_info[l].lock_index;
                    itemVo.maxPro = data.base_polish.batch_polish_info[k].equip_polish_info[l].max_value;

                    singleHistory.Add(itemVo);

                }
                equip.washInfo.batchWashInfo.Add(singleHistory);

            }
            //神装洗练
            equip.superInfo = new List<EquipWashGroupVO>();
            for (int m = 0; m < data.extras_attr.equip_polish_info.Count; m++)
            {
                EquipWashGroupVO itemVo = new EquipWashGroupVO();
                itemVo.attribute_type = data.extras_attr.equip_polish_info[m].attr_type;
                itemVo.color = data.extras_attr.equip_polish_info[m].color;
                itemVo.currPro = data.extras_attr.equip_polish_info[m].cur_value;
                itemVo.index = data.extras_attr.equip_polish_info[m].lock_index;
                // Looks up the key path "13.ex_proper_data." plus the attribute type; for example,
                // attribute_type 4 gives "13.ex_proper_data.4".
                List<object> temoArr = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "13.ex_proper_data." + itemVo.attribute_type) as List<object>;

                // When the path resolves, element 0 gives the minimum and element 1 the maximum.
                // Otherwise minPro and maxPro keep their defaults.
                if (temoArr != null)
                {
                    itemVo.minPro = Convert.ToInt32(temoArr[0]);
                    itemVo.maxPro = Convert.ToInt32(temoArr[1]);
                }
                equip.superInfo.Add(itemVo);
            }
        }
        /// <summary>
        /// The Hashtable must hold packType and index as int and fromClick as bool. A missing key
        /// makes the unboxing cast throw before anything is sent.
        /// </summary>
        public void sGetPackCellOpenInfo(object data)
        {
            Hashtable hash = data as Hashtable;
            Proto11400102 fq = new Proto11400102();
            fq.pack_type = (int)hash["packType"];
            fq.index = (int)hash["index"];
            // Saved before sending so that rGetPackCellOpenInfo can echo it back with the reply.
            fromClick = (bool)hash["fromClick"];
            con.sendMsg(fq);
        }
        /// <summary>
        /// Repackages the cell-open cost, the time left and total, and the added exp, together with
        /// the remembered fromClick flag.
        /// </summary>
        private void rGetPackCellOpenInfo(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto51400102 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400102)) as Proto51400102;
                Hashtable obj = new Hashtable();
                obj["index"] = data.index;
                obj["fromClick"] = fromClick;
                obj["goldCost"] = data.gold_cost;
                obj["leftTime"] = data.left_time;
                obj["totalTime"] = data.total_time;
                obj["addexp"] = data.add_exp;
                this.SendNotification("rGetPackCellOpenInfo", obj);
            }
        }

        /// <summary>
        /// Needs packType and index as int in the Hashtable, like sGetPackCellOpenInfo.
        /// </summary>
        public void sOpenPackCell(object data)
        {
            Hashtable hash = data as Hashtable;
            Proto11400103 fq = new Proto11400103();
            fq.pack_type = (int)hash["packType"];
            fq.index = (int)hash["index"];
            con.sendMsg(fq);
        }
        /// <summary>
        /// The new pack size is written into PackListUtil before the notification, so listeners
        /// read the updated count.
        /// </summary>
        private void rOpenPackCell(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto51400103 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400103)) as Proto51400103;
                PackListUtil.getInstance().packCounts = data.pack_size;
                this.SendNotification("rOpenPackCell");
            }
        }
        /// <summary>
        /// rPackSort takes no action on either outcome.
        /// </summary>
        public void sPackSort(int packType)
        {
            Proto11400104 fq = new Proto11400104();
            fq.pack_type = packType;
            con.sendMsg(fq);
        }
        private void rPackSort(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
            }
        }

        public void sCombinePackItem(object obj)
        {
        }
        private void rCombinePackItem(object evt)
        {
        }
        /// <summary>
        /// amount defaults to 1 when the caller gives no "counts" entry.
        /// </summary>
        public void sUsePackItem(object data)
        {
            Hashtable obj = data as Hashtable;
            Proto11400106 fq = new Proto11400106();
            fq.pack_type = (int)obj["packType"];
            fq.index = (int)obj["index"];
            if (obj.ContainsKey("counts"))
            {
                fq.amount = (int)obj["counts"];
            }
            else
            {
                fq.amount = 1;
            }
           
            con.sendMsg(fq);
        }
        /// <summary>
        /// The notification goes out first. The used item is then looked up in the bag by item_id,
        /// and a PropsVO of type 3002 plays SpiritBeastAnimation with its model string.
        /// </summary>
        private void rUsePackItem(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto51400106 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400106)) as Proto51400106;
                this.SendNotification("rUsePackItem");
                // The as-cast yields null for VOs that are not PropsVO, which the null check below
                // covers.
                PropsVO vo = PackListUtil.getInstance().getVoInBag(data.item_id.ToString()) as PropsVO;
                if (vo!=null &&vo.type==3002)
                {
                    string des = vo.model;
                    SpiritBeastAnimation.Instance.Show(1, des, null);
                }
                
            }
            else
            {
            }
        }

        private void disposeEffect()
        {
        }

        /// <summary>
        /// Needs packType and index as int. rDropPackItem takes no action on either outcome.
        /// </summary>
        public void sDropPackItem(object data)
        {
            Hashtable hash = data as Hashtable;
            Proto11400107 fq = new Proto11400107();
            fq.pack_type = (int)hash["packType"];
            fq.index = (int)hash["index"];
            con.sendMsg(fq);
        }
        private void rDropPackItem(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
            }
            else
            {
            }
        }
        public void sSplitPackItem(object obj)
        {
        }
        private void rSplitPackItem(object evt)
        {
        }
        public void sLockItem(object data)
        {
        }
        private void rLockItem(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads the key "count", not the "counts" key that sUsePackItem uses, and has no default
        /// amount.
        /// </summary>
        public void sSellItem(object data)
        {
            Hashtable obj = data as Hashtable;
            Proto11400110 fq = new Proto11400110();
            fq.pack_type = (int)obj["packType"];
            fq.index = (int)obj["index"];
            fq.amount = (int)obj["count"];
            con.sendMsg(fq);

        }
        /// <summary>
        /// On success it refreshes the buy-back list, empties the sell-all selection and sends
        /// onBagSelected with -1.
        /// </summary>
        private void rSellItem(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                this.SendNotification("rSellItem");
                this.SendNotification("sBuybackList");
                PackUtil.getInstance().allSaleList.Clear();
                AppFacade.getInstance().SendNotification("onBagSelected", -1);
            }
            else
            {
            }
        }

        /// <summary>
        /// Sends one pair per entry of allSaleList: slot index as obj_id and count as obj_value. An
        /// empty selection sends an empty goods_list. The selection is cleared only in
        /// saleAllSuccess, so a failed reply leaves it in place.
        /// </summary>
        public void sSellAll()
        {
            Proto11400134 pd = new Proto11400134();
            ProtoPairObj pInfo;
            foreach (var pair in PackUtil.getInstance().allSaleList)
            {
                pInfo = new ProtoPairObj();
                pInfo.obj_id = Convert.ToInt32(pair.Value.index);
                pInfo.obj_value = pair.Value.counts;
                pd.goods_list.Add(pInfo);
            }
            con.sendMsg(pd);
        }

        #region  改名字
        /// <summary>
        /// The reply arrives in onChangeRoleName.
        /// </summary>
        public void changeRoleName(int index, string name)
        {
            Proto11400120 pd = new Proto11400120();
            pd.index = index;
            pd.name = name;
            con.sendMsg(pd);
        }
        #endregion

        /// <summary>
        /// Handles item-added pushes without checking the error code. Pack type 7 goes to
        /// MountEquipUtil; every other type becomes PackUpdateVOs passed to updateHandle as ADD.
        /// </summary>
        private void addPackItem(object evt)
        {
            Proto81400101 pool = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400101)) as Proto81400101;
            if (pool.pack_type == 7)
            {
                MountEquipUtil.putOnMountEquip(pool.pack_item_list);
            }
            else
            {
                Hashtable obj = new Hashtable();
                PackUpdateVO uVO;
                List<PackUpdateVO> uList = new List<PackUpdateVO>();
                obj["packType"] = pool.pack_type;
                Hashtable InsHash = new Hashtable();
                // Tracks the strongest instrument force seen so far in this message, seeded from
                // the equipped instrument of the same kind.
                double maxForce = 0;
                for (int i = 0; i < pool.pack_item_list.Count; i++)
                {
                    ProtoItem item = pool.pack_item_list[i];
                    uVO = new PackUpdateVO(0, 0, null, 0, 0);
                    uVO.packType = pool.pack_type;
                    uVO.index = item.index;
                    uVO.id = item.id.ToString();
                    uVO.count = item.amount;
                    uVO.bind = item.bind;
                    uVO.new_tag = item.new_tag;
                    if (item.equipment != null)
                    {
                        PackEquipUpdateVO peuVO = new PackEquipUpdateVO();
                        peuVO.intensity_level = item.equipment.refine_level;
                        peuVO.jewel_list = item.equipment.jewel_lists;
                        peuVO.specialJewel = item.equipment.special_jewels;
                        peuVO.luckValue = item.equipment.luck_value;
                        uVO.equipData = peuVO;
                        //洗练数值
                        SetEquipWashInfo(peuVO, item.equipment);
                        // Here a suit is built for pack types 2 and 5, while updatePack builds one
                        // only for type 2.
                        if (uVO.packType == 2 || pool.pack_type == 5)
                        {
                            ProtoSuit suit = new ProtoSuit();
                            ToolVO toolVO = MoreUtil.PackVo(uVO.id);
                            suit.color = toolVO.color;
                            suit.count = 1;
                            suit.is_active = 0;
                            suit.level = toolVO.use_lvl;
                            suit.suit_type = IntensifyUtil.GetPropertyType(toolVO.id.ToString());
                            uVO.suit = suit;
                        }
                    }
                    if (item.ma_additionals != null)
                    {
                        uVO.additionalList = item.ma_additionals;
                        if (pool.pack_type == 2 && uVO.additionalList.Count > 0)
                        {
                            // Takes the single character at position 7 of the id as the kind, so
                            // the id must be at least 8 characters long.
                            string insType = uVO.id.Substring(7, 1);
                            List<int> equipInsAdds = new List<int>();
                            // When several equipped instruments share the kind, the last match
                            // wins.
                            for (int j = 0; j < PlayerData.getInstance().data.instrumentList.Count; j++)
                            {
                                if (insType == PlayerData.getInstance().data.instrumentList[j].type.ToString().Substring(7, 1))
                                {
                                    equipInsAdds = PlayerData.getInstance().data.instrumentList[j].additionals;
                                }
                            }
                            // Seeding happens once, while maxForce is still 0; after that, items
                            // compare against the running maximum.
                            if (equipInsAdds.Count > 0 && maxForce == 0)
                            {
                                maxForce = InstrumentUtil.GetItemForce(Convert.ToInt32(insType), equipInsAdds);
                            }
                            double currForce = InstrumentUtil.GetItemForce(Convert.ToInt32(insType), uVO.additionalList);
                            // The comparison is strict, so on a tie the earlier item is kept. For
                            // example, with equipped force 100 and new items at 90, 120 and 110,
                            // InsHash ends up pointing at the 120 item.
                            if (currForce > maxForce)
                            {
                                maxForce = currForce;
                                InsHash["id"] = uVO.id;
                                InsHash["index"] = uVO.index;
                                InsHash["bing"] = uVO.bind;
                            }
                        }
                    }
                    // Every item added to pack type 2 is reported to NewBieUtil, whether or not it
                    // is equipment.
                    if (pool.pack_type == 2)
                    {
                        NewBieUtil.GetPackItem(uVO.id);
                    }
                    uList.Add(uVO);
                }
                obj["itemList"] = uList;
                // ShowInstrumentNew is sent only if some new instrument beat the running maximum.
                // getDirectThing is called for every non-7 push.
                updateHandle(obj, UpdateConfig.ADD);
                if (InsHash.Count > 0) this.SendNotification("ShowInstrumentNew", InsHash);
                NewBieUtil.getDirectThing();
            }
        }

        /// <summary>
        /// Deletion pushes carry only slot index and amount, so the VO's id stays at the
        /// constructor value. Pack type 7 goes to MountEquipUtil instead.
        /// </summary>
        private void delPackItem(object evt)
        {
            Proto81400102 pool = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400102)) as Proto81400102;

            if (pool.pack_type == 7)
            {
                MountEquipUtil.getOffMountEquip(pool.del_item_list);
            }
            else
            {

                Hashtable obj = new Hashtable();
                PackUpdateVO uVO;
                List<PackUpdateVO> uList = new List<PackUpdateVO>();
                obj["packType"] = pool.pack_type;
                for (int i = 0; i < pool.del_item_list.Count; i++)
                {
                    ProtoDelItem item = pool.del_item_list[i];
                    uVO = new PackUpdateVO(0, 0, null, 0, 0);
                    uVO.packType = (int)obj["packType"];
                    uVO.index = item.del_index;
                    uVO.count = item.del_amount;
                    uList.Add(uVO);
                }
                obj["itemList"] = uList;
                updateHandle(obj, UpdateConfig.DEL);
            }
        }
        /// <summary>
        /// On success it shows text 110463, closes the rename popup and schedules refresh through
        /// the default FrameTimerManager instead of calling it at once.
        /// </summary>
        private void onChangeRoleName(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(110463));
                ChangeNamePopUp.getInstance().destroy();
                FrameTimerManager.getInstance("default").add(30, 1, refresh, null, -1);
            }
        }
        /// <summary>
        /// Asks listeners to reload role data once the timer fires.
        /// </summary>
        private void refresh()
        {
            this.SendNotification("refreshRoleData");
        }
        /// <summary>
        /// Wraps a delta list in an UpdateVO and picks a notification name from the pack type. Type
        /// 5 also updates WarehouseUtil.warehouse through PackListUtil first, 5 and 6 share one
        /// name, and any other type, such as 4, sends nothing.
        /// </summary>
        private void updateHandle(Hashtable obj, string type)
        {
            UpdateVO upAo = new UpdateVO(type);
            upAo.uList = obj["itemList"] as List<PackUpdateVO>;
            upAo.source = (int)obj["packType"];
            upAo.count = (obj["itemList"] as List<PackUpdateVO>).Count;
            upAo.type = type;
            string notiName = null;
            switch ((int)obj["packType"])
            {
                case 1:
                    notiName = "UpdateBodyEquip";
                    break;
                case 2:
                    notiName = "UpdatePackItem";
                    break;
                case 3:
                    notiName = "UpdateFashionItem";
                    break;
                case 5:
                    PackListUtil.getInstance().update(upAo, WarehouseUtil.warehouse);
                    notiName = "UpdateWarehoueItem";
                    break;
                case 6:
                    notiName = "UpdateWarehoueItem";
                    break;
                case 8:
                    notiName = "UpdateTreasureHuntItem";
                    break;
            }

            if (notiName != null) this.SendNotification(notiName, upAo);
        }

 
        

        /// <summary>
        /// Copies ten currency fields. st_score, honor and morale are cast to int, and morale is
        /// stored in the medal field. UpdateMoney is sent only after all fields are written.
        /// </summary>
        private void updateMoney(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto81400103 data = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400103)) as Proto81400103;
                PlayerData.getInstance().data.moneyData.gold = data.gold;
                PlayerData.getInstance().data.moneyData.bind_gold = data.bind_gold;
                PlayerData.getInstance().data.moneyData.copper = data.copper;
                PlayerData.getInstance().data.moneyData.bind_coppper = data.bind_copper;
                PlayerData.getInstance().data.moneyData.score = data.activity_score;
                PlayerData.getInstance().data.moneyData.exploit = data.exploit;
                PlayerData.getInstance().data.moneyData.reputation = data.reputation;
                PlayerData.getInstance().data.moneyData.treasureScore = (int)data.st_score;
                PlayerData.getInstance().data.moneyData.honor = (int)data.honor;
                PlayerData.getInstance().data.moneyData.medal = (int)data.morale;
                SendNotification("UpdateMoney");
            }
        }
        /// <summary>
        /// On success it clears the sell-all selection, resets the bag selection to -1, shows text
        /// 110030 and refreshes the buy-back list.
        /// </summary>
        private void saleAllSuccess(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                PackUtil.getInstance().allSaleList.Clear();
                AppFacade.getInstance().SendNotification("onBagSelected", -1);
                OperateAlert.getInstance().show(LanUtil.getValue(110030));
                AppFacade.getInstance().SendNotification("sBuybackList");
            }
        }

        /// <summary>
        /// Sends only the slot index. No handler for a reply is registered in this class.
        /// </summary>
        internal void sOpenPackItemTips(int index)
        {
            Proto11400153 data = new Proto11400153();
            data.index = index;
            con.sendMsg(data);
        }
    }
}
