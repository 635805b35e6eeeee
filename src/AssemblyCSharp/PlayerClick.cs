namespace AssemblyCSharp
{
	public class PlayerClick
	{
	}
}
