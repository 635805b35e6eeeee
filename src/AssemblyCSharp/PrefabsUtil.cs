using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Builds the shared small UI pieces: a page dot (MailPagePrb) of a paged list.
	/// </summary>
	public class PrefabsUtil
	{
		public static GameObject getMailPagePrefab ()
		{
			GameObject go = new GameObject ("MailPagePrb");
			GameObject windowUI = DataUtils.getWindowUIGo;
			if (windowUI != null)
				go.layer = windowUI.layer;
			go.AddComponent<MailPagePrb> ();
			return go;
		}
	}
}
