/*
 * A popup that is created on first use shows the arena win or loss picture and destroys itself two
 * seconds later. Destroying it unloads the picture and clears the singleton, so the next
 * getInstance builds a fresh object.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The picture shown when an arena or duel fight ends: a win or a loss, for two seconds.
	/// </summary>
	public class AreaKo : Popup
	{
		private static AreaKo instance;
		private SimpleBg result;

		public static AreaKo getInstance()
		{
			if (instance == null) {
				GameObject temp = new GameObject();
				temp.name = "AreaKo";
				temp.transform.localScale = Vector3.one;
				temp.transform.localPosition = Vector3.zero;
				instance = temp.AddComponent<AreaKo>();
			}
			return instance;
		}

		public void showWindow(bool isWin)
		{
			w = 394;
			h = 343;
			// A second result replaces the picture already shown instead of stacking a new one on
			// top of it.
			if (result != null) result.Unload();
			result = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath(isWin ? "area/ko.png" : "area/lose.png"), 0, 0, w, h);
			result.depth = 2;
			show();
			// Cancelling first restarts the two-second timer when a second result arrives before
			// the first goes.
			CancelInvoke("destroy");
			Invoke("destroy", 2);
		}

		void Start()
		{
			OnLaterStart();
		}

		protected override void OnLaterStart()
		{
			base.OnLaterStart();
			gameObject.transform.localPosition = new Vector3(-w / 2, h / 2, 0);
		}

		public override void destroy()
		{
			CancelInvoke("destroy");
			if (result != null) {
				result.Unload();
				result = null;
			}
			instance = null;
			base.destroy();
		}
	}
}
