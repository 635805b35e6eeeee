namespace AssemblyCSharp
{
	/// <summary>
	/// An activity's state as the server reports it (state: ActiveState values).
	/// </summary>
	public class ActivityListVO
	{
		public int index;
		public int state;
		public int condition;
		public bool isFlashing;
		public int currTimes;
		public int vip_time;
		public int cycle_left;
		public int left_time;
		public int rand_scene1;
		public int rand_scene2;
	}
}
