// SHELL
namespace AssemblyCSharp
{
	public enum CopyFBType
	{
	}
}
