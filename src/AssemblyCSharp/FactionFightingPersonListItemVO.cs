// SHELL
namespace AssemblyCSharp
{
	public class FactionFightingPersonListItemVO
	{
	}
}
