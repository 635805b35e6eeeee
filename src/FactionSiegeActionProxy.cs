using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// Faction siege pushes. The requests of the siege notifications have no message named in the
/// project; the leader's statue push (Proto80401402) is named by StatueRespectPopup.
/// </summary>
public class FactionSiegeActionProxy : PureMVC.Patterns.Proxy
{
	public new const string NAME = "FactionSiegeActionProxy";

	public FactionSiegeActionProxy () : base (NAME)
	{
		MsgUtil.addEventListener ("80401402", onLeaderStatue);//盟主雕像
	}

	/// <summary>
	/// The statue of the siege leader is put in the scene by the popup's own CallShowStatu.
	/// </summary>
	private void onLeaderStatue (object bc)
	{
		if (((ByteCode)bc).getErrorCode () == 0) {
			Proto80401402 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto80401402)) as Proto80401402;
			StatueRespectPopup.CallShowStatu (msg);
		}
	}
}
