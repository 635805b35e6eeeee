using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// A thing is pushed by a skill: it slides to data.point, or, with no point given, stops
	/// where it stands.
	/// </summary>
	public class DramaExeSlide
	{
		public DramaExeVO data;

		public void start()
		{
			AnimalPlayer target = ThingUtil.getThingById(data.thingId) as AnimalPlayer;
			if (target == null) return;
			if (data.point != Vector2.zero) target.PlayRushing(data.point, -1, null);
			else target.stopMove();
		}
	}
}
