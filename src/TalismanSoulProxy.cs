using PureMVC.Patterns;

/// <summary>
/// Talisman soul requests. The project names none of their request or reply messages, so these
/// requests send nothing.
/// </summary>
public class TalismanSoulProxy : Proxy
{
	public new const string NAME = "TalismanSoulProxy";

	public TalismanSoulProxy () : base (NAME)
	{
	}

	public void sGetTalismanInfo ()
	{
	}

	public void sActivityTalisman (int id)
	{
	}

	public void sSoulTailsman (object body)
	{
	}

	public void sChangeTalisman (object body)
	{
	}
}
