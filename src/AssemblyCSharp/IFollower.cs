// SHELL
namespace AssemblyCSharp
{
	public interface IFollower
	{
	}
}
