// SHELL
namespace AssemblyCSharp
{
	public class DramaExeFuben2
	{
	}
}
