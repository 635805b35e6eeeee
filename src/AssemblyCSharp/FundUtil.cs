// SHELL
namespace AssemblyCSharp
{
	public static class FundUtil
	{
	}
}
