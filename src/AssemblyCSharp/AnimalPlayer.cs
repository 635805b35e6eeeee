// SHELL
namespace AssemblyCSharp
{
	public class AnimalPlayer : ThingPlayer
	{
	}
}
