using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One good of the treasure pavilion: the item's icon (a click opens its detail with a buy
/// button), its price and sale price in gold, and a sold-out mark.
/// </summary>
public class TreasureItem : MonoBehaviour
{
	/// <summary>Detail open type with the treasure buy button.</summary>
	private const int CELL_TYPE_BUY = 36;

	private ToolImage image;
	private UILabel priceLabel;
	private UILabel saleLabel;
	private UISprite soldOut;

	void Awake ()
	{
		GameObject go = new GameObject ("image");
		go.layer = gameObject.layer;
		go.transform.parent = transform;
		go.transform.localScale = Vector3.one;
		image = go.AddComponent<ToolImage> ();
		image.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
		image.setLocation (0f, 20f, 0f);
		image.setPackImageDepth (2);
		priceLabel = UICreate.createLabel (gameObject, "", -60, -40, 120, 30, 18);
		priceLabel.name = "price";
		saleLabel = UICreate.createLabel (gameObject, "", -60, -65, 120, 30, 18);
		saleLabel.name = "salePrice";
		soldOut = UICreate.createUISprite (gameObject, "sold_out", 0f, 20f);
		soldOut.name = "soldOut";
		soldOut.depth = 6;
		soldOut.gameObject.SetActive (false);
	}

	/// <summary>Shows a good: its kind, price, sale price and item; soldOut when none is left.</summary>
	public void SetData (int type, int price, int salePrice, ToolVO vo, bool isSoldOut)
	{
		image.Value = vo;
		image.cellType = isSoldOut ? 12 : CELL_TYPE_BUY;
		priceLabel.text = "[s]" + price + "[/s]";
		saleLabel.text = MoneyConfig.makeMoneyString (salePrice, 3);
		soldOut.gameObject.SetActive (isSoldOut);
	}

	public void setLocation (float x, float y, float z = 0f)
	{
		transform.localPosition = new Vector3 (x, y, z);
	}
}
