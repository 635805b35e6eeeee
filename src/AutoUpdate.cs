// The project's own component of the update scene: with the program's version settled, it checks the resources, reads the config tables and goes on to the login scene.
using UnityEngine;
using AssemblyCSharp;

public class AutoUpdate : MonoBehaviour
{
	void Start ()
	{
		SDKPlatform.Init ();
	}

	/// <summary>
	/// Called by UpdateApk once the program needs no update. The resources the package holds are
	/// the ones used (no update server in reach lists newer ones); the download in the background
	/// has nothing left, then the config tables are read.
	/// </summary>
	public void ResourceVersionCompare ()
	{
		AutoUpdateUtil.Log (Lang.getValue ("107469"));
		UpdateResourceBackground.continueToUpdate (true);
		ConfigManager.getInstance ().loadConfigs (onConfigsLoaded);
	}

	void Update ()
	{
		LoadManager.getInstance ().OnFrame ();
	}

	private void onConfigsLoaded ()
	{
		AutoUpdateUtil.Log (string.Format (Lang.getValue ("107487"), 0, 100));
		AutoUpdateUtil.gotoLogin ();
	}
}
