// Part of the NGUI toolkit replacement: UILabel, a text widget that keeps its text and lays it out with NGUIText.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8, DropShadow }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
	public enum Crispness { Never, OnDesktop, Always }

	string mText = "";
	int mFontSize = 16;
	UIFont mFont;
	Font mTrueTypeFont;
	FontStyle mFontStyle = FontStyle.Normal;
	Effect mEffectStyle = Effect.None;
	Color mEffectColor = Color.black;
	Vector2 mEffectDistance = Vector2.one;
	Overflow mOverflow = Overflow.ShrinkContent;
	NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
	int mSpacingX = 0;
	int mSpacingY = 0;
	bool mApplyGradient = false;
	Color mGradientTop = Color.white;
	Color mGradientBottom = new Color (0.7f, 0.7f, 0.7f);
	int mMaxLineCount = 0;
	/// <summary>
	/// This is fixed to true in this stub, with no supportEncoding property, unlike NGUI's UILabel,
	/// where encoding can be turned off so that tags print as plain text.
	/// </summary>
	const bool mEncoding = true;
	Crispness mCrispness = Crispness.OnDesktop;
	Vector2 mPrintedSize = Vector2.zero;
	float mScale = 1f;
	List<List<int>> mLines = new List<List<int>> ();
	bool mProcessing;

	public UILabel () { mWidth = 100; mHeight = 20; }

	public string text {
		get { return mText; }
		set {
			string v = value ?? "";
			if (v == mText) return;
			mText = v;
			ProcessText ();
		}
	}

	public int fontSize {
		get { return mFontSize; }
		set { value = Mathf.Clamp (value, 0, 256); if (mFontSize == value) return; mFontSize = value; ProcessText (); }
	}

	public UIFont bitmapFont { get { return mFont; } set { mFont = value; } }
	/// <summary>
	/// Setting the font here only stores it and leaves the dynamic font and the layout as they
	/// were, unlike NGUI, whose setter clears the dynamic font and marks the label for processing.
	/// </summary>
	public UIFont font { get { return mFont; } set { mFont = value; } }

	/// <summary>The font, bitmap (UIFont) or dynamic (Font).</summary>
	public Object ambigiousFont {
		get { return mFont != null ? (Object)mFont : mTrueTypeFont; }
		set { mFont = value as UIFont; mTrueTypeFont = value as Font; }
	}

	/// <summary>
	/// Here fontStyle is only stored and the layout ignores it, unlike NGUI, where a change of
	/// style makes the label process its text again.
	/// </summary>
	public FontStyle fontStyle { get { return mFontStyle; } set { mFontStyle = value; } }
	public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }
	public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }
	public Vector2 effectDistance { get { return mEffectDistance; } set { mEffectDistance = value; } }
	public NGUIText.Alignment alignment { get { return mAlignment; } set { mAlignment = value; } }
	public bool applyGradient { get { return mApplyGradient; } set { mApplyGradient = value; } }
	public Color gradientTop { get { return mGradientTop; } set { mGradientTop = value; } }
	public Color gradientBottom { get { return mGradientBottom; } set { mGradientBottom = value; } }
	public Crispness keepCrispWhenShrunk { get { return mCrispness; } set { mCrispness = value; } }

	public Overflow overflowMethod {
		get { return mOverflow; }
		set { if (mOverflow == value) return; mOverflow = value; ProcessText (); }
	}

	public int spacingX {
		get { return mSpacingX; }
		set { if (mSpacingX == value) return; mSpacingX = value; ProcessText (); }
	}

	public int spacingY {
		get { return mSpacingY; }
		set { if (mSpacingY == value) return; mSpacingY = value; ProcessText (); }
	}

	public int maxLineCount {
		get { return mMaxLineCount; }
		set { if (mMaxLineCount == value) return; mMaxLineCount = Mathf.Max (value, 0); ProcessText (); }
	}

	public bool multiLine {
		get { return mMaxLineCount != 1; }
		set { if ((mMaxLineCount != 1) == value) return; mMaxLineCount = value ? 0 : 1; ProcessText (); }
	}

	/// <summary>Old name of the width a line may take.</summary>
	public int lineWidth { get { return width; } set { width = value; } }

	/// <summary>Size of the text as printed (scaled down when ShrinkContent shrinks it).</summary>
	public Vector2 printedSize { get { return mPrintedSize; } }

	/// <summary>Printed size the given text would take with this label's font size, spacing and width.</summary>
	public Vector2 lastPrintedSize (string s)
	{
		float maxW = mOverflow == Overflow.ResizeFreely ? 0f : mWidth;
		return NGUIText.CalculatePrintedSize (s, mFontSize, mSpacingX, mSpacingY, maxW, mEncoding, mMaxLineCount);
	}

	protected override void OnResize ()
	{
		if (!mProcessing) ProcessText ();
	}

	/// <summary>Wraps the text and, by the overflow method, resizes the label or shrinks the text.</summary>
	public void ProcessText ()
	{
		if (mProcessing) return;
		mProcessing = true;
		try {
			float maxW = mOverflow == Overflow.ResizeFreely ? 0f : mWidth;
			int maxLines = mMaxLineCount;
			mScale = 1f;
			mLines = NGUIText.Layout (mText, mFontSize, mSpacingX, maxW, mEncoding, maxLines);
			Vector2 size = Measure (mFontSize);
			if (mOverflow == Overflow.ResizeFreely) {
				SetSize (Mathf.CeilToInt (size.x), Mathf.CeilToInt (Mathf.Max (size.y, mFontSize)));
			} else if (mOverflow == Overflow.ResizeHeight) {
				SetSize (mWidth, Mathf.CeilToInt (Mathf.Max (size.y, mFontSize)));
			} else if (mOverflow == Overflow.ShrinkContent && size.y > mHeight) {
				// shrink the font until the wrapped text fits the height
				int fs = mFontSize;
				while (fs > 1 && size.y > mHeight) {
					--fs;
					mLines = NGUIText.Layout (mText, fs, mSpacingX, maxW, mEncoding, maxLines);
					size = Measure (fs);
				}
				mScale = (float)fs / Mathf.Max (1, mFontSize);
			} else if (mOverflow == Overflow.ClampContent && size.y > mHeight) {
				// drop the lines that do not fit
				int fit = Mathf.Max (1, Mathf.FloorToInt ((mHeight + mSpacingY) / (float)(mFontSize + mSpacingY)));
				if (fit < mLines.Count) mLines.RemoveRange (fit, mLines.Count - fit);
				size = Measure (mFontSize);
			}
			mPrintedSize = size;
		} finally {
			mProcessing = false;
		}
	}

	Vector2 Measure (int fs)
	{
		if (string.IsNullOrEmpty (mText)) return Vector2.zero;
		float w = 0f;
		foreach (List<int> l in mLines) w = Mathf.Max (w, NGUIText.LineWidth (mText, l, fs, mSpacingX));
		return new Vector2 (w, mLines.Count * fs + (mLines.Count - 1) * mSpacingY);
	}

	public override void MakePixelPerfect ()
	{
		base.MakePixelPerfect ();
		if (mOverflow == Overflow.ResizeFreely) ProcessText ();
	}

	/// <summary>The url of the [url=...] link printed at the given world position, or null.</summary>
	public string GetUrlAtPosition (Vector3 worldPos)
	{
		int index = GetCharacterIndexAtPosition (worldPos);
		if (index < 0) return null;
		string url = null;
		for (int i = 0; i <= index && i < mText.Length; ++i) {
			if (mText[i] != '[') continue;
			if (string.CompareOrdinal (mText, i, "[url=", 0, 5) == 0) {
				int close = mText.IndexOf (']', i);
				if (close > 0) url = mText.Substring (i + 5, close - i - 5);
			} else if (string.CompareOrdinal (mText, i, "[/url]", 0, 6) == 0) {
				url = null;
			}
		}
		return url;
	}

	/// <summary>Index into text of the character printed at (or nearest on its line to) the given world position; -1 if none.</summary>
	int GetCharacterIndexAtPosition (Vector3 worldPos)
	{
		if (string.IsNullOrEmpty (mText) || mLines.Count == 0) return -1;
		Vector3 local = transform.InverseTransformPoint (worldPos);
		Vector4 d = drawingDimensions;
		int fs = Mathf.Max (1, Mathf.RoundToInt (mFontSize * mScale));
		float lineH = fs + mSpacingY;
		int line = Mathf.FloorToInt ((d.w - local.y) / lineH);
		if (line < 0 || line >= mLines.Count) return -1;
		List<int> chars = mLines[line];
		if (chars.Count == 0) return -1;
		float lw = NGUIText.LineWidth (mText, chars, fs, mSpacingX);
		float x = d.x;
		NGUIText.Alignment a = mAlignment;
		if (a == NGUIText.Alignment.Automatic)
			a = (mPivot == Pivot.Top || mPivot == Pivot.Center || mPivot == Pivot.Bottom) ? NGUIText.Alignment.Center
				: (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) ? NGUIText.Alignment.Right : NGUIText.Alignment.Left;
		if (a == NGUIText.Alignment.Center) x += (mWidth - lw) * 0.5f;
		else if (a == NGUIText.Alignment.Right) x += mWidth - lw;
		foreach (int i in chars) {
			float w = NGUIText.GlyphWidth (mText[i], fs);
			if (local.x < x + w + mSpacingX) return i;
			x += w + mSpacingX;
		}
		return chars[chars.Count - 1];
	}
}
