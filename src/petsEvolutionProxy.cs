/*
 * Sends the pet-evolution requests (reset batch, evolve, choose pet) over the "default" connection
 * and turns the matching server replies into facade notifications. Each send copies selected
 * fields from the caller's message, and each reply handler checks the error code, deserializes the
 * body and forwards it.
 */
using Proto;
using PureMVC.Patterns;
using AssemblyCSharp;

public class petsEvolutionProxy : Proxy
{
	public static string NAME = "petsEvolutionProxy";
	private IConnection con;

	public petsEvolutionProxy():base(NAME)
	{
		con = ConnectionManager.getConnection ("default");
		// Each reply code is bound to exactly one handler below.
		MsgUtil.addEventListener("51400527", new MsgUtil.funcDelegate(rResetBtn));
		MsgUtil.addEventListener("51400528", new MsgUtil.funcDelegate(rEvolutionBtn));
		MsgUtil.addEventListener("51400529", new MsgUtil.funcDelegate(rChoosePet));
	}

	//换批按钮
	internal void sResetBtn(Proto11400527 msg)
	{
		// Only type and auto_buy are copied into a fresh message, so other fields set on msg are
		// not sent.
		Proto11400527 p = new Proto11400527 ();
		p.type = msg.type;
		p.auto_buy = msg.auto_buy;
		con.sendMsg(p);
	}

	//进化按钮
	internal void sEvolutionBtn(Proto11400528 msg)
	{
		Proto11400528 p = new Proto11400528 ();
		p.type = msg.type;
		p.auto_buy = msg.auto_buy;
		con.sendMsg(p);
	}

	//选择精灵后界面刷新
	internal void sChoosePet(Proto11400529 msg)
	{
		Proto11400529 p = new Proto11400529 ();
		p.type = msg.type;
		p.beast_id = msg.beast_id;
		con.sendMsg(p);
	}

	//换批按钮返回
	private void rResetBtn(object bc)
	{
		// A non-success reply returns without any notification, so observers hear nothing on
		// failure.
		if((bc as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;	
		Proto51400527 msg = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto51400527)) as Proto51400527;
		
		AppFacade.getInstance().SendNotification ("rResetBtn", msg);
	}

	//进化按钮返回
	private void rEvolutionBtn(object bc)
	{
		if((bc as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;	
		Proto51400528 msg = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto51400528)) as Proto51400528;

		AppFacade.getInstance().SendNotification ("rEvolutionBtn", msg);
	}

	//选择精灵后界面刷新
	private void rChoosePet(object bc)
	{
		if((bc as ByteCode).getErrorCode() != ErrorCode.SUCCESS) return;	
		Proto51400529 msg = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto51400529)) as Proto51400529;
		
		// Observers must listen for "rChoosePetsBtn", which differs from this handler's name.
		AppFacade.getInstance().SendNotification ("rChoosePetsBtn", msg);
	}
}
