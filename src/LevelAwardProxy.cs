/*
 * Handles level reward traffic on the default connection. The constructor subscribes three message
 * handlers. sGetLvAwardInfo and sGetAward send requests, and the matching handlers deserialize
 * successful replies and raise r_GetLvAwardInfo or r_GetLvAward for LevelAwardMediator. Replies
 * that carry an error code raise nothing. OpenIcon sets the LevelAward function from the enable
 * flag and publishes the award count.
 */
using System;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;


public class LevelAwardProxy:PureMVC.Patterns.Proxy
{
	public new static string NAME = "LevelAwardProxy";
	private IConnection con;
	public LevelAwardProxy():base(LevelAwardProxy.NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51401451",rGetLvAwardInfo);
		MsgUtil.addEventListener("51401452",rGetAward);
		MsgUtil.addEventListener("81401406",OpenIcon);
	}

	/// <summary>
	/// 请求等级奖励信息
	/// </summary>
	public void sGetLvAwardInfo()
	{
		BaseCmd c = new BaseCmd(11401451);
 		con.sendMsg<BaseCmd>(c);
	}


	/// <summary>
	/// 响应等级奖励信息
	/// </summary>
	private void rGetLvAwardInfo(object bc)
	{
		if((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
		{
			Proto51401451 p= MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto51401451)) as Proto51401451;
			List<ProtoLvlReward> list = new List<ProtoLvlReward>();

			// rewards_info is copied into a new List<ProtoLvlReward>, which is the type
			// LevelAwardMediator casts the body to.
			for (int i = p.rewards_info.Count,j = 0; j <i;j++) {
				list.Add(p.rewards_info[j]);
			}
			AppFacade.getInstance().SendNotification("r_GetLvAwardInfo",list);
		}
	}

	/// <summary>
	/// 请求领取奖励
	/// </summary>
	public void sGetAward(int lv)
	{
		Proto11401452 c = new Proto11401452();
		c.level = lv;
		con.sendMsg<Proto11401452>(c);
	}

	/// <summary>
	/// 领取奖励成功
	/// </summary>
	private void rGetAward(object bc)
	{
		if((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
		{
			Proto51401452 p = MsgUtil.unSerialize((bc as ByteCode).getBody(),typeof(Proto51401452)) as Proto51401452;
			AppFacade.getInstance().SendNotification("r_GetLvAward",p.level);
		}
	}

	/// <summary>
	/// 点击图标打开窗口
	/// </summary>
	private void OpenIcon(object bc)
	{
		if((bc as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
		{
			Proto81401406 p = MsgUtil.unSerialize((bc as ByteCode).getBody(),typeof(Proto81401406)) as Proto81401406;
			// enable 0 turns the function off, and any other value turns it on.
			MainWinUtil.OpenFunction("LevelAward",p.enable==0?false:true);
			AppFacade.getInstance().SendNotification("OpenLvAwardIcon",p.awrds_num);
		}
	}


}
