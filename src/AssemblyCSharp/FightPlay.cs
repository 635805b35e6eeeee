// SHELL
namespace AssemblyCSharp
{
	public class FightPlay
	{
	}
}
