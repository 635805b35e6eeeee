namespace AssemblyCSharp
{
	public class WorldBossUtil
	{
	}
}
