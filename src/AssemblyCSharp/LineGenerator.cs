namespace AssemblyCSharp
{
	public class LineGenerator
	{
	}
}
