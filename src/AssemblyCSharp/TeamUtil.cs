namespace AssemblyCSharp
{
	public class TeamUtil
	{
	}
}
