/*
 * Command that fetches the registered DivineProxy by name when constructed.
 */
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	public class DivineCommand:SimpleCommand
	{
		 DivineProxy proxy;

		public DivineCommand ():base()
		{
	
			proxy = Facade.RetrieveProxy(DivineProxy.NAME) as DivineProxy;	
		}
	}
}
