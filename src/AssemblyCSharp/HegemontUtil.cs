// SHELL
namespace AssemblyCSharp
{
	public static class HegemontUtil
	{
	}
}
