using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// A number drawn in digit sprites of the number atlas: sprite prefix + digit, numWidth apart.
/// </summary>
public class NumberImage : MonoBehaviour
{
	public string prefix = "";
	public int numWidth = 20;

	protected int digitW = 0;
	protected int digitH = 0;
	protected int depth = 0;
	private string shown = null;
	private bool isCreate = false;
	private List<UISprite> digits = new List<UISprite> ();

	void Start ()
	{
		isCreate = true;
		if (shown != null)
			draw ();
	}

	public bool IsCreate {
		get { return isCreate; }
	}

	/// <summary>Shows the number, then the characters of tail as sprites of their own.</summary>
	public void setNum (int num, string tail = "")
	{
		shown = num.ToString () + (tail ?? "");
		if (isCreate)
			draw ();
	}

	protected void draw ()
	{
		if (shown == null)
			return;
		for (int i = 0; i < shown.Length; i++) {
			string name = prefix + shown [i];
			UISprite sp;
			if (i < digits.Count) {
				sp = digits [i];
				sp.spriteName = name;
				sp.gameObject.SetActive (true);
			} else {
				sp = UICreate.createUISprite (gameObject, name, 0f, 0f, null, MyUISettings.number);
				digits.Add (sp);
			}
			sp.name = "num" + i;
			if (digitW > 0 && digitH > 0)
				sp.SetDimensions (digitW, digitH);
			else
				sp.MakePixelPerfect ();
			sp.depth = depth;
			sp.transform.localPosition = new Vector3 (i * numWidth, 0f, 0f);
		}
		for (int i = shown.Length; i < digits.Count; i++)
			digits [i].gameObject.SetActive (false);
	}

	/// <summary>Size of each digit; 0 by 0 keeps the sprites' own size.</summary>
	public void setDimensions (int w, int h)
	{
		digitW = w;
		digitH = h;
		if (isCreate)
			draw ();
	}

	public void setLocation (float x, float y, float z = 0f)
	{
		transform.localPosition = new Vector3 (x, y, z);
	}
}
