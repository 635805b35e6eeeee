namespace AssemblyCSharp
{
	public class TeamMemVo
	{
	}
}
