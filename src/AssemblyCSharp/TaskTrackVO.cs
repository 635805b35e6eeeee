using System.Text.RegularExpressions;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// A task's tracking line from the config: the text shown (with its [url=...] link and colour
	/// markup) and the route its link leads to. A link "route,sceneId,x,y,thingId" fills routeVO
	/// the way HreflLabel reads it; openStr names a window the line opens instead.
	/// </summary>
	public class TaskTrackVO
	{
		public string trackText;
		public string openStr;
		public AutoRouteVO routeVO = new AutoRouteVO ();

		public TaskTrackVO (string desc)
		{
			trackText = desc == null ? "" : desc;
			Match m = Regex.Match (trackText, @"\[url=([^\]]*)\]");
			if (!m.Success)
				return;
			string[] parts = m.Groups [1].Value.Split (',');
			int sceneId, x, y, thingId;
			if (parts.Length >= 5 && parts [0] == "route" && int.TryParse (parts [1], out sceneId)
				&& int.TryParse (parts [2], out x) && int.TryParse (parts [3], out y) && int.TryParse (parts [4], out thingId)) {
				routeVO.sceneId = sceneId;
				routeVO.absolute = new Vector2 (x, y);
				routeVO.thingId = thingId;
				if (thingId != 0)
					routeVO.action = RolePlayer.NPC_TALK;
			}
		}
	}
}
