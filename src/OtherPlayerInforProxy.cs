/*
 * Sends lookup requests for another player over the "default" connection and turns the replies
 * into notifications. The constructor subscribes to messages 50100031 and 50100156. sOtherPetInfo
 * and sOtherInfo build their requests from OtherPlayerData, so those statics must be set before
 * either call. Successful replies are deserialized and sent as "rOtherPetMountInfo" or
 * "rGetOtherInfo" for the mediator to handle, and replies carrying an error code are dropped.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;

using AssemblyCSharp;

public class OtherPlayerInforProxy : Proxy
{
	private IConnection con;
	public static new string NAME = "otherPlayerInforProxy";
	
	public OtherPlayerInforProxy ():base(NAME)
	{
		con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("50100031", rOtherPetInfo);
		
		MsgUtil.addEventListener("50100156", rOtherInfo);//玩家状态
	}
	
	/** 查询妖灵信息 */
	public void sOtherPetInfo(System.Object data) //妖灵
	{
		Proto10100031 msgData = new Proto10100031();
		msgData.role_id = OtherPlayerData.currentWantLookRoleID;
		// Only the role id and query type from lookType identify what is requested, and beast_id
		// is always sent as 0.
		msgData.beast_id = 0;
		msgData.query_type = OtherPlayerData.lookType;
		con.sendMsg<Proto10100031>(msgData); 
	}
	private void rOtherPetInfo(System.Object bc)
	{
		// Only a SUCCESS reply is deserialized and broadcast, and any other code produces no
		// notification.
		if (((ByteCode)bc).getErrorCode()==ErrorCode.SUCCESS)
        {
            Proto50100031 userData;
			userData = MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto50100031)) as Proto50100031;
			AppFacade.getInstance().SendNotification("rOtherPetMountInfo", userData);
		}
	}
	
	/** 查询玩家信息 */
	public void sOtherInfo()
	{
		Proto10100156 msgData = new Proto10100156();
		msgData.role_id = OtherPlayerData.currentWantLookRoleID;
		msgData.op_type = OtherPlayerData.op_Type;
		con.sendMsg<Proto10100156>(msgData);
	}
	private void rOtherInfo(System.Object bc)
	{
		if (((ByteCode)bc).getErrorCode()==ErrorCode.SUCCESS)
        {
			Proto50100156 infoData;
			infoData = MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto50100156)) as Proto50100156;
			AppFacade.getInstance().SendNotification("rGetOtherInfo",infoData);
		}
	}
	
}
