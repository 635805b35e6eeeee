/*
 * Routes boss and revenge-record requests and replies. ShuShanCommand maps three notification
 * names onto proxy methods that send messages over the connection, and the proxy's constructor
 * subscribes to two reply ids. A successful boss-info reply is stored per floor in the static
 * ShuShanUtil and announced as "rGetShushanBossInfo"; when a ShuShanInfoPanel exists, it is also
 * pushed to that panel directly. A successful revenge-record reply is repackaged into a Hashtable
 * and sent as "rGetVendettaRecordInfo".
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Proto;
using System.Collections.Generic;

namespace AssemblyCSharp {
    public class ShuShanCommand : SimpleCommand {
        public override void Execute(INotification notification) {

            var data = notification.Body;
            var name = notification.Name;
            var p = Facade.RetrieveProxy(ShuShanProxy.NAME) as ShuShanProxy;
            switch (name) {
                case "sEnterShushan"://请求进入蜀山
                    // The body must be a boxed int floor, or the cast throws.
                    p.sEnterShushan((int)data);
                    break;
                case "sGetShushanBossInfo"://请求蜀山boss信息
                    p.sGetBossInfo();
                    break;
				case "sGetVendettaRecordInfo"://请求仇杀记录信息
					p.sGetVendettaRecordInfo();
					break;
			}
        }
    }

    public class ShuShanProxy : Proxy {
        public static new string NAME = "ShuShanProxy";
        private IConnection con;
        public ShuShanProxy()
            : base(NAME) {
            con = ConnectionManager.getConnection();
			// The boss info and revenge record replies are subscribed here.
			MsgUtil.addEventListener("80401101", OnShuShanInfoNoti);
			MsgUtil.addEventListener("50401103", rVendettaRecordInfo);
        }
        private void OnShuShanInfoNoti(object evt) {
            var byteCode = (ByteCode)evt;
            // Replies with any other error code are dropped without notice.
            if (byteCode.getErrorCode() == ErrorCode.SUCCESS) {
                var info = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto80401101)) as Proto80401101;
                ShuShanUtil.SetBossInfo(info.boss_info);
                SendNotification("rGetShushanBossInfo");
                if (ShuShanInfoPanel.instance != null) {
                    ShuShanInfoPanel.instance.updateBossInfo();
                    // Passes the currently selected target id, so the head panel follows the
                    // selected boss; ids not found on the player's floor clear it.
                    ShuShanInfoPanel.instance.updateBossKillerInfoByBossID(FightConfig.selectedId);
                }
            }
        }

        //请求进入蜀山
        public void sEnterShushan(int floor) {
            var proto = new Proto10401101();
            proto.floor = floor;
            con.sendMsg(proto);
        }
        //请求蜀山boss信息
        public void sGetBossInfo() {
            var cmd = new BaseCmd(10401102);
            con.sendMsg(cmd);
        }

		//请求仇杀记录信息
		public void sGetVendettaRecordInfo() {
			var cmd = new BaseCmd(10401103);
			con.sendMsg(cmd);
		}

		//仇杀记录信息
		private void rVendettaRecordInfo(object evt) {
			var byteCode = (ByteCode)evt;
			if (byteCode.getErrorCode() == ErrorCode.SUCCESS) {
				var p = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto.Proto50401103)) as Proto.Proto50401103;
				// Both lists go under fixed keys so listeners can read them by name.
				var table = new System.Collections.Hashtable();
				table["kill_myself_list"] = p.kill_myself_list;
				table["killed_player_list"] = p.killed_player_list;
				SendNotification("rGetVendettaRecordInfo", table);
			}
		}
	}

    /////////////蜀山静态数据类
    //蜀山系统总共存在3个层数
    public class ShuShanUtil {
        public const int FLOOR_NUM = 3;
        //玩家所在楼层
        public static int floorOfPlayer = 0;
        //数据最后获取时间
        public static int tickOfGetData = 0;
        //Boss数据
        public static List<ProtoShusanBoss>[] bossInfo = new List<ProtoShusanBoss>[FLOOR_NUM];

        //设置boss信息
        public static void SetBossInfo(List<ProtoShusanBoss> data) {
            tickOfGetData = GlobalVar.cur_tick;
            // A fresh array is built per reply, so bosses missing from it disappear; each entry's
            // floor must lie from 1 to FLOOR_NUM or the index throws.
            bossInfo = new List<ProtoShusanBoss>[FLOOR_NUM];
            for (var i = 0; i < FLOOR_NUM; i++) {
                bossInfo[i] = new List<ProtoShusanBoss>();
            }

            for (var j = 0; j < data.Count; j++) {
                var info = data[j];
                bossInfo[info.floor - 1].Add(info);
            }
        }
        //获取所有boss信息
        public static List<ProtoShusanBoss> GetBossInfo(int floor) { return bossInfo[floor]; }

        //boss信息包含击杀者ID，获取击杀者信息就根据这个信息获取
        public static long GetKillerID(long bossID) {
			// Looks only at the player's floor and returns the role id of the first matching boss
			// that has an aim_role, else 0.
			var dataList = bossInfo[floorOfPlayer];
            var len = dataList.Count;
            for (var i = 0; i < len; i++) {
                var info = dataList[i];
                if (info != null && info.boss_id == bossID && info.aim_role != null) {
                    return info.aim_role.role_id;
                }
            }
            return 0;
        }
        //根据level得到代表的boss信息
        public static ProtoShusanBoss GetBossInfoBySort(int floor, int bossSort) {
            // Returns the first non-null entry with that boss_sort, or null.
            var infoList = bossInfo[floor];
            var len = infoList.Count;
            for (var i = 0; i < len; i++) {
                var item = infoList[i];
                if (item != null && item.boss_sort == bossSort) {
                    return item;
                }
            }
            return null;
        }

        //清空数据
        public static void ClearData() {
            // Leaves every slot null until SetBossInfo runs again.
            bossInfo = new List<ProtoShusanBoss>[FLOOR_NUM];
        }
    }


}
