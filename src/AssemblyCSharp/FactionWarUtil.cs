// SHELL
namespace AssemblyCSharp
{
	public static class FactionWarUtil
	{
	}
}
