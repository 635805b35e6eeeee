/*
 * Shows a round option dot with a text label beside it. Start builds the sprite, label and box
 * collider, and every change made through Selected, SetGray and setText goes through refresh.
 * Values set before Start are kept in the fields and applied when Start calls refresh. A click on
 * a dot that is not gray selects it, plays the click sound and passes the dot's GameObject to
 * onClick.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Round option dot with its text: a click chooses it and tells onClick. Gray dots take no
/// clicks. Skins come from Style "CheckDots".
/// </summary>
public class CheckDots : MonoBehaviour
{
	public UIEventListener.VoidDelegate onClick;

	private bool _selected = false;
	private bool isGray = false;
	private string text = "";
	private UISprite dot;
	private UILabel label;
	private BoxCollider box;

	void Start ()
	{
		dot = UICreate.createUISprite (gameObject, Style.getValue ("CheckDots", "normal"));
		dot.name = "dot";
		label = UICreate.createLabel (gameObject, text, 0, 0, 100, 30, 20);
		label.name = "label";
		label.color = new Color (100 / 255f, 58 / 255f, 31 / 255f);
		// The label starts half the dot's width plus 5 to the right of centre, so a 30-wide dot
		// puts it at x = 20.
		label.transform.localPosition = new Vector3 (dot.width / 2f + 5f, 0f, 0f);
		box = gameObject.AddComponent<BoxCollider> ();
		box.size = new Vector3 (dot.width, dot.height, 0f);
		refresh ();
	}

	private void refresh ()
	{
		// Before Start there is no sprite yet, so the setters only store their values.
		if (dot == null)
			return;
		dot.spriteName = Style.getValue ("CheckDots", _selected ? "selected" : "normal");
		dot.color = isGray ? new Color (0f, 1f, 1f, 1f) : Color.white;
		label.text = text;
		// Turning off the collider keeps clicks from reaching OnClick while the dot is gray.
		box.enabled = !isGray;
	}

	void OnClick ()
	{
		if (isGray)
			return;
		// Only this dot is selected here; other dots keep their state unless the onClick handler
		// clears them.
		Selected = true;
		AudioUtil.playClickBtnSound ();
		if (onClick != null)
			onClick (gameObject);
	}

	public bool Selected {
		get { return _selected; }
		set {
			_selected = value;
			refresh ();
		}
	}

	public void SetGray (bool gray)
	{
		isGray = gray;
		refresh ();
	}

	public void setText (string txt)
	{
		text = txt ?? "";
		refresh ();
	}
}
