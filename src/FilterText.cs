/// <summary>
/// Checks what players type: a name may hold letters, digits and Chinese characters only.
/// (No list of filtered words ships with the client, so no word is masked.)
/// </summary>
public class FilterText
{
	private static FilterText instance;

	public static FilterText GetInstance ()
	{
		if (instance == null)
			instance = new FilterText ();
		return instance;
	}

	/// <summary>
	/// True when the text is empty or, with checkChar, holds a character other than a letter, a
	/// digit or a Chinese character.
	/// </summary>
	public bool IsInvalid (string text, bool checkChar = false, int type = 0)
	{
		if (string.IsNullOrEmpty (text) || text.Trim () == "")
			return true;
		if (checkChar) {
			foreach (char c in text) {
				if (!char.IsLetterOrDigit (c) && !(c >= 0x4E00 && c <= 0x9FA5))
					return true;
			}
		}
		return false;
	}

	/// <summary>The text as it may be sent.</summary>
	public string GetFilterStr (string text, int type = 0)
	{
		return text;
	}
}
