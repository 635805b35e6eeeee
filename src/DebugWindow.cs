using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The debug window (Shift+T, or the FPS panel's expand button): the frame rate, the scene and the
/// player's place, read again each second.
/// </summary>
public class DebugWindow : Window
{
	private UILabel lblFps;
	private UILabel lblScene;
	private UILabel lblPoint;

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(400, 250);
		gameObject.name = "test";
		lblFps = createLabel("lblFps", -20);
		lblScene = createLabel("lblScene", -60);
		lblPoint = createLabel("lblPoint", -100);
		refresh();
		InvokeRepeating("refresh", 1, 1);
	}

	private UILabel createLabel(string name, int y)
	{
		UILabel label = UICreate.createLabel(content, "", 30, y, 100, 30, 20);
		label.name = name;
		return label;
	}

	private void refresh()
	{
		lblFps.text = "fps " + GlobalVar.fps;
		lblScene.text = "scene " + PlayerData.getInstance().data.sceneId;
		lblPoint.text = GlobalVar.player != null ? GlobalVar.player.currentPoint.ToString() : "";
	}

	public override void destroy()
	{
		CancelInvoke("refresh");
		base.destroy();
	}
}
