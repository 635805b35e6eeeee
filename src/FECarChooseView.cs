using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The guild express NPC's choice of a cart, shown over the NPC talk: the bronze, silver and gold
/// cart, each with its name, level, cost and a choose button. Only one exists at a time.
/// </summary>
public class FECarChooseView : MonoBehaviour
{
	private static FECarChooseView instance;

	private GameObject[] cars;

	public static FECarChooseView GetInstance()
	{
		if (instance == null)
		{
			instance = UICreate.create<FECarChooseView>(DataUtils.getMainUIGo, 0, 0, 0);
			instance.gameObject.name = "FECarChooseView";
			// A fresh panel depth keeps the view above windows already open.
			instance.gameObject.AddComponent<UIPanel>().depth = PopupUtil.getNewDepth();
		}
		return instance;
	}

	/// <summary>The carts are built once, so showing again does not stack them.</summary>
	public void Show()
	{
		if (cars != null)
			return;
		cars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			FactionExpressCarType type = (FactionExpressCarType)i;
			GameObject car = UICreate.createGameObject(gameObject, -250 + i * 250, -150, 0);
			car.name = type.ToString();
			UICreate.createUIAtlasSimpleBg(car, FactionExpressUtil.SpriteNameWithCarType(type), 0, 60, 1, 1, 0);
			createLabel(car, "lblName", FactionExpressUtil.TitleNameWithCarType(type), 0);
			createLabel(car, "lblLevel", FactionExpressUtil.LevelStringWithCarType(type), -30);
			createLabel(car, "lblCost", FactionExpressUtil.CostStringWithCarType(type), -60);
			Button btn = UICreate.createButton(car, "", 0, -110, 125, 50, 24);
			btn.name = "chooseBtn";
			btn.setDepth(10);
			btn.onClick = onChoose;
			cars[i] = car;
		}
	}

	private void createLabel(GameObject parent, string name, string text, int y)
	{
		UILabel label = UICreate.createLabel(parent, text, 0, y, 100, 30, 20);
		label.name = name;
		label.pivot = UIWidget.Pivot.Center;
		label.depth = 10;
	}

	/// <summary>Sends the cart chosen and closes the view and the talk under it.</summary>
	private void onChoose(GameObject go)
	{
		for (int i = 0; i < cars.Length; i++)
		{
			if (go.transform.parent == cars[i].transform)
				AppFacade.getInstance().SendNotification("s_FEChooseCar", i);
		}
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", 0, ModuleParam.ACTION_CLOSE));
		DistroySubviews();
	}

	/// <summary>
	/// The static instance is cleared before the object is destroyed so the next GetInstance builds
	/// a new view.
	/// </summary>
	public void DistroySubviews()
	{
		cars = null;
		instance = null;
		Destroy(gameObject);
	}
}
