namespace AssemblyCSharp
{
	public class MountainKingAlert
	{
	}
}
