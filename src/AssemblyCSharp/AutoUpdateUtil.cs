// The project's own state and helpers of the update at start: versions, file lists, the background download flags, and the way on to the login scene.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// A resource file of a file list and its version.
	/// </summary>
	public class ResourceFileVO
	{
		public string url;
		public long version;
	}

	public class AutoUpdateUtil
	{
		public static string APK_NAME = "game";

		/// <summary>
		/// Version of the program on the update server; 0 while none is known (no update server in
		/// reach), so the package's own version stands.
		/// </summary>
		public static long versionProgramServer = 0;

		public static UpdateApk updateApk;

		/// <summary>
		/// The resource files the update server lists and those the package holds, by url.
		/// </summary>
		public static Dictionary<string, ResourceFileVO> allFilesDic = new Dictionary<string, ResourceFileVO> ();
		public static Dictionary<string, ResourceFileVO> allFilesInlayDic = new Dictionary<string, ResourceFileVO> ();

		public static bool isInitServerList = false;
		public static bool isClickLoad = false;
		public static bool isUpdatingBg = false;
		public static bool isUpdatingBgOver = false;
		public static bool isFirstEnterGameToPauseUpdateResource = false;
		public static bool hasDownReward = false;
		public static bool isIgnoreUpdateBgResource = false;
		public static bool isIngoreZipResource = false;

		public static bool IsAppStore {
			get { return Application.platform == RuntimePlatform.IPhonePlayer; }
		}

		public static void Log (string msg)
		{
			Debug.Log (msg);
			if (updateApk != null && updateApk.currentLoadingLabel != null)
				updateApk.currentLoadingLabel.text = msg;
		}

		public static void createDirectory (string path)
		{
			if (!Directory.Exists (path))
				Directory.CreateDirectory (path);
		}

		public static string getServerVersionPath ()
		{
			return UrlManager.GetServerFilePath ("/VersionProgram.txt");
		}

		public static void saveFileToLocale (string path, byte[] bytes, string version)
		{
			createDirectory (Path.GetDirectoryName (path));
			File.WriteAllBytes (path, bytes);
		}

		/// <summary>
		/// The local record of the update exists from here on; then the program's version is
		/// compared.
		/// </summary>
		public static void createLocaleUpdateFile ()
		{
			createDirectory (UrlManager.ResourcesRootPath (""));
			if (updateApk != null)
				updateApk.ResourceVersionCompare ();
		}

		public static void gotoLogin ()
		{
			Application.LoadLevel ("GameLogin");
		}
	}
}
