namespace AssemblyCSharp
{
	public class PlayerInfoUtil
	{
	}
}
