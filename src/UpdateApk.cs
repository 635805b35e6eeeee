/*
 * Decides at startup whether the installed program needs a newer package, and if so downloads and
 * launches it. Start resolves the file paths and the package name, then either jumps to login or
 * creates a local version file. ResourceVersionCompare reads that local file, then the version
 * file bundled in the package, and compareVersion weighs both against the server version held by
 * AutoUpdateUtil. The outcome is one of three paths: a package download through a coroutine that
 * Update polls, installing an already saved package, or recording the version and handing off to
 * AutoUpdate's resource check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Ionic.Zlib;
using System;
using AssemblyCSharp;

public class UpdateApk : MonoBehaviour
{
	private float barValue = 0;

	//从版本文件夹加载的 ProgramVersion.txt
	private string serverVersionPath = "";
	//从SD卡中加载的ProgramVersion.txt

	private string localeVersionFilePath = "";
	//保存最新的版本文件到本地
	private string localeVersionFile = "";

	//从安装包中读取的版本号
	private string packageUrl = "";

	//下载apk的地址

	private string apkPath = "";

	public UISlider progressBar;
	public UILabel proLabel;
	public UILabel currentLoadingLabel;
	private int fileLoadLength = 0;
	private int currentLoadIndex = 0;

	public AutoUpdate autoUpdate;

	#region 资源更新
	#region 检测自身程序版本更新 包括官服与BT服跳转
	private void Start()
	{
		autoUpdateDll autoUpdatereDll = GetComponent<autoUpdateDll>();


		progressBar = autoUpdatereDll.progressBar;
		proLabel = autoUpdatereDll.proLabel;
		currentLoadingLabel = autoUpdatereDll.currentLoadingLabel;
		progressBar.sliderValue = barValue;
		//先创建文件夹
		AutoUpdateUtil.createDirectory(UrlManager.ResourcesRootPath(""));
		//从新服务器版本文件地址
		serverVersionPath = AutoUpdateUtil.getServerVersionPath();
		// Local record of the highest version seen so far; it is created holding 0 when it does
		// not exist.
		localeVersionFile = UrlManager.ResourcesRootPath("") + "/sdCardProgramVersion.txt";
		//SDK里的官方URL前面加个"file://"，如jar:file://boot.apk!/assets/VersionProgram.txt
		localeVersionFilePath = UrlManager.GetPath(localeVersionFile);
		//从内嵌包(apk、ipa)中加载版本号
		if (Application.platform != RuntimePlatform.WindowsWebPlayer)
		{
			packageUrl = UrlManager.GetInlayFilePath("unPackageVersion.txt");
		}
		//IOS系统,OSX编辑器
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
		{
			AutoUpdateUtil.APK_NAME = AutoUpdateUtil.APK_NAME + "_" + SDKPlatform.GetPackageName() + ".ipa";
		}
		else {
			AutoUpdateUtil.APK_NAME = AutoUpdateUtil.APK_NAME + "_" + SDKPlatform.GetPackageName() + ".apk";
		}
		AutoUpdateUtil.updateApk = this;
		// Server URL of the package, under Big or Small depending on SDKPlatform.IsPackageAll,
		// using the platform-specific name built above.
		apkPath = UrlManager.GetServerFilePath("/_Package/" + (SDKPlatform.IsPackageAll ? "Big/" : "Small/") + AutoUpdateUtil.APK_NAME);
		SDKInterface.Print(apkPath);
		//判断服务器上有没有补丁资源
		if (UrlManager.serverRes)
		{
			// When server patch resources are present, the version checks are skipped and login
			// follows after one second.
			Invoke("jumpToLogin", 1);
		}
		else {
			createSdCardProgramVersion();
			AutoUpdateUtil.createLocaleUpdateFile();
		}
	}
	private void jumpToLogin()
	{
		AutoUpdateUtil.gotoLogin();
	}
	//创建sd卡程序版本文件
	private void createSdCardProgramVersion()
	{
		// Creates the file only when it is missing, so an existing recorded version is kept. The 0
		// written here is treated as no version by the later comparisons.
		if (!File.Exists(localeVersionFile))
		{
			FileStream fileLocal = new FileStream(localeVersionFile, FileMode.Create);
			StreamWriter sw = new StreamWriter(fileLocal);
			sw.Write("0");
			sw.Close();
			fileLocal.Close();
		}
	}

	/// <summary>
	/// 已从SD卡地址中读取ProgramVersion.txt 版本.
	/// </summary>
	public void ResourceVersionCompare()
	{
		createSdCardProgramVersion();
		LoadManager.getInstance().LoadTxt(localeVersionFilePath, loadLocalVersionComplete, null, onLoadLocalVersionError);
		AutoUpdateUtil.Log(Lang.getValue("107471"));
	}
	public void onLoadLocalVersionError(LoadRequest error)
	{
		// Recreates the file if needed and issues the same load again on each failure.
		createSdCardProgramVersion();
		AutoUpdateUtil.Log(Lang.getValue("107472") + error.requestURl);
		LoadManager.getInstance().LoadTxt(localeVersionFilePath, loadLocalVersionComplete, null, onLoadLocalVersionError);
	}

	//用于计算sdCardProgramVersion.txt文件里通过LoadManager.getInstance().LoadTxt()读取的已下载的补包添加资源
	long sdCard_ProgramVersion = -1;
	//用于计算VersionProgram.txt文件里通过LoadManager.getInstance().LoadTxt()读取进来的补包资源
	long inlay_Program_version = 0;

	/// <summary>
	/// The first line of the local file becomes sdCard_ProgramVersion. The bundled file is loaded
	/// only after this completes, so the two reads always run in this order.
	/// </summary>
	private void loadLocalVersionComplete(LoadParam param)
	{
		string[] versionArr = param.text.Split('\n');
		if (versionArr.Length > 0)
		{
			sdCard_ProgramVersion = long.Parse(versionArr[0]);
		}
		LoadManager.getInstance().removeResource(param.url);
		//加载安装包里面的资源
		loadInlayProgramVersion();
	}
	private void loadInlayProgramVersion()
	{
		LoadManager.getInstance().LoadTxt(packageUrl, loadInlayProgramVersionComplete, null, onLoadInlayProgramVersionError);
	}
	public void onLoadInlayProgramVersionError(LoadRequest error)
	{
		AutoUpdateUtil.Log(Lang.getValue("107472") + error.requestURl);
		LoadManager.getInstance().LoadTxt(packageUrl, loadInlayProgramVersionComplete, null, onLoadInlayProgramVersionError);
	}
	private void loadInlayProgramVersionComplete(LoadParam param)
	{
		string[] versionArr = param.text.Split('\n');
		string ProgramVersion = "";
		// The bundled version is the text after '=' on the third line; for example, a third line
		// of x=12 gives 12. A local version of zero or less adopts the bundled one. A file with
		// fewer than three lines makes the bundled version equal the local one.
		if (versionArr.Length > 2)
		{
			ProgramVersion = versionArr[2];
			int index = ProgramVersion.IndexOf("=");
			if (index >= 0)
			{
				inlay_Program_version = long.Parse(ProgramVersion.Substring(index + 1));
			}
			if (sdCard_ProgramVersion <= 0)
			{
				sdCard_ProgramVersion = inlay_Program_version;
			}
		}
		else {
			inlay_Program_version = sdCard_ProgramVersion;
		}
		LoadManager.getInstance().removeResource(param.url);
		compareVersion();
	}
	private void compareVersion()
	{
		if (sdCard_ProgramVersion <= 0)
		{
			sdCard_ProgramVersion = AssemblyCSharp.Version.PROGRAM_VERSION;
		}
		if (sdCard_ProgramVersion >= 0 && AutoUpdateUtil.versionProgramServer >= 0)
		{
			// Example with server version 7: local 5 and bundled 5 lead to a download. Local 7 and
			// bundled 5 install the saved package if it exists, otherwise they download. Bundled 7
			// takes the else branch. A negative server version skips every branch.
			if (sdCard_ProgramVersion != 0 && sdCard_ProgramVersion <= AutoUpdateUtil.versionProgramServer && inlay_Program_version < AutoUpdateUtil.versionProgramServer)
			{
				if (sdCard_ProgramVersion == AutoUpdateUtil.versionProgramServer)
				{
					string fileUrl = UrlManager.ResourcesRootPath("") + "/" + AutoUpdateUtil.APK_NAME;
					if (File.Exists(fileUrl))
					{
						installApk();
					}
					else {
						checkWifi();
					}
				}
				else {
					// App store builds stop here without downloading anything.
					if (AutoUpdateUtil.IsAppStore)
					{
						UpdateFromAppStore();
						return;
					}
					checkWifi();
				}
			}
			else {
				saveVersionToFile(true);
				Invoke("gotoUpdateServerResource", 0.2f);
			}
		}
	}
	private void checkWifi()
	{
		if (!SDKInfo.isWifi())
		{
			// On a non-wifi connection a dialog asks first; confirming starts the download and
			// cancelling quits the application.
			TipDialog.Show(Lang.getValue("10004"), AutoUpdateUtil.updateApk.onConfirm, onCancel, Lang.getValue("10005"), Lang.getValue("10006"), DialogStyle.DIALOG_STYLE_BOTH);
		}
		else {
			onConfirm();
		}
	}

	public void onConfirm()
	{
		StartCoroutine(loadApk(apkPath));
	}
	public void UpdateFromAppStore()
	{
	}
	private static void onCancel()
	{
		Application.Quit();
	}

	void Update()
	{
		// wwwApk is non-null only while loadApk is running, so progress reaches the loading screen
		// every frame during the download.
		if (wwwApk != null)
		{
			loadProCallBack(wwwApk.progress, 0);
		}
	}



	private void loadError(LoadRequest error)
	{
		LoadingScreen.getInstance().setPrgress(Lang.getValue("105016"), 100);
	}
	private void loadProCallBack(float param, int totalSize)
	{
		LoadingScreen.getInstance().setPrgress((int)(param * 100) + Lang.getValue("105017"), (int)(param * 100));
	}
	WWW wwwApk;
	IEnumerator loadApk(string serverUrl)
	{
		wwwApk = new WWW(serverUrl);
		yield return wwwApk;
		// Both outcomes clear wwwApk so that Update stops reporting progress.
		if (wwwApk.isDone && null == wwwApk.error)
		{
			LoadParam param = new LoadParam();
			param.byteArr = wwwApk.bytes;
			param.url = serverUrl;
			loadApkComplete(param);
			wwwApk = null;
		}
		else {
			wwwApk = null;
			loadError(null);
		}

	}

	/// <summary>
	/// 下载apk资源文件完成后的回调..
	/// </summary>
	/// <param name="param">资源信息</param>
	private void loadApkComplete(LoadParam param)
	{
		string fileUrl = UrlManager.ResourcesRootPath("") + "/" + AutoUpdateUtil.APK_NAME;
		//保存到SD卡里面
		if (param.byteArr != null && param.byteArr.Length > 0)
		{
			AutoUpdateUtil.saveFileToLocale(fileUrl, param.byteArr, "");
			saveVersionToFile(true);
			Invoke("installApk", 0.2f);
		}
		else
			LoadingScreen.getInstance().setPrgress(Lang.getValue("105018") + fileUrl + "[-]", 100);
		LoadManager.getInstance().removeResource(param.url);
	}
	//写版本号到文件
	private void saveVersionToFile(bool isSaveVersion)
	{
		if (isSaveVersion && File.Exists(localeVersionFile))
		{
			FileStream fileLocal = new FileStream(localeVersionFile, FileMode.Open);
			StreamWriter sw = new StreamWriter(fileLocal);
			// Writes the largest of the server, bundled and local versions. For example, server 7,
			// bundled 5 and local 6 write 7, so the recorded version never goes down.
			long ver = AutoUpdateUtil.versionProgramServer >= inlay_Program_version ? AutoUpdateUtil.versionProgramServer : inlay_Program_version;
			long ver1 = ver >= sdCard_ProgramVersion ? ver : sdCard_ProgramVersion;
			sw.Write(ver1);
			sw.Close();
			fileLocal.Close();
		}
	}

	private void gotoUpdateServerResource()
	{
		// The AutoUpdate component is fetched from the object holding autoUpdateDll when the field
		// has not been set.
		if (autoUpdate == null)
		{
			autoUpdateDll autoUpdatereDll = GetComponent<autoUpdateDll>();
			autoUpdate = autoUpdatereDll.gameObject.GetComponent<AutoUpdate>();
		}
		autoUpdate.ResourceVersionCompare();
	}
	private void createDirectoryByFileName(string path)
	{
		path = path.Substring(0, path.LastIndexOf("/"));
		AutoUpdateUtil.createDirectory(path);
	}

	private void installApk()
	{
		Application.Quit();
		// Opens the package that loadApkComplete saved at this same path.
		string fileUrl = UrlManager.ResourcesRootPath("") + "/" + AutoUpdateUtil.APK_NAME;
		Application.OpenURL(fileUrl);

	}
	#endregion
	#endregion
}
