// Part of the NGUI toolkit replacement: NGUIText, text layout with a fixed glyph size (no font data).
using System.Collections.Generic;
using UnityEngine;

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }

	/// <summary>Width of one glyph: half the font size, a full one for wide (CJK, full-width) characters.</summary>
	public static float GlyphWidth (char c, int fontSize)
	{
		return c >= '\u2E80' ? fontSize : fontSize * 0.5f;
	}

	static bool IsHex (char c)
	{
		return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
	}

	static bool IsHex (string s, int start, int count)
	{
		for (int i = start; i < start + count; ++i) if (!IsHex (s[i])) return false;
		return true;
	}

	/// <summary>If a markup symbol ([ffffff], [-], [b], [/url], [url=...] ...) starts at index, moves index past it and returns true.</summary>
	public static bool ParseSymbol (string text, ref int index)
	{
		if (text == null || index < 0 || index + 2 >= text.Length || text[index] != '[') return false;
		int close = text.IndexOf (']', index + 1);
		if (close < 0) return false;
		string inner = text.Substring (index + 1, close - index - 1);
		bool known;
		switch (inner) {
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
				known = true; break;
			default:
				known = (inner.Length == 6 && IsHex (inner, 0, 6)) || (inner.Length == 8 && IsHex (inner, 0, 8))
					|| (inner.Length == 2 && IsHex (inner, 0, 2)) || inner.StartsWith ("url=");
				break;
		}
		if (!known) return false;
		index = close + 1;
		return true;
	}

	/// <summary>
	/// Lays the text out in lines no wider than maxWidth (0: no limit). Each line lists the indices (into text)
	/// of the characters it prints; markup is skipped when encoding is on.
	/// </summary>
	public static List<List<int>> Layout (string text, int fontSize, float spacingX, float maxWidth, bool encoding, int maxLines)
	{
		List<List<int>> lines = new List<List<int>> ();
		List<int> line = new List<int> ();
		float x = 0f;
		lines.Add (line);
		if (string.IsNullOrEmpty (text)) return lines;
		for (int i = 0; i < text.Length;) {
			if (encoding) {
				int j = i;
				if (ParseSymbol (text, ref j)) { i = j; continue; }
			}
			char c = text[i];
			if (c == '\r') { ++i; continue; }
			if (c == '\n') {
				if (maxLines > 0 && lines.Count >= maxLines) break;
				line = new List<int> ();
				lines.Add (line);
				x = 0f;
				++i;
				continue;
			}
			float w = GlyphWidth (c, fontSize);
			if (maxWidth > 0f && line.Count > 0 && x + w > maxWidth + 0.01f) {
				if (maxLines > 0 && lines.Count >= maxLines) break;
				line = new List<int> ();
				lines.Add (line);
				x = 0f;
				if (c == ' ') { ++i; continue; }
			}
			line.Add (i);
			x += w + spacingX;
			++i;
		}
		return lines;
	}

	public static float LineWidth (string text, List<int> line, int fontSize, float spacingX)
	{
		if (line.Count == 0) return 0f;
		float x = 0f;
		foreach (int i in line) x += GlyphWidth (text[i], fontSize) + spacingX;
		return x - spacingX;
	}

	/// <summary>Width and height of the printed text.</summary>
	public static Vector2 CalculatePrintedSize (string text, int fontSize, float spacingX, float spacingY, float maxWidth, bool encoding, int maxLines)
	{
		List<List<int>> lines = Layout (text, fontSize, spacingX, maxWidth, encoding, maxLines);
		float w = 0f;
		foreach (List<int> l in lines) w = Mathf.Max (w, LineWidth (text, l, fontSize, spacingX));
		if (string.IsNullOrEmpty (text)) return Vector2.zero;
		float h = lines.Count * fontSize + (lines.Count - 1) * spacingY;
		return new Vector2 (w, h);
	}
}
