// The project's own names of the ways a window opens, by number.
public class WindowManager
{
	public class _WINDOW_ID
	{
		/// <summary>
		/// The detail of an item only looked at (opened from a window, not from the pack).
		/// </summary>
		public const int PROP_DETAIL = 12;
	}
}
