/*
 * Shows one wedding option in the marriage window. Start builds a picture, two centred labels and
 * a click collider, then calls refresh to fill them from data. setData can come before or after
 * Start, because refresh does nothing until both the widgets and the data exist. SetGray keeps its
 * flag, so a later refresh applies it again. A click looks up the enclosing GodsentMarriageWindow
 * and passes Index to it.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One wedding kind to choose (WeddingCostVO): its picture, its cost and the item it takes; a
/// click chooses it in the marriage window, which marks the chosen one gray (SetGray).
/// </summary>
public class WeddingCostItem : MonoBehaviour
{
	/// <summary>Tier of the wedding, 1 to 3.</summary>
	public int Index = 0;
	public WeddingCostVO data;

	/// <summary>
	/// Kept so that a gray state set before Start builds the picture is still applied by refresh.
	/// </summary>
	private bool isGray = false;
	private UIAtlasSimpleBg picture;
	private UILabel costLabel;
	private UILabel propLabel;

	void Start ()
	{
		picture = UICreate.createUIAtlasSimpleBg (gameObject, "", 0f, 0f, 1, 1, 0f);
		picture.name = "picture";
		costLabel = UICreate.createLabel (gameObject, "", 0, -120, 260, 30, 20);
		costLabel.name = "cost";
		costLabel.pivot = UIWidget.Pivot.Center;
		costLabel.transform.localPosition = new Vector3 (0f, -120f, 0f);
		costLabel.depth = 2;
		propLabel = UICreate.createLabel (gameObject, "", 0, -150, 260, 30, 20);
		propLabel.name = "prop";
		propLabel.pivot = UIWidget.Pivot.Center;
		propLabel.transform.localPosition = new Vector3 (0f, -150f, 0f);
		propLabel.depth = 2;
		// Without this 260 by 300 collider the item gets no clicks, and onItemClick never runs.
		BoxCollider box = gameObject.AddComponent<BoxCollider> ();
		box.size = new Vector3 (260f, 300f, 0f);
		UIEventListener.Get (gameObject).onClick += onItemClick;
		refresh ();
	}

	public void setData (WeddingCostVO vo)
	{
		data = vo;
		refresh ();
	}

	private void refresh ()
	{
		if (picture == null || data == null)
			return;
		picture.Url = UrlManager.ModuleAtlasPath ("wedding", data.weddingType, "uiatlas");
		picture.setGray (isGray);
		costLabel.text = data.weddingCost;
		// An empty propId skips the lookup; both that case and a null lookup leave the prop label
		// empty.
		ToolVO prop = string.IsNullOrEmpty (data.propId) ? null : MoreUtil.PackVo (data.propId);
		propLabel.text = prop != null ? prop.name : "";
	}

	public void SetGray (bool gray)
	{
		isGray = gray;
		if (picture != null)
			picture.setGray (gray);
	}

	public void SetLocation (float x, float y)
	{
		transform.localPosition = new Vector3 (x, y, 0f);
	}

	private void onItemClick (GameObject go)
	{
		// If no window is found above this item, the click is ignored.
		GodsentMarriageWindow window = NGUITools.FindInParents<GodsentMarriageWindow> (gameObject);
		if (window != null)
			window.SetCurrentSelected (Index);
	}
}
