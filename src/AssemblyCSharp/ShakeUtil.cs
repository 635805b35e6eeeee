namespace AssemblyCSharp
{
	public class ShakeUtil
	{
	}
}
