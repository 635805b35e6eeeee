// The network layer's message with a bare type id and no fields (BaseCmd is one).

namespace AssemblyCSharp
{
	public interface ICmd
	{
		int getTypeId ();
	}
}
