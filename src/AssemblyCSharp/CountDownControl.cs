/*
 * Lazily builds, initialises and caches one ImageCountDownPanel per id in one shared instance;
 * ClearPanel cleans and drops it, so the next GetPanel for that id builds a new one.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// The count-down numbers above things, one ImageCountDownPanel per thing id.
	/// </summary>
	public class CountDownControl
	{
		private static CountDownControl instance;
		private Dictionary<long, ImageCountDownPanel> panels = new Dictionary<long, ImageCountDownPanel>();

		public static CountDownControl Instance {
			get {
				if (instance == null) instance = new CountDownControl();
				return instance;
			}
		}

		public ImageCountDownPanel GetPanel(long id)
		{
			ImageCountDownPanel panel;
			if (!panels.TryGetValue(id, out panel)) {
				panel = new ImageCountDownPanel();
				panel.ID = id;
				panel.Init();
				panels[id] = panel;
			}
			return panel;
		}

		public void ClearPanel(long id)
		{
			ImageCountDownPanel panel;
			// Unknown ids are ignored.
			if (panels.TryGetValue(id, out panel)) {
				panel.Clean();
				panels.Remove(id);
			}
		}
	}
}
