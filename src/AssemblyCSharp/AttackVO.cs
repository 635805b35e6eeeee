// SHELL
namespace AssemblyCSharp
{
	public class AttackVO
	{
	}
}
