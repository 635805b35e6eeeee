/*
 * Sends conversion requests and relays the replies. sToOrange copies id (parsed from a string),
 * packType, index and autoBuy from the Hashtable into a request and sends it. The listener
 * registered in the constructor turns a successful reply into "r_ToOrange" carrying aim_item_id;
 * any other error code sends nothing.
 */
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;
using System.Collections;

public class ToOrangeProxy : Proxy
{
	public new static string NAME = "ToOrangeProxy";
	
	private IConnection con;
	public ToOrangeProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection();
		MsgUtil.addEventListener("51400622", rToOrange);
	}

	internal void sToOrange(object body)
	{
		Proto11400622 p = new Proto11400622();
		Hashtable data = body as Hashtable;
		p.item_id = int.Parse(data["id"] as string);
		p.pkg_type = (int)data["packType"];
		p.pkg_index = (int)data["index"];
		p.is_force_buy = (int)data["autoBuy"];
		con.sendMsg<Proto11400622>(p);
	}

	private void rToOrange(object obj)
	{
		ByteCode bc = obj as ByteCode;
		if (bc.getErrorCode() == ErrorCode.SUCCESS)
		{
			Proto51400622 p = MsgUtil.unSerialize(bc.getBody(), typeof(Proto51400622)) as Proto51400622;
			AppFacade.getInstance().SendNotification("r_ToOrange", p.aim_item_id);
		}
	}

}
