using System;

/// <summary>
/// Turns seconds into the texts the windows show: durations in days, hours, minutes and seconds
/// (units from the language file: 27 day, 28 hour, 25 minute, 26 second), clock-style countdowns,
/// and dates of server ticks (Unix seconds, shown in the server's time zone, UTC+8; 24 and 25 are
/// the hour and minute marks of a date).
/// </summary>
public class TimeTransform
{
	private static TimeTransform instance;
	private static readonly DateTime EPOCH = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	private const int SERVER_UTC_OFFSET = 8 * 3600;

	public static TimeTransform getInstance ()
	{
		if (instance == null)
			instance = new TimeTransform ();
		return instance;
	}

	/// <summary>
	/// Now in Unix seconds, as text.
	/// </summary>
	public static string GetUnix ()
	{
		return ((long)(DateTime.UtcNow - EPOCH).TotalSeconds).ToString ();
	}

	private static DateTime serverTime (long tick)
	{
		return EPOCH.AddSeconds (tick + SERVER_UTC_OFFSET);
	}

	private static long parseTick (string tick)
	{
		long t;
		long.TryParse (tick, out t);
		return t;
	}

	/// <summary>
	/// "2014-03-12 08:05:09" for a tick given as text.
	/// </summary>
	public static string GetNoralTime (string tick)
	{
		return serverTime (parseTick (tick)).ToString ("yyyy-MM-dd HH:mm:ss");
	}

	/// <summary>
	/// The clock time of a chat message, "08:05".
	/// </summary>
	public static string getFormatNormalTime (string tick)
	{
		return serverTime (parseTick (tick)).ToString ("HH:mm");
	}

	/// <summary>
	/// The day of a tick, "2014-03-12".
	/// </summary>
	public static string transSeconds9 (long tick)
	{
		return serverTime (tick).ToString ("yyyy-MM-dd");
	}

	/// <summary>
	/// Two digits: 5 gives "05".
	/// </summary>
	public string secondFill (int n)
	{
		return n < 10 && n >= 0 ? "0" + n : n.ToString ();
	}

	/// <summary>
	/// "1天2小时3分[4秒]": days, hours, minutes, and seconds when asked; leading zero parts are
	/// left out, so 125 gives "2分5秒".
	/// </summary>
	public string transSeconds1 (long secs, bool showSec)
	{
		if (secs < 0)
			secs = 0;
		long d = secs / 86400, h = secs % 86400 / 3600, m = secs % 3600 / 60, s = secs % 60;
		string text = "";
		if (d > 0)
			text += d + LanUtil.getValue (27);
		if (d > 0 || h > 0)
			text += h + LanUtil.getValue (28);
		text += m + LanUtil.getValue (25);
		if (showSec)
			text += s + LanUtil.getValue (26);
		return text;
	}

	/// <summary>
	/// The date and time of a tick, "03-12 08:05".
	/// </summary>
	public string transSeconds2 (long tick)
	{
		return serverTime (tick).ToString ("MM-dd HH:mm");
	}

	/// <summary>
	/// Like transSeconds1 but in hours without days: 90061 gives "25小时1分[1秒]".
	/// </summary>
	public string transSeconds3 (long secs, bool showSec)
	{
		if (secs < 0)
			secs = 0;
		long h = secs / 3600, m = secs % 3600 / 60, s = secs % 60;
		string text = "";
		if (h > 0)
			text += h + LanUtil.getValue (28);
		text += m + LanUtil.getValue (25);
		if (showSec)
			text += s + LanUtil.getValue (26);
		return text;
	}

	/// <summary>
	/// Minutes and seconds of a short countdown, "02:05".
	/// </summary>
	public string transSeconds5 (long secs)
	{
		if (secs < 0)
			secs = 0;
		return secondFill ((int)(secs / 60)) + ":" + secondFill ((int)(secs % 60));
	}

	/// <summary>
	/// A countdown clock "01:02:05".
	/// </summary>
	public string transSeconds6 (long secs)
	{
		if (secs < 0)
			secs = 0;
		return secondFill ((int)(secs / 3600)) + ":" + secondFill ((int)(secs % 3600 / 60)) + ":" + secondFill ((int)(secs % 60));
	}

	/// <summary>
	/// Month, day and time of a tick, "03-12 08时05分".
	/// </summary>
	public string transSeconds8 (long tick)
	{
		DateTime t = serverTime (tick);
		return t.ToString ("MM-dd ") + t.ToString ("HH") + LanUtil.getValue (24) + t.ToString ("mm") + LanUtil.getValue (25);
	}

	/// <summary>
	/// Like transSeconds8 with the year, "2014-03-12 08时05分".
	/// </summary>
	public string transSeconds10 (long tick)
	{
		DateTime t = serverTime (tick);
		return t.ToString ("yyyy-MM-dd ") + t.ToString ("HH") + LanUtil.getValue (24) + t.ToString ("mm") + LanUtil.getValue (25);
	}

	/// <summary>
	/// A long countdown with days and seconds, "1天2小时3分4秒".
	/// </summary>
	public string transSeconds11 (long secs)
	{
		return transSeconds1 (secs, true);
	}

	/// <summary>
	/// Time left on a buff: "05:09" under an hour, "1:05:09" above.
	/// </summary>
	public string transSeconds12 (long secs)
	{
		if (secs < 0)
			secs = 0;
		string ms = secondFill ((int)(secs % 3600 / 60)) + ":" + secondFill ((int)(secs % 60));
		return secs >= 3600 ? (secs / 3600) + ":" + ms : ms;
	}

	/// <summary>
	/// A tick in the given .NET date format, e.g. "MM月dd日HH:mm".
	/// </summary>
	public string transSeconds13 (long tick, string format)
	{
		return serverTime (tick).ToString (format);
	}

	/// <summary>
	/// The date and time of a tick, "2014-03-12 08:05".
	/// </summary>
	public string transSeconds15 (long tick)
	{
		return serverTime (tick).ToString ("yyyy-MM-dd HH:mm");
	}

	/// <summary>
	/// Time left in its largest unit: "3天", "5小时" or "20分".
	/// </summary>
	public string transTimeLeft (long secs)
	{
		if (secs >= 86400)
			return secs / 86400 + LanUtil.getValue (27);
		if (secs >= 3600)
			return secs / 3600 + LanUtil.getValue (28);
		return Math.Max (secs, 0) / 60 + LanUtil.getValue (25);
	}
}
