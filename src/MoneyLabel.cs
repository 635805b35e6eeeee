using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Money icon of a money type (money_0 bound copper, 1 copper, 2 bound gold, 3 gold) with an
/// amount beside it; changeMoney shows what the player holds of the type.
/// </summary>
public class MoneyLabel : MonoBehaviour
{
	/// <summary>Colour of a text set without colour of its own.</summary>
	public string txtColor = "563311";
	public int fontSize = 20;

	private int moneyType = 0;
	private string text = "";
	private int depth = 0;
	private Color labelColor = Color.white;
	private UILabel.Effect labelEffect = UILabel.Effect.Outline;
	private bool iconVisible = true;
	private UISprite icon;
	private UILabel label;

	void Start ()
	{
		icon = UICreate.createMoneyIcon (gameObject, moneyType, 0f, 0f, 0f, depth);
		label = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, fontSize);
		label.name = "label";
		refresh ();
	}

	private void refresh ()
	{
		if (label == null)
			return;
		icon.spriteName = "money_" + moneyType;
		icon.MakePixelPerfect ();
		icon.depth = depth;
		icon.gameObject.SetActive (iconVisible);
		label.text = text.StartsWith ("[") ? text : "[" + txtColor + "]" + text + "[-]";
		label.fontSize = fontSize;
		label.color = labelColor;
		label.effectStyle = labelEffect;
		label.depth = depth + 1;
		label.transform.localPosition = new Vector3 (iconVisible ? icon.width / 2f + 4f : -icon.width / 2f, 0f, 0f);
	}

	/// <summary>Shows the type's icon and the amount the player holds of it.</summary>
	public void changeMoney (int type)
	{
		moneyType = type;
		MoneyData money = PlayerData.getInstance ().data.moneyData;
		long amount = 0;
		if (money != null) {
			switch (type) {
			case 0:
				amount = money.bind_coppper;
				break;
			case 1:
				amount = money.copper;
				break;
			case 2:
				amount = money.bind_gold;
				break;
			case 3:
				amount = money.gold;
				break;
			}
		}
		text = MoneyConfig.makeMoneyString (amount, type, false, txtColor);
		refresh ();
	}

	public void setText (string txt)
	{
		text = txt ?? "";
		refresh ();
	}

	public void setLabelColor (Color color)
	{
		labelColor = color;
		refresh ();
	}

	public void setLabelEffct (UILabel.Effect effect)
	{
		labelEffect = effect;
		refresh ();
	}

	public void setIconVisible (bool visible)
	{
		iconVisible = visible;
		refresh ();
	}

	public void setDepth (int d)
	{
		depth = d;
		refresh ();
	}

	public void setLocation (float x, float y, float z = 0f)
	{
		transform.localPosition = new Vector3 (x, y, z);
	}
}
