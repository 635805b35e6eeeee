/*
 * Sends ranking requests over the default connection and turns the replies into notifications.
 * sGetHangList and sGetSingleInfo build the request protos, and the listeners registered in the
 * constructor unpack the 50100701 and 50100702 replies. A list reply becomes a Hashtable with
 * rankType, dataType, rankRecord and list. It is sent as R_OPENBOX_RANK for rank types 10001 and
 * 10002 and as rGetRankList otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class RankingProxy : Proxy{
	
	public static string NAME = "RankingProxy";

	private IConnection con;
	
	public RankingProxy():base(NAME){
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50100701",rGetHangList);
		MsgUtil.addEventListener("50100702",rGetSingleInfo);
	}

	//排行榜
	public void sGetHangList(object data){
		// The table must hold boxed ints under rankType and isFirstTime; a missing key or another
		// type makes the unboxing casts throw.
		Hashtable iss = data as Hashtable;		
		Proto10100701 p = new Proto10100701 ();
		p.rank_type = (int)iss ["rankType"];
		p.data_type = (int)iss ["isFirstTime"];//是否首次刷新
		con.sendMsg<Proto10100701>(p);				
	}

	private void rGetHangList(object evt){
		Proto50100701 bytes;
		if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS) {
			bytes = MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto50100701)) as Proto50100701;
			Hashtable datas = new Hashtable();
			List<object> rankRecoards = new List<object>();
			int mLeghth = bytes.rank_record_list.Count;
			bool bOpenBoxType = false;
			// These two types become OpenBoxCellData with string score and rank, plus a one-based
			// index taken from the list position.
			if (bytes.rank_type == 10001 || bytes.rank_type == 10002)//充值打折排行,开宝箱排行
			{
				bOpenBoxType = true;
				for (int i = 0; i < mLeghth; i++)
				{
					OpenBoxCellData vo = new OpenBoxCellData();

					vo.score = bytes.rank_record_list[i].rank_value.ToString();
					vo.rank = bytes.rank_record_list[i].cur_rank.ToString();
					vo.index = i+1;
					vo.name = bytes.rank_record_list[i].display_content;
					rankRecoards.Add(vo);
				}
			}
			else
			{
				for (int i = 0; i < mLeghth; i++)
				{
					RankInfoVO vo = new RankInfoVO ();
					vo.rankFighting = bytes.rank_record_list [i].rank_value;
					vo.rankHang = bytes.rank_record_list [i].cur_rank;
					vo.rankType = bytes.rank_type;
					vo.rankName = bytes.rank_record_list [i].display_content;
					vo.rankPlayerID = bytes.rank_record_list [i].role_id;
					
					vo.lastRankHang = bytes.rank_record_list [i].last_rank;
					vo.otherID = bytes.rank_record_list [i].additional_id;
					rankRecoards.Add (vo);
				}
			}
			datas.Add ("rankType", bytes.rank_type);
			datas.Add ("dataType", bytes.data_type);
			datas.Add ("rankRecord", bytes.my_rank_record);
			datas.Add ("list", rankRecoards);

			if (bOpenBoxType)
			{
				SendNotification("R_OPENBOX_RANK",datas);
			}
			else
			{
				SendNotification ("rGetRankList", datas);
			}

			// SendNotification runs its handlers synchronously, so the table is cleared
			// afterwards; a handler that keeps the reference will see it empty.
			datas.Clear();
			datas = null;
			bytes = null;
		}
	}

	//单独查看排行榜
	public void sGetSingleInfo(RankInfoVO data)
	{
		Proto10100702 p = new Proto10100702 ();
		p.rank_type = data.rankType;
		p.role_id = data.rankPlayerID;
		con.sendMsg<Proto10100702>(p);	
	}
	private void rGetSingleInfo(object evt){
		Proto50100702 bytes;
		// Replies with an error code send no notification.
		if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS) {
			bytes = MsgUtil.unSerialize(((ByteCode)evt).getBody(),typeof(Proto50100702)) as Proto50100702;

			SendNotification("rSetRankingModel",bytes);
			bytes = null;
		}
	}
}
