// SHELL
namespace AssemblyCSharp
{
	public static class FashionUtil
	{
	}
}
