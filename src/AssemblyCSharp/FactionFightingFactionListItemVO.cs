// SHELL
namespace AssemblyCSharp
{
	public class FactionFightingFactionListItemVO
	{
	}
}
