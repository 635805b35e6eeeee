namespace AssemblyCSharp
{
	public class TeachVO
	{
	}
}
