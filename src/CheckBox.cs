/*
 * The setters only store values in fields and call refresh, which does nothing until Start has
 * made the sprite and the label. Start then applies every stored setting, so the setters can be
 * called before or after Start. A box's group membership is kept in ButtonGroup by name; it is
 * added when groupName is set and removed when the name changes or the box is destroyed.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Check box with its text: a click ticks or unticks it (in a group, ticks it and unticks the
/// others), then tells onStateChange, onSelect and onClick. Skins come from Style "CheckBox".
/// </summary>
public class CheckBox : MonoBehaviour
{
	public delegate void BoolCheckBoxDelegate (CheckBox box, bool state);

	public UIEventListener.VoidDelegate onClick;
	public UICheckbox.OnStateChange onStateChange;
	public BoolCheckBoxDelegate onSelect;
	/// <summary>Called once the box and its label are made.</summary>
	public VoidCallback callBack;
	public int fontSize = 20;
	public UISprite bg;
	public UILabel label;

	private bool _selected = false;
	private string _groupName;
	private string text = "";
	private int depth = 0;
	private Color labelColor = new Color (100 / 255f, 58 / 255f, 31 / 255f);
	private UILabel.Effect labelEffect = UILabel.Effect.Outline;
	private int textW = 0;
	private int textH = 0;

	void Start ()
	{
		bg = UICreate.createUISprite (gameObject, Style.getValue ("CheckBox", "upSkin"));
		bg.name = "bg";
		label = UICreate.createLabel (gameObject, text, 0, 0, 100, 30, fontSize);
		label.name = "label";
		// The collider has the background sprite's size only, so clicks on the label beside it are
		// not caught.
		BoxCollider box = gameObject.AddComponent<BoxCollider> ();
		box.size = new Vector3 (bg.width, bg.height, 0f);
		refresh ();
		if (callBack != null)
			callBack ();
	}

	private void refresh ()
	{
		// Before Start, the settings are kept and applied later by Start's call.
		if (bg == null)
			return;
		bg.spriteName = Style.getValue ("CheckBox", _selected ? "selectedUpSkin" : "upSkin");
		bg.depth = depth;
		label.text = text;
		label.fontSize = fontSize;
		label.color = labelColor;
		label.effectStyle = labelEffect;
		label.depth = depth + 1;
		// The label sits at half the box width plus 5; for a 30-wide box that is x 20.
		label.transform.localPosition = new Vector3 (bg.width / 2f + 5f, 0f, 0f);
		// With textW at its default of 0, the label keeps its default size.
		if (textW > 0) {
			label.overflowMethod = UILabel.Overflow.ResizeHeight;
			label.SetDimensions (textW, textH);
		}
	}

	void OnClick ()
	{
		if (_groupName != null) {
			// An already ticked box in a group ignores the click: no untick, no sound, no
			// callbacks.
			if (_selected)
				return;
			ButtonGroup.getGroup (_groupName).reset ();
			Selected = true;
		} else {
			// The callbacks receive the new state.
			Selected = !_selected;
		}
		AudioUtil.playClickBtnSound ();
		if (onStateChange != null)
			onStateChange (_selected);
		if (onSelect != null)
			onSelect (this, _selected);
		if (onClick != null)
			onClick (gameObject);
	}

	public bool Selected {
		get { return _selected; }
		// Setting this in code redraws the box but fires none of the click callbacks.
		set {
			_selected = value;
			refresh ();
		}
	}

	/// <summary>Boxes of one group name tick one at a time.</summary>
	public string groupName {
		get { return _groupName; }
		set {
			// Setting the same name again does nothing, so the box is never added to a group
			// twice; null takes it out of any group.
			if (_groupName == value)
				return;
			if (_groupName != null)
				ButtonGroup.getGroup (_groupName).reomve (this);
			_groupName = value;
			if (_groupName != null)
				ButtonGroup.getGroup (_groupName).add (this);
		}
	}

	void OnDestroy ()
	{
		if (_groupName != null)
			ButtonGroup.getGroup (_groupName).reomve (this);
	}

	public void setText (string txt)
	{
		text = txt ?? "";
		refresh ();
	}

	/// <summary>The text wraps in w and grows in height.</summary>
	public void SetTextSize (int w, int h)
	{
		textW = w;
		textH = h;
		refresh ();
	}

	public void setLabelColor (Color color)
	{
		labelColor = color;
		refresh ();
	}

	public void setLabelEffect (UILabel.Effect effect)
	{
		labelEffect = effect;
		refresh ();
	}

	public void setDepth (int d)
	{
		depth = d;
		refresh ();
	}

	public void setLocation (float x, float y, float z = 0f)
	{
		transform.localPosition = new Vector3 (x, y, z);
	}
}
