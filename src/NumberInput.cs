/*
 * Shows a keypad window that builds a whole number from button presses and passes it to a static
 * callback. Digit presses go to OnNumberClick, which multiplies the held inputValue by ten and
 * adds the digit. Delete and OK go to OnClick. The label is redrawn from inputValue with group
 * separators, and OK reparses it. confirmHandle must be set before OK is pressed; destroy clears
 * it, so it has to be set again for each opening.
 */
using UnityEngine;
using System;

public class NumberInput : Window
{
	public static IntCallback confirmHandle;
	private UILabel inputText;
	private int numberTime;
	private int inputValue;

	protected override void OnStart()
	{
		this.z = -700;
		this.InitUI();
		this.numberTime = 1;
		this.updateReaderQ(3450);
	}

	public override void destroy()
	{
		base.destroy();
		NumberInput.confirmHandle = null;
	}

	private void InitUI()
	{
		this.setSize(358, 319);
		base.bg.spriteName = "defaultBaseboard0";
		UISprite panelBg = UICreate.createUISprite(this.content, "defaultBaseboard10", 179f, -109f, null, null);
		panelBg.depth = -1;
		panelBg.SetDimensions(317, 282);
		UISprite keysBg = UICreate.createUISprite(this.content, "defaultBaseboard6", 179f, -132f, null, null);
		keysBg.SetDimensions(307, 225);
		UISprite inputBg = UICreate.createUISprite(this.content, "ComboBox_defaultImage", 179f, 5f, null, null);
		inputBg.SetDimensions(271, 37);
		this.inputText = UICreate.createLabel(inputBg.gameObject, "0", 0, 0, 100, 30, 20);
		this.inputText.fontSize = 36;
		this.inputText.transform.localPosition = new Vector3(-130f, -3f, 0f);
		// Digits 1 to 9 fill a three-by-three grid, left to right and top to bottom, 75 apart
		// across and 74 down. For example, i = 5 gives (i-1) = 4, so x = 66 + 75 = 141 and y = -58
		// - 74 = -132. Each button is named by its digit, which OnNumberClick parses.
		for (int i = 1; i < 10; i++)
		{
			int x = 66 + (i - 1) % 3 * 75;
			int y = -58 - (i - 1) / 3 * 74;
			Button button = UICreate.createButton(this.content, i.ToString(), x, y, 71, 69, 36);
			button.styleName = "NumberInput";
			button.name = i.ToString();
			button.onClick = new UIEventListener.VoidDelegate(this.OnNumberClick);
			button.labelColor = Color.white;
		}
		// Delete, OK and 0 form a fourth column at x = 291 (66 + 3 × 75), on the grid's three
		// rows.
		Button delButton = UICreate.createButton(this.content, "", 291, -58, 71, 69, 24);
		delButton.styleName = "NumberInput";
		delButton.name = "del";
		delButton.onClick = new UIEventListener.VoidDelegate(this.OnClick);
		delButton.labelColor = Color.white;
		UISprite arrowSprite = UICreate.createUISprite(delButton.gameObject, "numberArrow", 0f, 0f, null, null);
		arrowSprite.depth = 1;
		Button okButton = UICreate.createButton(this.content, LanUtil.getValue(11), 291, -132, 71, 69, 30);
		okButton.styleName = "NumberInput";
		okButton.name = "ok";
		okButton.onClick = new UIEventListener.VoidDelegate(this.OnClick);
		okButton.labelColor = Color.white;
		Button zeroButton = UICreate.createButton(this.content, "0", 291, -206, 71, 69, 36);
		zeroButton.styleName = "NumberInput";
		zeroButton.name = "0";
		zeroButton.onClick = new UIEventListener.VoidDelegate(this.OnNumberClick);
		zeroButton.labelColor = Color.white;
	}

	private void OnClick(GameObject go)
	{
		switch (go.name)
		{
		case "del":
			{
				string text = this.inputText.text;
				// A one-character label means a value below 10 or the "0" placeholder, so delete
				// drops back to zero. A longer label means the value is at least 10, so dividing
				// by 10 below never blanks the label.
				if (text.Length < 2)
				{
					this.inputValue = 0;
					this.inputText.text = "0";
					break;
				}
				int lastIndex = text.Length - 1;
				this.numberTime--;
				if (this.numberTime == 0)
				{
					lastIndex--;
					this.numberTime = 3;
				}
				// The value is held in inputValue and the label is only redrawn from it, so dropping the
				// last digit is integer division by 10.
				this.inputValue /= 10;
				// The "###,###" format puts in the group separators itself, so the local lastIndex and
				// numberTime do not change the label.
				this.inputText.text = this.inputValue.ToString("###,###");
				break;
			}
		case "ok":
		{
			// The label is reparsed with its separators removed. The handler runs before destroy
			// because destroy clears it, and a zero value only closes the window.
			int enteredValue = int.Parse(this.inputText.text.Replace(",", ""));
			if (this.inputValue != 0 && NumberInput.confirmHandle != null)
			{
				NumberInput.confirmHandle(enteredValue);
			}
			this.destroy();
			return;
		}
		default:
			return;
		}
	}

	private void OnNumberClick(GameObject number)
	{
		// A label longer than six characters is "123,456" or more, so at most six digits get in
		// and the value stays below one million.
		if (this.inputText.text.Length > 6)
		{
			return;
		}
		this.inputValue = this.inputValue * 10 + int.Parse(number.name);
		this.inputText.text = this.inputValue.ToString("###,###");
		// The "###,###" format writes zero as an empty string, so a 0 pressed on an empty value
		// would blank the label; the pressed digit is shown instead.
		if (this.inputText.text == string.Empty)
		{
			this.inputText.text = number.name;
		}
	}
}
