namespace AssemblyCSharp
{
	public class TimerFrame
	{
	}
}
