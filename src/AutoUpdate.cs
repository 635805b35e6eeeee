// The project's own component of the update scene: with the program's version settled, it checks the resources, reads the config tables and the icons' atlas list, loads the UI's shared atlases and goes on to the login scene.
using UnityEngine;
using AssemblyCSharp;

public class AutoUpdate : MonoBehaviour
{
	/// <summary>
	/// The list of the icons' atlases (ToolIconUtil), beside the config tables.
	/// </summary>
	private const string TOOL_ICON_FILE = "toolIcon.txt";

	/// <summary>
	/// Atlases of MyUISettings, by the name of their bundle (uiatlas/NAME).
	/// </summary>
	private static readonly string[] ATLASES = new string[] { "common", "common2", "common3", "number" };

	private int leftAtlases;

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
		TipsIconVo.InitStatues ();
		AutoUpdateUtil.Log (string.Format (Lang.getValue ("107487"), 0, 100));
		LoadManager.getInstance ().LoadTxt (UrlManager.GetConfigPath (TOOL_ICON_FILE), onToolIconLoaded, null, onToolIconError);
	}

	private void onToolIconLoaded (LoadParam param)
	{
		ToolIconUtil.setData (param.text);
		loadAtlases ();
	}

	/// <summary>
	/// Without the list every icon shows the placeholder icon.
	/// </summary>
	private void onToolIconError (LoadRequest request)
	{
		ToolIconUtil.setData ("");
		loadAtlases ();
	}

	private void loadAtlases ()
	{
		setFonts ();
		leftAtlases = ATLASES.Length;
		foreach (string name in ATLASES)
			LoadManager.getInstance ().LoadModuleResource (UrlManager.ModelPath (name, "uiatlas"), onAtlasLoaded, name, onAtlasError);
	}

	/// <summary>
	/// The fonts' art is not in the package: a blank font (no glyphs) stands in for each, as the
	/// widgets that take a font need one.
	/// </summary>
	private void setFonts ()
	{
		GameObject go = new GameObject ("fonts");
		DontDestroyOnLoad (go);
		MyUISettings.font = go.AddComponent<UIFont> ();
		MyUISettings.HeitiFont = go.AddComponent<UIFont> ();
		MyUISettings.assetFont = go.AddComponent<UIFont> ();
	}

	private void onAtlasLoaded (LoadParam param)
	{
		setAtlas ((string)param.customParam, param.uiatlas);
	}

	private void onAtlasError (LoadRequest request)
	{
		foreach (string name in ATLASES)
			if (request.requestURl == UrlManager.ModelPath (name, "uiatlas"))
				setAtlas (name, null);
	}

	/// <summary>
	/// An atlas whose art is missing is one without sprites, which answers every sprite's name
	/// with a blank one.
	/// </summary>
	private void setAtlas (string name, UIAtlas atlas)
	{
		if (atlas == null) {
			GameObject go = new GameObject (name);
			DontDestroyOnLoad (go);
			atlas = go.AddComponent<UIAtlas> ();
		}
		switch (name) {
		case "common":
			MyUISettings.atlas = atlas;
			break;
		case "common2":
			MyUISettings.atlas2 = atlas;
			break;
		case "common3":
			MyUISettings.atlas3 = atlas;
			break;
		case "number":
			MyUISettings.number = atlas;
			break;
		}
		leftAtlases--;
		if (leftAtlases == 0)
			AutoUpdateUtil.gotoLogin ();
	}
}
