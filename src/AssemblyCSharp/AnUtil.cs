// SHELL
namespace AssemblyCSharp
{
	public static class AnUtil
	{
	}
}
