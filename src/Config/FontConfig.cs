// The project's own label helpers: NGUI colour codes, number labels, the common label colours and sizes.
using UnityEngine;

namespace AssemblyCSharp
{
	public class FontConfig
	{
		/// <summary>
		/// Colour of titles and plain words in windows (the brown the code writes as "563311").
		/// </summary>
		public static Color WordColor = new Color (0x56 / 255f, 0x33 / 255f, 0x11 / 255f, 1f);
		public static Color itemnameColor = Color.black;
		public static Vector2 stroke_0 = Vector2.zero;
		public static Vector2 stroke_1 = Vector2.one;
		public static Vector3 normal_size = Vector3.one;

		/// <summary>
		/// Wraps str in an NGUI colour code, e.g. ("5", "ff0000") gives "[ff0000]5[-]".
		/// </summary>
		public static string makeColorStr (string str, string color)
		{
			return "[" + color + "]" + str + "[-]";
		}

		/// <summary>
		/// Sets the label's text (an empty text clears it for the appends that follow) and, when
		/// size is above 0, its font size.
		/// </summary>
		public static void changeNumLabel (UILabel label, string text = "", int size = 0)
		{
			label.text = text;
			if (size > 0)
				label.fontSize = size;
		}

		/// <summary>
		/// Fits the label's click box to the width of text at the label's font size, starting at
		/// the label's left edge.
		/// </summary>
		public static void fixedColliderSize (string text, UILabel label)
		{
			BoxCollider collider = label.gameObject.GetComponent<BoxCollider> ();
			if (collider == null)
				collider = label.gameObject.AddComponent<BoxCollider> ();
			float width = text.Length * label.fontSize;
			collider.size = new Vector3 (width, label.fontSize, 0);
			collider.center = new Vector3 (width / 2, 0, 0);
		}
	}
}
