namespace AssemblyCSharp
{
	public class MarryUtil
	{
	}
}
