namespace AssemblyCSharp
{
	public class TimeManager
	{
	}
}
