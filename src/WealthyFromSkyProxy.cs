/*
 * Sends the rich-list info, rank and close requests over the default connection, and registers
 * listeners for four server messages in the constructor. A successful info reply is decoded into
 * WealthyData and announced with "r_GetWealthyInfo", which WealthyFromSkyMediator passes on to its
 * window.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;
using PureMVC.Patterns;


public class WealthyFromSkyProxy : Proxy {
    public new static string NAME = "WealthyFromSkyProxy";

	private IConnection con;

	public WealthyFromSkyProxy ():base(NAME) 
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener("50101101",new MsgUtil.funcDelegate(rGetWealthyInfo));
		MsgUtil.addEventListener("80101101",new MsgUtil.funcDelegate(IsShowIcon));
		MsgUtil.addEventListener("80101102",new MsgUtil.funcDelegate(rGetNewInfo));
		MsgUtil.addEventListener("80101201",new MsgUtil.funcDelegate(playEffect));
	}


	#region send
	//50101101 取富翁登场数据  
	public void sGetWealthyInfo()
	{
		BaseCmd bc = new BaseCmd (10101101);
		con.sendMsg (bc);
	}


	//50101102 刷新富豪搭桥排行数据
	public void sGetWealthyRank(){
		BaseCmd bc = new BaseCmd (10101102);
		con.sendMsg(bc);
	}

	//关闭窗口
	public void sCloseWindow()
	{
		BaseCmd bc = new BaseCmd (10101103);
		con.sendMsg(bc);
	}
	#endregion

	#region receive
	//50101101 取富翁登场数据  
	private void rGetWealthyInfo(object bc)
	{
		if(((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS)
		{
			Proto50101101 msg = MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto50101101)) as Proto50101101;
			// prizerList is replaced by the reply's list rather than merged, so readers see only
			// the latest ranking.
			WealthyData.prizerList = msg.rank_list;
			WealthyData.specialPrizerInfo = msg.extra_awarder;
			// SpecialData changes only when an extra awarder is present; when the awarder is null
			// it keeps its previous shape.
			if(WealthyData.specialPrizerInfo != null)WealthyData.SpecialData = WealthyData.specialPrizerInfo.role_shape;
			// Sent only after WealthyData is updated, so handlers see the new values.
			AppFacade.getInstance().SendNotification("r_GetWealthyInfo");
		}



	}


	private void IsShowIcon(object bc)
	{
		if(((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS)
		{

		}
	}


	private void playEffect(object bc)
	{

	}


	//推送最新榜单信息  很久以前的推送，暂未使用
	private void rGetNewInfo(object bc)
	{
		if(((ByteCode)bc).getErrorCode () == ErrorCode.SUCCESS)
		{
			Proto80101102 msg = MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto80101102)) as Proto80101102;
		}



	}




	#endregion

}
