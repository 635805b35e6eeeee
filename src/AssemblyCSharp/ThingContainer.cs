using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// The current scene's fixed areas: exits, screen effect areas and the buffs lying on the
	/// ground, which the role player checks as it walks.
	/// </summary>
	public class ThingContainer
	{
		public List<ScData> exitData = new List<ScData>();
		public List<ScData> effectData = new List<ScData>();
		public List<ScData> sceneBuffData = new List<ScData>();

		public void genrateEffect()
		{
			foreach (ScData data in effectData)
				if (ThingUtil.getThingById(data.roleId) == null) ThingUtil.addEffect(data);
		}

		public void genrateSceneBuff(List<ScData> list)
		{
			foreach (ScData data in list) {
				sceneBuffData.Add(data);
				ThingUtil.addEffect(data);
			}
		}

		/// <summary>The buff with this id was picked up: it leaves the ground.</summary>
		public void genrateSceneBuff(long buffId)
		{
			sceneBuffData.RemoveAll(data => data.roleId == buffId);
			ThingUtil.removeThing(buffId);
		}
	}
}
