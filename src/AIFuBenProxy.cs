/*
 * Sends the two challenge requests over the shared connection and handles the panel-info reply.
 * The constructor registers the reply listeners, so creating the proxy wires the callbacks.
 * rPanelInfo copies the decoded reply into the shared AIFuBenData and then raises R_AIFUBEN_INFO,
 * which the mediator uses to redraw. The single-start reply is received but does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/**
 * 挑战副本
 * */
public class AIFuBenProxy : Proxy
{

	// 其他模块的Proxy都这样定义NAME常量
	public new static string NAME = "AIFuBenProxy";

	private IConnection con;

	public AIFuBenProxy() : base( NAME )
	{   	
		con = ConnectionManager.getConnection();
		MsgUtil.addEventListener("50101201" , rPanelInfo);	//副本挑战打开界面反馈
		MsgUtil.addEventListener("50101204 " , rEnterSingle);	//副本单独开启反馈
	}

	//50101201 10101201	副本挑战打开界面
	public void sGetPanelInfo(int teamFlag)
	{
		Proto10101201 pb = new Proto10101201();
		pb.team_script = teamFlag;
		con.sendMsg<Proto10101201>( pb );
	}

	//50101204 10101204	副本单独开启 
	public void sEnterSigle(int difficule)
	{
		Proto10101204 pb = new Proto10101204();
		pb.script_sort = difficule;
		con.sendMsg<Proto10101204>( pb );
	}


	/**********************************协议号************************/
	//50101201
	private void rPanelInfo( object bc )
	{
		// On any error code the shared data stays as it was and no notification goes out, so the
		// window is not refreshed.
		if ( ((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS )
		{
			Proto50101201 pro =  MsgUtil.unSerialize( ((ByteCode)bc).getBody(),typeof(Proto50101201) ) as Proto50101201;
			AIFuBenData.getInstance().best_difficuty = pro.best_difficuty;
			AIFuBenData.getInstance().best_pass_time = pro.best_pass_time;
			AIFuBenData.getInstance().best_role_name = pro.best_role_name;
			AIFuBenData.getInstance().current_pass_time = pro.current_pass_time;
			AIFuBenData.getInstance().current_rank_pos = pro.current_rank_pos;
			AIFuBenData.getInstance().current_model = pro.current_difficuty;
			AIFuBenData.getInstance().mybest_difficuty = pro.history_difficuty;
			AIFuBenData.getInstance().mybest_pass_time = pro.history_pass_time;
			AIFuBenData.getInstance().mybest_rank_pos = pro.history_rank_pos;
			AIFuBenData.getInstance().index = pro.current_script_type;
			// has_award counts as a reward only when it equals 1; any other value gives false.
			AIFuBenData.getInstance().isHasReward = pro.has_award == 1 ? true : false;
			AIFuBenData.getInstance().teamFlag = pro.team_script;
			AIFuBenData.getInstance().last_model = pro.last_difficuty;
			AIFuBenData.getInstance().last_pass_time = pro.last_pass_time;
			AIFuBenData.getInstance().last_rank = pro.last_rank;
			
			// This is raised only after every field is set, so listeners see a complete update.
			AppFacade.getInstance().SendNotification("R_AIFUBEN_INFO");
		}
	}

	//50101204
	private void rEnterSingle( object bc )
	{
	}

}
