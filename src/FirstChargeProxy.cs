/*
 * Connects the first-charge feature to the server connection and the PureMVC facade. The
 * constructor takes the connection named "default" and subscribes four message handlers. The two
 * send methods push body-less BaseCmd requests. Each handler drops replies whose error code is
 * nonzero, unpacks the body where it has one, and re-broadcasts the result as a facade
 * notification.
 */
using System.Collections;

using AssemblyCSharp;
using PureMVC.Patterns;

using Proto;
public class FirstChargeProxy : Proxy
{
		public static string NAME = "FirstChargeProxy";
        IConnection con;
		/// <summary>
		/// Handlers are bound here, so no reply is handled until this proxy has been constructed.
		/// </summary>
		public FirstChargeProxy() : base(NAME)
		{
            con = ConnectionManager.getConnection("default");

            #region 协议监听

            MsgUtil.addEventListener("51401801", rGetChargeInfo);
            MsgUtil.addEventListener("51401802", rGetChargeAward);
            MsgUtil.addEventListener("81401801", GetIconStatue);
            MsgUtil.addEventListener("81401802", GetAwardStatue);
            
            #endregion
		}
        #region Send
        public void sGetChargeInfo()
        {
            BaseCmd cmd = new BaseCmd(11401801);
            con.sendMsg<BaseCmd>(cmd);
        }
        public void sGetChargeAward()
        {
            BaseCmd cmd = new BaseCmd(11401802);
            con.sendMsg<BaseCmd>(cmd);
        }
        #endregion
        #region Receive
        void rGetChargeInfo(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == 0)
            {
                // The three fields are repacked under the keys weapon, hasAward and award.
                // FirstChargeWindow.SetData reads exactly these keys, so renaming one side breaks
                // the other.
                Proto51401801 data = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51401801)) as Proto51401801;
                Hashtable htbl = new Hashtable();
                htbl["weapon"] = data.display_item;
                htbl["hasAward"] = data.has_awards;
                htbl["award"] = data.awards_item;
                AppFacade.getInstance().SendNotification("rGetChargeInfo",htbl);
            }
        }
        void rGetChargeAward(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == 0)
            {
                AppFacade.getInstance().SendNotification("RGetChargeAward");
            }
        }
        void GetIconStatue(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == 0)
            {
                Proto81401801 data = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto81401801)) as Proto81401801;
                // A nonzero is_start opens the FirstCharge entry and zero closes it; the raw value
                // is still sent with ChargeStatue.
                MainWinUtil.OpenFunction("FirstCharge", data.is_start != 0);
                AppFacade.getInstance().SendNotification("ChargeStatue",data.is_start);
            }
        }
        void GetAwardStatue(object bc)
        {
            if (((ByteCode)bc).getErrorCode() == 0)
            {
                AppFacade.getInstance().SendNotification("HasChargeAward");
            }
        }
        #endregion
    }
