// SHELL
namespace AssemblyCSharp
{
	public class FactionFightingVO
	{
	}
}
