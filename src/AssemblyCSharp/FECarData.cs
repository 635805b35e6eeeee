// SHELL
namespace AssemblyCSharp
{
	public static class FECarData
	{
	}
}
