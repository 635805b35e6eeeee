namespace AssemblyCSharp
{
	public class SkillUtil
	{
	}
}
