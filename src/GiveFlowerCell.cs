/*
 * Builds a flower-gift card on its first frame and fills it from the item id and the price set on
 * it. The give button sends sGiveFlower with the chosen role and this card's item. setValue may
 * run before or after Start. refresh waits until both the icon exists and an id is set, so
 * whichever call comes last shows the data.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One flower gift of the flower picker: the flower's icon and name, its price in gold, and a
/// button giving it to the player chosen (MarryUtil.selectedUserId).
/// </summary>
public class GiveFlowerCell : MonoBehaviour
{
	/// <summary>Price in gold.</summary>
	public int price = 0;

	/// <summary>
	/// 0 means no item has been set yet, and refresh shows nothing until setValue gives a nonzero
	/// id.
	/// </summary>
	private int itemId = 0;
	private ToolImage image;
	private UILabel nameLabel;
	private UILabel priceLabel;

	void Start ()
	{
		UISprite bg = UICreate.createUISprite (gameObject, "defaultBaseboard6");
		bg.SetDimensions (240, 280);
		GameObject go = new GameObject ("image");
		go.layer = gameObject.layer;
		go.transform.parent = transform;
		go.transform.localScale = Vector3.one;
		image = go.AddComponent<ToolImage> ();
		image.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
		image.setLocation (0f, 60f, 0f);
		image.setPackImageDepth (2);
		image.cellType = CellType.Cell_Prop;
		nameLabel = UICreate.createLabel (gameObject, "", 0, -10, 220, 30, 22);
		nameLabel.name = "name";
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.transform.localPosition = new Vector3 (0f, -10f, 0f);
		nameLabel.depth = 2;
		priceLabel = UICreate.createLabel (gameObject, "", 0, -45, 220, 30, 20);
		priceLabel.name = "price";
		priceLabel.pivot = UIWidget.Pivot.Center;
		priceLabel.transform.localPosition = new Vector3 (0f, -45f, 0f);
		priceLabel.depth = 2;
		Button giveBtn = UICreate.createButton (gameObject, LanUtil.getValue ("赠送"), 0, -100, 119, 52, 24);
		giveBtn.setText (LanUtil.getValue ("赠送"));
		giveBtn.name = "giveBtn";
		giveBtn.setDepth (3);
		giveBtn.onClick = onGive;
		// Shows any id that setValue stored before Start ran.
		refresh ();
	}

	/// <summary>The flower item given.</summary>
	public void setValue (int id)
	{
		itemId = id;
		refresh ();
	}

	private void refresh ()
	{
		// image is still null before Start, so an early setValue only stores the id, and this
		// refresh from Start shows it.
		if (image == null || itemId == 0)
			return;
		ToolVO vo = MoreUtil.getVoById (itemId.ToString ());
		image.Value = vo;
		// If the id is not found, vo is null: the name goes blank while the icon is handed the
		// null.
		nameLabel.text = vo != null ? vo.name : "";
		// price is only read here, so a price changed later shows on the next setValue.
		priceLabel.text = MoneyConfig.makeMoneyString (price, 3, true);
	}

	private void onGive (GameObject go)
	{
		Hashtable data = new Hashtable ();
		// The role is read at click time, so it follows whatever player is chosen when the button
		// is pressed.
		data ["role_id"] = MarryUtil.selectedUserId;
		data ["item_id"] = itemId;
		AppFacade.getInstance ().SendNotification ("sGiveFlower", data);
	}
}
