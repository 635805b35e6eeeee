namespace AssemblyCSharp
{
	public class TipsIconVo
	{
	}
}
