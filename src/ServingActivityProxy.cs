/*
 * Client-side network layer for serving activities, limited sales and a panic-buy shop. The
 * constructor takes the default connection and registers one handler per incoming message id. Each
 * s-method builds a request proto and sends it. Each handler ignores replies whose error code is
 * not SUCCESS, unserializes the body, and then either broadcasts a facade notification or calls
 * the matching open window. Windows are found by priority through getOpenedSAWin, so replies for
 * windows that are not open are dropped, and priority 6 is sent to limited-sale notifications
 * instead.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

    public class ServingActivityProxy : Proxy
    {
        IConnection con;

        public ServingActivityProxy()
            : base(NAME)
        {
            // con is assigned only here, and every send method relies on it.
            con = ConnectionManager.getConnection("default");
            MsgUtil.addEventListener("51400007", new MsgUtil.funcDelegate(rOpenActivity));
            MsgUtil.addEventListener("51400008", new MsgUtil.funcDelegate(rDrawActivity));
            MsgUtil.addEventListener("51400009", new MsgUtil.funcDelegate(rGetActivityPanelInfo));
            MsgUtil.addEventListener("80400108", new MsgUtil.funcDelegate(showButtonsTips));//(是否需要重刷数据)
            MsgUtil.addEventListener("80400100", new MsgUtil.funcDelegate(ShowIcon));
            MsgUtil.addEventListener("50101301", new MsgUtil.funcDelegate(rPanicInfo));
            MsgUtil.addEventListener("50101302", new MsgUtil.funcDelegate(rPanicBuy));
            MsgUtil.addEventListener("50100101", new MsgUtil.funcDelegate(rGetServerFlag));

            // These three ids drive the limited-sale feature, whose state lives in the limitedSale
            // function flag and ServingActivityUtil.limitedSaleAward.
            MsgUtil.addEventListener("51400013", new MsgUtil.funcDelegate(rDrawLimitedSale));
            MsgUtil.addEventListener("80400117", new MsgUtil.funcDelegate(aShowLimitedSaleIcon));
            MsgUtil.addEventListener("80400118", new MsgUtil.funcDelegate(aLimitedSaleAward));
        }

        private void rDrawLimitedSale(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
            {
                var proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51400013)) as Proto51400013;
                // A result of 0 passes true to OpenFunction and any other result passes false; the
                // icon notification follows in both cases.
                MainWinUtil.OpenFunction("limitedSale", proto.result == 0);
                AppFacade.getInstance().SendNotification("aShowLimitedSaleIcon");
            }
        }

        public void sDrawLimitedSale(int id)
        {
            var proto = new Proto11400013();
            proto.act_index = id;
            con.sendMsg<Proto11400013>(proto);
        }

        private void aShowLimitedSaleIcon(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
            {
                var proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400117)) as Proto80400117;
                // OpenFunction gets true only for open == 1. open == 0 also sends a menuOpen close
                // request for the limitedSale module, and any other value sends neither.
                MainWinUtil.OpenFunction("limitedSale", proto.open == 1);
                AppFacade.getInstance().SendNotification("aShowLimitedSaleIcon");
                if (proto.open == 0)
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("limitedSale", 0, ModuleParam.ACTION_CLOSE, null));
            }
        }
        private void aLimitedSaleAward(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
            {
                var proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400118)) as Proto80400118;
                // The flag is kept in ServingActivityUtil for later readers and is also broadcast
                // to listeners that are already showing.
                ServingActivityUtil.limitedSaleAward = proto.has_award == 1;
                AppFacade.getInstance().SendNotification("aSHowLimitedSaleAward", proto.has_award == 1);
            }
        }


        //一战成名(提问成功，执行冷却响应)
        public void askFlower()
        {
            // askFlowerWinType is the priority saved by ServingActivityUtil.setAskFlowerWinType;
            // nothing happens when that window is not open.
            if (getOpenedSAWin(ServingActivityUtil.askFlowerWinType) != null)
                getOpenedSAWin(ServingActivityUtil.askFlowerWinType).coolDown();
        }
        //一战成名(重刷界面)
        private void showButtonsTips(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto80400108 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400108)) as Proto80400108;
                // Each notify entry goes to the window for its own priority, so one message can
                // refresh several windows.
                for (int i = 0; i < proto.notify_list.Count; i++)
                {
                    var actt = proto.notify_list[i];
                    if (getOpenedSAWin(actt.priority) != null)
                        getOpenedSAWin(actt.priority).showButtonsTips(actt.act_index);
                }
            }
        }

        //图标下载
        private void ShowIcon(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
            {
                var proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80400100)) as Proto80400100;
                List<int> list = new List<int>();
                for (int i = 0; i < proto.icon_type.Count; i++)
                {
                    var pair = proto.icon_type[i];
                    // A non-zero obj_value takes precedence over obj_id: pair (3, 0) adds 3 and
                    // pair (3, 7) adds 7.
                    int index = pair.obj_value != 0 ? pair.obj_value : pair.obj_id;
                    list.Add(index);
                }
                AppFacade.getInstance().SendNotification("ShowIcon", list);
            }
        }

        #region
        //请求冲杀枪械抢购信息
        private void rPanicInfo(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
            {
                var proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto50101301)) as Proto50101301;
                AppFacade.getInstance().SendNotification("rPanicInfo", proto);
            }
        }

        //抢购枪械成功
        private void rPanicBuy(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
            {
                // The purchase reply body is not read; instead the shop info is requested again,
                // and it arrives through rPanicInfo.
                sPanicInfo();
            }
        }

        //请求冲杀枪械抢购信息
        public void sPanicInfo()
        {
            var proto = new BaseCmd(10101301);
            con.sendMsg<BaseCmd>(proto);
        }

        //抢购枪械
        public void sPanicBuy(ToolVO vo)
        {
            var proto = new Proto10101302();
            // vo.id must be a decimal integer string, or int.Parse throws before anything is sent.
            proto.item_id = int.Parse(vo.id);
            proto.item_num = vo.counts;
            con.sendMsg<Proto10101302>(proto);
        }
        #endregion

        //请求开启活动
        internal void sOpenActivity(int id)
        {
            var proto = new Proto11400007();
            proto.act_index = id;
            // Id 1041 is sent as first_type with act_index 0; every other id goes in act_index
            // unchanged.
            if (proto.act_index == 1041)
            {
                proto.first_type = proto.act_index;
                proto.act_index = 0;
            }
            con.sendMsg<Proto11400007>(proto);
        }

        //请求领取奖励
        internal void sDrawActivityAward(object body)
        {
            var hashData = body as Hashtable;
            var proto = new Proto11400008();
            // The hashtable needs act_index and reward_index holding boxed ints; a missing key or
            // another numeric type makes the unboxing cast throw. reward_num is always sent as 0.
            proto.act_index = (int)hashData["act_index"];
            proto.reward_index = (int)hashData["reward_index"];
            proto.reward_num = 0;
            con.sendMsg<Proto11400008>(proto);
        }

        //请求活动信息
        internal void sGetAllActivityPanelInfo(int body)
        {
            var proto = new Proto11400009();
            proto.priority = body;
            con.sendMsg<Proto11400009>(proto);
        }

        private void rOpenActivity(object evt)
        {
            if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS) return;
            var proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400007)) as Proto51400007;

            // Priority 6 equals ServingActivityUtil.LIMITED_SALE and goes to limited-sale
            // listeners instead of a window.
            if (proto.act_detail.priority == 6)
                AppFacade.getInstance().SendNotification("rLimitedSaleInfo", proto.act_detail);
            else if (getOpenedSAWin(proto.act_detail.priority) != null)
                getOpenedSAWin(proto.act_detail.priority).setPanelInfo(proto.act_detail);
        }

        private void rDrawActivity(object evt)
        {
            if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS) return;
            var proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400008)) as Proto51400008;
        }

        private void rGetActivityPanelInfo(object evt)
        {
            if (((ByteCode)evt).getErrorCode() != ErrorCode.SUCCESS) return;

            var proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400009)) as Proto51400009;
            // An empty list is ignored. The first entry's priority alone picks where the whole
            // reply goes.
            if (proto.act_list.Count == 0) return;
            if (proto.act_list[0].priority == 6)
                SendNotification("sOpenActivity", proto.act_list[0].act_index);
            else if (getOpenedSAWin(proto.act_list[0].priority) != null)
                getOpenedSAWin(proto.act_list[0].priority).setActivityButtonsInfo(proto);

        }

        /// <summary>
        /// Maps priorities 1 to 5 to their window singletons. Returns null for any other priority
        /// or when that window is not open.
        /// </summary>
        private ServingActivityBaseWindow getOpenedSAWin(int type)
        {
            ServingActivityBaseWindow win = null;

            switch (type)
            {
                case 1:
                    if (OpenSAWindow.isOpen())
                        win = OpenSAWindow.getInstance();
                    break;
                case 2:
                    if (CombineSAWindow.isOpen())
                        win = CombineSAWindow.getInstance();
                    break;
                case 3:
                    if (SpanSAWindow.isOpen())
                        win = SpanSAWindow.getInstance();
                    break;
                case 4:
                    if (DailySAWindow.isOpen())
                        win = DailySAWindow.getInstance();
                    break;
                case 5:
                    if (FestivalSAWindow.isOpen())
                        win = FestivalSAWindow.getInstance();
                    break;
            }

            return win;
        }

        public void sGetServerFlag()
        {
            var proto = new BaseCmd(10100101);
            con.sendMsg<BaseCmd>(proto);
        }

        private void rGetServerFlag(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
            {
                var proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto50100101)) as Proto50100101;
                AppFacade.getInstance().SendNotification("rGetServerFlag", proto.server_flag);
            }
        }

        /// <summary>
        /// new hides the base Proxy NAME. The constructor's base(NAME) reads this static, which is
        /// set before any instance is built, so the proxy registers as ServingActivityProxy.
        /// </summary>
        public new static string NAME = "ServingActivityProxy";
    }
