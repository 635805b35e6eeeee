// SHELL
namespace AssemblyCSharp
{
	public static class FactionShopUtil
	{
	}
}
