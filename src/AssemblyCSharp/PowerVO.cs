namespace AssemblyCSharp
{
	public class PowerVO
	{
	}
}
