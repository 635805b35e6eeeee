// SHELL
namespace AssemblyCSharp
{
	public class DramaExeFuben3
	{
	}
}
