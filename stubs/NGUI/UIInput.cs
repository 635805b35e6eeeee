// Part of the NGUI toolkit replacement: UIInput, a text field fed by the host's typed characters and keys.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum InputType { Standard, AutoCorrect, Password }
	public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
	public delegate char OnValidate (string text, int charIndex, char addedChar);

	public static UIInput current;

	public UILabel label;
	public InputType inputType = InputType.Standard;
	public KeyboardType keyboardType = KeyboardType.Default;
	public int characterLimit = 0;
	/// <summary>Limit of the text's length in bytes (0: none): one byte for an ASCII character, two for any other.</summary>
	public int maxBytes = 0;
	public Color activeTextColor = Color.white;
	public Color caretColor = new Color (1f, 1f, 1f, 0.8f);
	public Color selectionColor = new Color (1f, 223f / 255f, 141f / 255f, 0.5f);
	public OnValidate onValidate;
	public List<EventDelegate> onSubmit = new List<EventDelegate> ();
	public List<EventDelegate> onChange = new List<EventDelegate> ();

	string mValue = "";
	string mDefaultText;

	public string value {
		get { return mValue; }
		set {
			Init ();
			string v = value ?? "";
			if (v == mValue) { UpdateLabel (); return; }
			mValue = v;
			UpdateLabel ();
			ExecuteOnChange ();
		}
	}

	/// <summary>Old name of value.</summary>
	public string text { get { return value; } set { this.value = value; } }

	/// <summary>Whether the field has the focus (UICamera.selectedObject), so typed keys go to it.</summary>
	public bool selected {
		get { return UICamera.selectedObject == gameObject; }
		set {
			if (value) UICamera.selectedObject = gameObject;
			else if (UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
		}
	}

	void Init ()
	{
		if (mDefaultText == null) mDefaultText = label != null ? label.text : "";
	}

	void Start () { Init (); UpdateLabel (); }

	void OnSelect (bool isSelected) { UpdateLabel (); }

	void UpdateLabel ()
	{
		if (label == null) return;
		Init ();
		if (string.IsNullOrEmpty (mValue) && !selected) { label.text = mDefaultText; return; }
		label.text = inputType == InputType.Password ? new string ('*', mValue.Length) : mValue;
	}

	static int ByteCount (string s)
	{
		int n = 0;
		foreach (char c in s) n += c < 0x80 ? 1 : 2;
		return n;
	}

	/// <summary>Types the text character by character, as keys typed into the field; a newline submits.</summary>
	public void Type (string s)
	{
		if (string.IsNullOrEmpty (s)) return;
		Init ();
		foreach (char c in s) {
			if (c == '\n' || c == '\r') { Submit (); UICamera.Notify (gameObject, "OnSubmit", null); continue; }
			if (c == '\b') { ProcessKey (KeyCode.Backspace); continue; }
			Insert (c);
		}
	}

	/// <summary>Adds one typed character at the end, if the limits and onValidate let it in.</summary>
	public bool Insert (char c)
	{
		if (characterLimit > 0 && mValue.Length >= characterLimit) return false;
		char ch = c;
		if (onValidate != null) ch = onValidate (mValue, mValue.Length, ch);
		if (ch == 0) return false;
		if (maxBytes > 0 && ByteCount (mValue) + ByteCount (ch.ToString ()) > maxBytes) return false;
		value = mValue + ch;
		return true;
	}

	/// <summary>A key for the field: Backspace deletes the last character, Return submits.</summary>
	public void ProcessKey (KeyCode key)
	{
		if (key == KeyCode.Backspace) {
			if (mValue.Length > 0) value = mValue.Substring (0, mValue.Length - 1);
		} else if (key == KeyCode.Return || key == KeyCode.KeypadEnter) {
			Submit ();
		}
	}

	public void Submit ()
	{
		if (current != null) return;
		current = this;
		EventDelegate.Execute (onSubmit);
		current = null;
	}

	void ExecuteOnChange ()
	{
		if (current != null) return;
		current = this;
		EventDelegate.Execute (onChange);
		current = null;
	}
}
