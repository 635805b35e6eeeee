using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Points at petrified players with the guide arrow over their name until they are freed or
	/// die, one arrow per player.
	/// </summary>
	public class TeachControl
	{
		private static TeachControl instance;
		private Dictionary<long, UIEffect> effects = new Dictionary<long, UIEffect> ();

		public static TeachControl Instance {
			get {
				if (instance == null)
					instance = new TeachControl ();
				return instance;
			}
		}

		public void AddPanel (TeachVO vo)
		{
			if (vo == null || effects.ContainsKey (vo.ID))
				return;
			ThingPlayer thing = ThingUtil.getThingById (vo.ID);
			if (thing == null)
				return;
			UILabel title = thing.GetTitle ();
			if (title == null)
				return;
			effects [vo.ID] = UICreate.createEffect (title.gameObject, UrlManager.ModelPath ("GUI_xinshou_jiantou", "effects"), 0, 90, 0);
		}

		public void RemoveEffect (long roleId)
		{
			UIEffect effect;
			if (!effects.TryGetValue (roleId, out effect))
				return;
			effects.Remove (roleId);
			if (effect != null)
				Object.Destroy (effect.gameObject);
		}
	}
}
