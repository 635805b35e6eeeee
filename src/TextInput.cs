using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Text field on a background (Style "TextInput"): a UIInput on its object with its label. A text
/// set before the field is made is its hint, shown while it is empty; later it is the value.
/// </summary>
public class TextInput : MonoBehaviour
{
	public UIInput uiInput;
	public UILabel label;
	/// <summary>Called with the field's object when its text changes.</summary>
	public UIEventListener.VoidDelegate onChange;
	public VoidCallback onTextChange;
	public string bgSpriteName = Style.getValue ("TextInput", "upSkin");

	protected int w = 100;
	protected int h = 30;
	protected UIWidget.Pivot labelPivot = UIWidget.Pivot.Left;
	private string text = "";
	private int _maxBytes = 0;
	private int _maxChars = 0;
	private int _maxLines = 0;
	private int depth = 0;
	private UILabel.Overflow overflow = UILabel.Overflow.ClampContent;
	private UISprite bg;
	private BoxCollider box;

	void Start ()
	{
		bg = UICreate.createUISprite (gameObject, bgSpriteName);
		bg.name = "bg";
		bg.type = UIBasicSprite.Type.Sliced;
		label = UICreate.createLabel (gameObject, text, 0, 0, w, h, 20);
		label.name = "label";
		label.color = new Color (100 / 255f, 58 / 255f, 31 / 255f);
		uiInput = gameObject.AddComponent<UIInput> ();
		uiInput.label = label;
		uiInput.maxBytes = _maxBytes;
		uiInput.characterLimit = _maxChars;
		EventDelegate.Add (uiInput.onChange, onInputChange);
		box = gameObject.AddComponent<BoxCollider> ();
		layout ();
	}

	/// <summary>The field's rectangle has its top-left corner at the object's origin.</summary>
	protected virtual void layout ()
	{
		if (label == null)
			return;
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.transform.localPosition = Vector3.zero;
		bg.SetDimensions (w, h);
		bg.depth = depth;
		label.overflowMethod = overflow;
		label.pivot = labelPivot;
		label.SetDimensions (w - 10, h);
		label.maxLineCount = _maxLines;
		label.depth = depth + 1;
		Vector2 o = NGUIMath.GetPivotOffset (labelPivot);
		label.transform.localPosition = new Vector3 (5f + o.x * (w - 10), -h + o.y * h, -1f);
		box.center = new Vector3 (w / 2f, -h / 2f, 0f);
		box.size = new Vector3 (w, h, 0f);
	}

	private void onInputChange ()
	{
		if (onChange != null)
			onChange (gameObject);
		if (onTextChange != null)
			onTextChange ();
	}

	public string getText ()
	{
		return uiInput != null ? uiInput.value : "";
	}

	public void setText (string txt)
	{
		if (uiInput != null)
			uiInput.value = txt;
		else
			text = txt ?? "";
	}

	public string Value {
		get { return getText (); }
		set { setText (value); }
	}

	/// <summary>Limit of the text in bytes (a non-ASCII character takes two).</summary>
	public int maxBytes {
		get { return _maxBytes; }
		set { _maxBytes = value; if (uiInput != null) uiInput.maxBytes = value; }
	}

	public int maxChars {
		get { return _maxChars; }
		set { _maxChars = value; if (uiInput != null) uiInput.characterLimit = value; }
	}

	public int maxLines {
		get { return _maxLines; }
		set { _maxLines = value; layout (); }
	}

	public void SetoverflowMethod (UILabel.Overflow method)
	{
		overflow = method;
		layout ();
	}

	public void chatLabelPivot (UIWidget.Pivot pivot)
	{
		labelPivot = pivot;
		layout ();
	}

	public void setSize (int w, int h)
	{
		this.w = w;
		this.h = h;
		layout ();
	}

	public void setLocation (float x, float y, float z = 0f)
	{
		transform.localPosition = new Vector3 (x, y, z);
	}

	public void setDepth (int d)
	{
		depth = d;
		layout ();
	}
}
