namespace AssemblyCSharp
{
	public class PrefabsUtil
	{
	}
}
