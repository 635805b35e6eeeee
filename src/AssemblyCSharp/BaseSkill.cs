namespace AssemblyCSharp
{
	/// <summary>
	/// The skill the fight control uses now: its id, reach, rush and push-back ranges, and whether
	/// it was already cast.
	/// </summary>
	public class BaseSkill
	{
		public int kid;
		public int attackDis;
		public int rushRange;
		public int minBackRange;
		public int maxBackRange;
		public bool used;

		public void clear()
		{
			kid = 0;
			attackDis = 0;
			rushRange = 0;
			minBackRange = 0;
			maxBackRange = 0;
			used = false;
		}
	}
}
