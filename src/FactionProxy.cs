using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// Faction requests. Only the paged faction ranking has its reply named in the project
/// (FactionListPopup reads Proto50100633); the faction's other notifications send nothing yet.
/// </summary>
public class FactionProxy : PureMVC.Patterns.Proxy
{
	public new const string NAME = "FactionProxy";

	IConnection con;

	public FactionProxy () : base (NAME)
	{
		con = ConnectionManager.getConnection ("default");
		MsgUtil.addEventListener ("50100633", rCrystalFactionList);//仙盟排行
	}

	/// <param name="pageIndex">the page asked for, from 1</param>
	public void sCrystalFactionList (int pageIndex)
	{
		Proto10100633 msg = new Proto10100633 ();
		msg.page_index = pageIndex;
		con.sendMsg<Proto10100633> (msg);
	}

	private void rCrystalFactionList (object bc)
	{
		if (((ByteCode)bc).getErrorCode () == 0) {
			Proto50100633 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto50100633)) as Proto50100633;
			SendNotification ("rCrystal_FactionList", msg);
		}
	}
}
