namespace AssemblyCSharp
{
	public class TeamVo
	{
	}
}
