/*
 * getInstance keeps one window in a static field; showWindow stores the two amounts and shows it,
 * and OnStart builds the widgets. Both call showValues, since showWindow can come before OnStart
 * has made the labels.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Exchange of the training's lingqi for xianqi: the two amounts the training window hands over,
/// the amount to exchange (at most the lingqi held) and the exchange button.
/// </summary>
public class ExchangeWindow : Window
{
	private static ExchangeWindow instance;

	private UILabel lblLingqi;
	private UILabel lblXianqi;
	private NumTextInput numInput;
	private Button exchangeBtn;
	private int lingqiNum;
	private int xianqiNum;

	public static ExchangeWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<ExchangeWindow>();
			go.name = "ExchangeWindow";
		}
		return instance;
	}

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(350, 230);
		lblLingqi = UICreate.createLabel(content, "", 45, 2, 100, 30, 20);
		lblLingqi.name = "lblLingqi";
		lblXianqi = UICreate.createLabel(content, "", 45, -35, 100, 30, 20);
		lblXianqi.name = "lblXianqi";
		numInput = UICreate.CreateNumTextInput(content, "numInput", 130, 25, 95, -80);
		exchangeBtn = UICreate.createButton(content, "", 0, 0, 100, 50, 24);
		exchangeBtn.name = "exchangeBtn";
		exchangeBtn.setLocation(185, -143, -10);
		exchangeBtn.onClick = onExchange;
		showValues();
	}

	public void showWindow(int lingqi, int xianqi)
	{
		lingqiNum = lingqi;
		xianqiNum = xianqi;
		show();
		showValues();
	}

	private void showValues()
	{
		if (lblLingqi == null)
			return;
		lblLingqi.text = lingqiNum.ToString();
		lblXianqi.text = xianqiNum.ToString();
		numInput.setMax(lingqiNum);
		// The input starts at 1 when any lingqi is held, else 0; with 0 lingqi the max and value
		// are 0 and the button sends nothing.
		numInput.text = lingqiNum > 0 ? 1 : 0;
	}

	private void onExchange(GameObject go)
	{
		if (numInput.text <= 0)
			return;
		// The chosen amount is the notification body; the window then closes itself.
		AppFacade.getInstance().SendNotification("sXianqiExchange", numInput.text);
		destroy();
	}

	public override void destroy()
	{
		// Clearing the static first lets the next getInstance build a fresh window.
		instance = null;
		base.destroy();
	}
}
