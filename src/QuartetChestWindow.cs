/*
 * Shows one lazily created chest window whose button sends the "sOpenQuartetChest" notification
 * and then closes the window.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The mysterious chest found by digging for the quartet task: the button opens it.
/// </summary>
public class QuartetChestWindow : Window
{
	private static QuartetChestWindow instance;

	private Button openBtn;

	public static void Show()
	{
		// The existing window is reused while it lives, and a new GameObject is built only on
		// first use or after destroy.
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<QuartetChestWindow>();
			go.name = "QuartetChestWindow";
		}
		instance.show();
	}

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(400, 250);
		openBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		openBtn.name = "openBtn";
		openBtn.setLocation(w / 2, 100 - h, -10);
		openBtn.onClick = onOpen;
	}

	private void onOpen(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sOpenQuartetChest");
		destroy();
	}

	public override void destroy()
	{
		base.destroy();
		// Clearing the static reference lets the next Show build a fresh window instead of calling
		// show on a destroyed one.
		instance = null;
	}
}
