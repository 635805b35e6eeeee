using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// "Kill" mark shown in the middle of the screen when the player kills another player; it
	/// goes away after a moment.
	/// </summary>
	public class ZhanIcon : MonoBehaviour
	{
		private const float SHOW_TIME = 1.5f;

		void Start ()
		{
			name = "ZhanIcon";
			UISprite icon = UICreate.createUISprite (gameObject, "zhan");
			icon.depth = 10;
			Invoke ("over", SHOW_TIME);
		}

		private void over ()
		{
			Destroy (gameObject);
		}
	}
}
