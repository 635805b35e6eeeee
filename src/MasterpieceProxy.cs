/*
 * Connects the masterpiece network messages to PureMVC notifications. The constructor takes the
 * "default" connection and registers handlers for five response codes. Each send method turns its
 * body into a request whose code matches the response code apart from the leading digit. Each
 * receive handler drops responses that carry an error code, decodes the rest, and rebroadcasts one
 * field of the result as a notification.
 */
using System.Collections;
using AssemblyCSharp;
using Proto;
using PureMVC.Interfaces;

public class MasterpieceProxy: PureMVC.Patterns.Proxy{

	public static string NAME="MasterpieceProxy";
	IConnection con;

	public MasterpieceProxy():base(NAME){
		con=ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51401707",rMasterpieceInfo);
		MsgUtil.addEventListener("51401708",rUpgradeMasterpiece);
		MsgUtil.addEventListener("51401709",rWearMasterpiece);
		MsgUtil.addEventListener("51401710",rUseTalentDrug);
		MsgUtil.addEventListener("51401711",rUpgradeMasterpieceSoul);
	}


	#region send

	internal void sMasterpieceInfo(){
		var be=new BaseCmd(11401707);
		con.sendMsg<BaseCmd>(be);
	}

	/// <summary>
	/// The body must be a Hashtable holding a bool "autoBuy" and an int "id". The unboxing casts
	/// throw InvalidCastException on other types, and a null body throws NullReferenceException.
	/// The bool is sent as 1 or 0.
	/// </summary>
	internal void sUpgradeMasterpiece(object body){
		Hashtable send = body as Hashtable;
		var be=new Proto11401708();
		be.auto_buy=((bool)send["autoBuy"])?1:0;
		be.pre_act_id=(int)send["id"];
		con.sendMsg<Proto11401708>(be);
	}

	/// <summary>
	/// Needs "isWear" (bool), "id" (int) and "shape" (int), with the same casting rules as above.
	/// </summary>
	internal void sWearMasterpiece(object body){
		Hashtable send = body as Hashtable;
		var be=new Proto11401709();
		be.type=((bool)send["isWear"])?1:0;
		be.pre_act_id=(int)send["id"];
		be.select_icon=(int)send["shape"];
		con.sendMsg<Proto11401709>(be);
	}

	internal void useTalentDrug(){
		var be=new BaseCmd(11401710);
		con.sendMsg<BaseCmd>(be);
	}

	internal void sUpgradeMasterpieceSoul(object body){
		var be=new Proto11401711();
		Hashtable send = body as Hashtable;
		be.auto_buy=((bool)send["autoBuy"])?1:0;
		be.skill_id=(int)send["id"];
		con.sendMsg<Proto11401711>(be);
	}
	#endregion

	#region revice

	/// <summary>
	/// When the error code is not SUCCESS, no notification is sent, so listeners get no reply at
	/// all.
	/// </summary>
	private void rMasterpieceInfo(object bc){
		if(((ByteCode)bc).getErrorCode()!=ErrorCode.SUCCESS) return;
		var res=MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto51401707)) as Proto51401707;
		AppFacade.getInstance().SendNotification("rMasterPieceInfo",res);
	}

	private void rUpgradeMasterpiece(object bc){
		if(((ByteCode)bc).getErrorCode()!=ErrorCode.SUCCESS) return;
		var res=MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto51401708)) as Proto51401708;
		// Only fairy_info is forwarded, not the whole response.
		AppFacade.getInstance().SendNotification("rUpgradeMasterpiece",res.fairy_info);
	}

	private void rWearMasterpiece(object bc){
		if(((ByteCode)bc).getErrorCode()!=ErrorCode.SUCCESS) return;
		var res=MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto51401709)) as Proto51401709;
		AppFacade.getInstance().SendNotification("rWearMasterpiece",res.select_icon);
	}

	private void rUseTalentDrug(object bc){
		if(((ByteCode)bc).getErrorCode()!=ErrorCode.SUCCESS) return;
		var res=MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto51401710)) as Proto51401710;
		AppFacade.getInstance().SendNotification("rUseTalentDrug",res.drug_used);
	}

	private void rUpgradeMasterpieceSoul(object bc){
		if(((ByteCode)bc).getErrorCode()!=ErrorCode.SUCCESS) return;
		var res=MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto51401711)) as Proto51401711;
		// Sent under "rMasterpieceSoul", which MasterpieceSoulMediator listens for.
		AppFacade.getInstance().SendNotification("rMasterpieceSoul",res.skill_info);
	}


	#endregion
}
