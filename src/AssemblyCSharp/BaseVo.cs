// SHELL
namespace AssemblyCSharp
{
	public class BaseVo
	{
	}
}
