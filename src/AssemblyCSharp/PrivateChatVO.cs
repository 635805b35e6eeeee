namespace AssemblyCSharp
{
	public class PrivateChatVO
	{
	}
}
