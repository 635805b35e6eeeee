// SHELL
namespace AssemblyCSharp
{
	public class DramaExeFuben0
	{
	}
}
