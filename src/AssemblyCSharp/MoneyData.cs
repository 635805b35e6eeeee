namespace AssemblyCSharp
{
	public class MoneyData
	{
	}
}
