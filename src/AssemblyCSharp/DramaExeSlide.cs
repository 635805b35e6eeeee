// SHELL
namespace AssemblyCSharp
{
	public class DramaExeSlide
	{
	}
}
