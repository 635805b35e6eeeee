namespace AssemblyCSharp
{
	public class MenuListVO
	{
	}
}
