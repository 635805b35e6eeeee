using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The gift for downloading the game box: the claim button asks the server for it.
/// </summary>
public class DownloadGetGiftWindow : Window
{
	private Button getBtn;

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(500, 300);
		gameObject.name = "DownloadGetGift";
		getBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		getBtn.name = "getBtn";
		getBtn.setLocation(w / 2, 100 - h, -10);
		getBtn.onClick = onGet;
	}

	private void onGet(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sGetGameBox");
		destroy();
	}
}
