using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// Mount equipment requests: the panel's info, putting a bag piece on and taking a worn piece off by
/// its cell index, and merging five bag pieces. The worn and bag pieces change through the pack
/// pushes PackProxy handles; the merge reply names the new piece for MECompoundMediator.
/// </summary>
public class MountEquipProxy : Proxy
{
	public new const string NAME = "MountEquipProxy";

	private IConnection con;

	public MountEquipProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("51404504", rEquipCompound);
	}

	public void sMountEquipPanelInfo ()
	{
		BaseCmd bcmd = new BaseCmd (11404501);
		con.sendMsg<BaseCmd> (bcmd);
	}

	public void sPutOnEquip (object body)
	{
		Proto11404502 req = new Proto11404502 ();
		req.index = (int)body;
		con.sendMsg<Proto11404502> (req);
	}

	public void sGetOffEquip (object body)
	{
		Proto11404503 req = new Proto11404503 ();
		req.index = (int)body;
		con.sendMsg<Proto11404503> (req);
	}

	public void sEquipCompound (object body)
	{
		Proto11404504 req = new Proto11404504 ();
		req.compoundIndexList = body as List<int>;
		con.sendMsg<Proto11404504> (req);
	}

	void rEquipCompound (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != ErrorCode.SUCCESS) return;
		Proto51404504 res = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto51404504)) as Proto51404504;
		SendNotification ("rEquipCompound", res.id);
	}
}
