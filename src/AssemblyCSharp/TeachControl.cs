namespace AssemblyCSharp
{
	public class TeachControl
	{
	}
}
