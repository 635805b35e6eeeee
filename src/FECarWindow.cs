using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The guild express carts: the bronze, silver and gold cart with their names, levels and costs,
/// and the button to enter the express. Opening asks the server for the carts' state.
/// </summary>
public class FECarWindow : Window
{
	private Button enterBtn;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "factionExpressCarWindow";
		for (int i = 0; i < 3; i++)
		{
			FactionExpressCarType type = (FactionExpressCarType)i;
			GameObject car = UICreate.createGameObject(content, 200 + i * 290, -180, 0);
			car.name = type.ToString();
			UICreate.createUIAtlasSimpleBg(car, FactionExpressUtil.SpriteNameWithCarType(type), 0, 60, 1, 1, 0);
			createLabel(car, "lblName", FactionExpressUtil.TitleNameWithCarType(type), -40);
			createLabel(car, "lblLevel", FactionExpressUtil.LevelStringWithCarType(type), -70);
			createLabel(car, "lblCost", FactionExpressUtil.CostStringWithCarType(type), -100);
		}
		enterBtn = UICreate.createButton(content, "", 489, -400, 125, 60, 24);
		enterBtn.name = "enterBtn";
		enterBtn.onClick = onEnter;
		AppFacade.getInstance().SendNotification("s_FECarInfo");
	}

	private void createLabel(GameObject parent, string name, string text, int y)
	{
		UILabel label = UICreate.createLabel(parent, text, 0, y, 100, 30, 20);
		label.name = name;
		label.pivot = UIWidget.Pivot.Center;
		label.depth = 2;
	}

	private void onEnter(GameObject go)
	{
		AppFacade.getInstance().SendNotification("s_FactionExpressEnter");
		destroy();
	}
}
