using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// The wedding push: it plays the wedding cutscene. The project names no reply for the marriage
/// requests (flowers, proposal, answer, wedding type), so MarryCommand sends none of them.
/// </summary>
public class MarryProxy : Proxy
{
	public new const string NAME = "MarryProxy";

	public MarryProxy () : base (NAME)
	{
		MsgUtil.addEventListener ("80101401", aMarry);
	}

	private void aMarry (object bc)
	{
		if (((ByteCode)bc).getErrorCode () != 0)
			return;
		Proto80101401 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto80101401)) as Proto80101401;
		new CoupleRide ().playEffect (msg);
	}
}
