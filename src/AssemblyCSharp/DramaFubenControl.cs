// SHELL
namespace AssemblyCSharp
{
	public class DramaFubenControl
	{
	}
}
