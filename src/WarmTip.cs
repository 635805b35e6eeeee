using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Tip on the main screen telling what the player is doing by itself (hooking, a temporary
/// operation, walking a route), with an arrow that can point the way; TipOption.None hides it.
/// </summary>
public class WarmTip : MonoBehaviour
{
	private static WarmTip instance;

	private TipOption option = TipOption.None;
	private UISprite tip;
	private UISprite arrow;

	public static WarmTip GetInstance ()
	{
		if (instance == null) {
			instance = UICreate.create<WarmTip> (DataUtils.getMainUIGo, 0f, -150f, 0f);
			instance.name = "WarmTip";
		}
		return instance;
	}

	public static void dispose ()
	{
		if (instance != null) {
			Object.Destroy (instance.gameObject);
			instance = null;
		}
	}

	void Start ()
	{
		tip = UICreate.createUISprite (gameObject, "warmTip_" + option);
		tip.name = "tip";
		arrow = UICreate.createUISprite (gameObject, "warmTip_arrow");
		arrow.name = "arrow";
		arrow.gameObject.SetActive (false);
		refresh ();
	}

	/// <summary>Shows the tip of the option (the second argument: callers pass false).</summary>
	public void Show (TipOption option, bool isFlash)
	{
		this.option = option;
		refresh ();
	}

	private void refresh ()
	{
		if (tip == null)
			return;
		tip.spriteName = "warmTip_" + option;
		tip.gameObject.SetActive (option != TipOption.None);
	}

	/// <summary>Shows or hides the arrow at (x, y) of the tip.</summary>
	public void ActiveArrow (bool active, float x, float y)
	{
		if (arrow == null)
			return;
		arrow.transform.localPosition = new Vector3 (x, y, 0f);
		arrow.gameObject.SetActive (active);
	}
}
