/*
 * Bridges pifeng server messages and PureMVC notifications. The constructor takes the default
 * connection and subscribes four response handlers. The s-prefixed methods build request protos
 * from notification bodies and send them. Each r-prefixed handler drops failed responses,
 * unserializes the body and sends a notification with the result; rWearPiFeng forwards only the
 * shape. The proxy registers under the NAME CloakProxy.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;
using System.Collections;

public class PifengProxy : Proxy
{
	public static string NAME = "CloakProxy";
	
	private IConnection con;

	public PifengProxy() : base(NAME)
	{
		// The handlers are registered in the constructor, so responses reach this proxy only after
		// it has been created.
		this.con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener ("51401720", new MsgUtil.funcDelegate (this.rPiFengInfo));
		MsgUtil.addEventListener ("51401721", new MsgUtil.funcDelegate (this.rUpgradePiFeng));
		MsgUtil.addEventListener ("51401723", new MsgUtil.funcDelegate (this.rWearPiFeng));
		MsgUtil.addEventListener ("51401722", new MsgUtil.funcDelegate (this.rUpgradePiFengCorving));
	}
	
	internal void sPiFengInfo()
	{
		BaseCmd cmd = new BaseCmd(11401720);
		this.con.sendMsg<BaseCmd>(cmd);
	}

	internal void sUpgradePiFeng(object body)
	{
		Hashtable ht = body as Hashtable;
		Proto11401721 cmd = new Proto11401721();
		// The body must be a Hashtable whose auto_buy entry holds a boxed bool; true is sent as 1
		// and false as 0.
		cmd.auto_buy = (bool)ht["auto_buy"]?1:0;
		this.con.sendMsg<Proto11401721>(cmd);
	}

	internal void sWearPiFeng(object body)
	{
		Hashtable ht = body as Hashtable;
		Proto11401723 cmd = new Proto11401723();
		// This is a direct unboxing cast, so shape must be boxed as an int or the cast throws.
		cmd.shape = (int)ht["shape"];
		this.con.sendMsg<Proto11401723>(cmd);
	}
	
	internal void sUpgradePiFengCorving(object body)
	{
		Proto11401722 cmd = new Proto11401722();
		Hashtable ht = body as Hashtable;
		// All three keys must be present and boxed as int for these casts to succeed.
		cmd.pkg_index = (int)ht["pkg_index"];
		cmd.hole_index = (int)ht["hole_index"];
		cmd.type = (int)ht["type"];
		this.con.sendMsg<Proto11401722>(cmd);
	}

	private void rPiFengInfo(object bc)
	{
		// A failed response is ignored, and no notification goes out.
		if (((ByteCode) bc).getErrorCode() != ErrorCode.SUCCESS) return;
		Proto51401720 proto=MsgUtil.unSerialize (((ByteCode)bc).getBody(), typeof(Proto51401720)) as Proto51401720;
        AppFacade.getInstance().SendNotification("rPiFengInfo", proto);
        // currAct is seeded only while it is null; later info responses leave it unchanged here.
        if (PiFengWindow.currAct == null)
        {
            PiFengWindow.currAct = new ProtoFairyAct { id = proto.shape, lvl = proto.lvl, process = proto.degree };
        }
	}

	private void rUpgradePiFeng(object bc)
	{
		if (((ByteCode) bc).getErrorCode() != ErrorCode.SUCCESS) return;
		Proto51401721 proto=MsgUtil.unSerialize (((ByteCode)bc).getBody(), typeof(Proto51401721)) as Proto51401721;
		AppFacade.getInstance().SendNotification("rUpgradePiFeng", proto);
	}
	
	private void rWearPiFeng(object bc)
	{
		if (((ByteCode) bc).getErrorCode() != ErrorCode.SUCCESS) return;
		Proto51401723 proto=MsgUtil.unSerialize (((ByteCode)bc).getBody(), typeof(Proto51401723)) as Proto51401723;
		// Only the shape is forwarded, not the whole proto.
		AppFacade.getInstance().SendNotification("rWearPiFeng", proto.shape);
	}

	private void rUpgradePiFengCorving(object bc)
	{
		if (((ByteCode) bc).getErrorCode() != ErrorCode.SUCCESS) return;
		Proto51401722 proto=MsgUtil.unSerialize (((ByteCode)bc).getBody(), typeof(Proto51401722)) as Proto51401722;
		// Forwarded under the name rPifengCarving, which differs from the handler's name.
		AppFacade.getInstance().SendNotification("rPifengCarving", proto);
	}
}
