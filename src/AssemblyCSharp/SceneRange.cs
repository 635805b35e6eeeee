namespace AssemblyCSharp
{
	public class SceneRange
	{
	}
}
