using PureMVC.Patterns;

/// <summary>
/// Fund requests. The project names none of their request or reply messages, so these requests
/// send nothing.
/// </summary>
public class FundProxy : Proxy
{
	public new const string NAME = "FundProxy";

	public FundProxy () : base (NAME)
	{
	}

	public void SBuyFund (int type)
	{
	}

	public void SGetFundAward (int index)
	{
	}

	public void SGetFundInfo ()
	{
	}
}
