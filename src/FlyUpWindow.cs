using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Fly up, a page of the player's tabs: opening asks the server for the fly up state, the button
/// asks to fly up.
/// </summary>
public class FlyUpWindow : Window
{
	private Button flyUpBtn;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "flyUpWindow";

		GameObject goButtonList = new GameObject();
		ButtonList buttonList = goButtonList.AddComponent<ButtonList>();
		goButtonList.name = "ButtonList";
		goButtonList.layer = content.layer;
		goButtonList.transform.parent = content.transform;
		buttonList.gameObject.transform.localPosition = new Vector3(-140, 30, 0);
		buttonList.setType((int)ButtonList.ListType.PLAYER, "flyUpWindow");

		flyUpBtn = UICreate.createButton(content, "", 489, -400, 125, 60, 24);
		flyUpBtn.name = "flyUpBtn";
		flyUpBtn.onClick = onFlyUp;

		AppFacade.getInstance().SendNotification("sFlyUpInfo");
	}

	private void onFlyUp(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sFlyUp");
	}
}
