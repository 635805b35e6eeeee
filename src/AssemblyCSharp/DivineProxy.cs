/*
 * Proxy registered under the name DivineProxy, with a private connection field.
 */
using PureMVC.Patterns;
using Proto;

namespace AssemblyCSharp
{
	public class DivineProxy:Proxy
	{
		public new static string NAME = "DivineProxy";
		
		private IConnection con;
		
		public DivineProxy ():base(NAME)
		{
	
		}
	
	}
}
