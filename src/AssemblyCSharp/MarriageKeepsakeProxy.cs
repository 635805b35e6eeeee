/*
 * Keeps the client's marriage state in step with the server over the "default" connection. Its
 * public methods each send one request whose code starts with 10101. Responses come back through
 * listeners keyed by codes starting with 50101. On success, the query reply updates the shared
 * MarryUtil fields and is sent on as an "rJieYuanInfo" notification. A successful divorce reply
 * closes the marriage menu and resets the married flag and keepsake id.
 */
using UnityEngine;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
    class MarriageKeepsakeProxy : PureMVC.Patterns.Proxy
    {
        public static string NAME = "MarriageKeepsakeProxy";

        IConnection con = null;

        public MarriageKeepsakeProxy()
            : base(NAME)
        {
            // The connection is fetched once here and reused by every send method.
            this.con = ConnectionManager.getConnection("default");
            //查询所有缘分信息
            MsgUtil.addEventListener("50101407", rJieYuanInfo);
            //伴侣婚戒离婚
            MsgUtil.addEventListener("50101404", onDivorce);
        }



        //查询所有缘分信息的接收数据处理方法 
        private void rJieYuanInfo(object msg)
        {
            // Replies with any other error code are dropped, so MarryUtil keeps its earlier
            // values.
            if (((ByteCode)msg).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto.Proto50101407 proto = MsgUtil.unSerialize(((ByteCode)msg).getBody(), typeof(Proto.Proto50101407)) as Proto.Proto50101407;
                // A partner_id of zero counts as unmarried.
                MarryUtil.isMarried = proto.partner_id != 0;
                MarryUtil.partnerName = proto.partner_name;
                AppFacade.getInstance().SendNotification("rJieYuanInfo", proto);
            }
        }

        //婚戒离婚的返回消息
        private void onDivorce(object msg)
        {
            if (((ByteCode)msg).getErrorCode() == ErrorCode.SUCCESS)
            {
                // On a successful divorce, the marriage window closes (ACTION_CLOSE) and the local
                // married state and keepsake id are cleared.
                SendNotification("menuOpen", new ModuleParam("marriage", -1, ModuleParam.ACTION_CLOSE, null));
                MarryUtil.isMarried = false;
                MarryUtil.keepsakeId = 0;
            }
        }

        //查询缘分信息的请求
        public void sJieYuanInfo()
        {
            // A bare command with no body, because the query needs no parameters.
            BaseCmd cmd = new BaseCmd(10101407);
            con.sendMsg(cmd);
        }

        //离婚请求
        public void sDivorce()
        {
            BaseCmd cmd = new BaseCmd(10101404);
            con.sendMsg(cmd);
        }

        //升级信物请求
        public void sUpgradeKeepsake()
        {
            BaseCmd cmd = new BaseCmd(10101405);
            con.sendMsg(cmd);
        }

        //修复婚姻请求
        public void sMendMarry(int type)
        {
            // This request carries a body: the caller's type value goes into the proto.
            Proto.Proto10101403 cmd = new Proto.Proto10101403();
            cmd.type = type;
            con.sendMsg(cmd);
        }
    }
}
