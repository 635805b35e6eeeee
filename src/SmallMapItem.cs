using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Menu beside a clicked marker of the current map: walk there or, where allowed, be carried
/// there; the buttons ask the map panel above ("walkOnClick", "onTransferBtnClick").
/// </summary>
public class SmallMapItem : MonoBehaviour
{
	private UILabel nameLabel;
	private Button walkBtn;
	private Button transferBtn;

	private void create ()
	{
		if (walkBtn != null)
			return;
		UISprite bg = UICreate.createUISprite (gameObject, "defaultBaseboard0", 0f, -30f);
		bg.SetDimensions (130, 130);
		nameLabel = UICreate.createLabel (gameObject, "", 0, 20, 120, 30, 18);
		nameLabel.name = "name";
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.depth = 2;
		walkBtn = createButton ("walkBtn", LanUtil.getValue ("前往"), -20, "walkOnClick");
		transferBtn = createButton ("transferBtn", LanUtil.getValue ("传送"), -70, "onTransferBtnClick");
	}

	private Button createButton (string name, string text, int y, string message)
	{
		Button btn = UICreate.createButton (gameObject, text, 0, y, 100, 42, 20);
		btn.name = name;
		btn.setText (text);
		btn.setDepth (1);
		btn.onClick = delegate (GameObject go) {
			gameObject.SendMessageUpwards (message, go, SendMessageOptions.DontRequireReceiver);
		};
		return btn;
	}

	/// <summary>Shows the menu for the marker's place; canTransfer shows the carry button.</summary>
	public void InitButton (BaseVo data, GameObject icon, bool canTransfer)
	{
		create ();
		nameLabel.text = data != null ? data.name : "";
		transferBtn.gameObject.SetActive (canTransfer);
	}
}
