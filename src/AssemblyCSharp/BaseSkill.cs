// SHELL
namespace AssemblyCSharp
{
	public class BaseSkill
	{
	}
}
