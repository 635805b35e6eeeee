// The project's own download of the resources the package lacks, in the background while the game runs.
using AssemblyCSharp;

public class UpdateResourceBackground
{
	/// <summary>
	/// Whether the server list allows the download ("canDownload" of the server list).
	/// </summary>
	public static bool canDownload = false;

	/// <summary>
	/// Progress of the download in percent, and the size loaded so far in KB.
	/// </summary>
	public static float currentProgress = 0f;
	public static float currentSize = 0f;

	/// <summary>
	/// What is left to load: the files the update server lists that the package lacks. With no
	/// such file the download is over at once.
	/// </summary>
	private static int leftCount ()
	{
		int n = 0;
		foreach (string url in AutoUpdateUtil.allFilesDic.Keys)
			if (!AutoUpdateUtil.allFilesInlayDic.ContainsKey (url))
				n++;
		return n;
	}

	public static void continueToUpdate (bool isContinue)
	{
		if (!isContinue || AutoUpdateUtil.isUpdatingBgOver)
			return;
		if (leftCount () == 0) {
			AutoUpdateUtil.isUpdatingBg = false;
			AutoUpdateUtil.isUpdatingBgOver = true;
			currentProgress = 100f;
			return;
		}
		AutoUpdateUtil.isUpdatingBg = canDownload;
	}

	public static void pauseToUpdate ()
	{
		AutoUpdateUtil.isUpdatingBg = false;
	}

	/// <summary>
	/// The player agreed to the download (the tip outside wifi).
	/// </summary>
	public static void onConfirm ()
	{
		continueToUpdate (true);
	}

	/// <summary>
	/// The player agreed to go on with the download from the map's tip.
	/// </summary>
	public static void onConfirmContinue2 ()
	{
		continueToUpdate (true);
	}
}
