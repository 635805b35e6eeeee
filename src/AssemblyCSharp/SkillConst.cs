namespace AssemblyCSharp
{
	public class SkillConst
	{
	}
}
