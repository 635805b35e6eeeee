/// <summary>
/// Holds one auction entry's id, item count, unit price and money type as plain get/set properties.
/// The defaults are an empty id, zero count and price, and money type 3. toString writes all four
/// fields inside square brackets.
/// </summary>
public class AuctionVO:IAuctionVO
{
	protected string _id;
	protected int _counts = 0;
	protected int _price = 0;
	protected int _moneyType = 3;
	public AuctionVO (string id = "",int counts = 0,int price = 0,int moneyType = 3)
	{
		_id = id;
		_counts = counts;
		_price = price;
		_moneyType = moneyType;
	}

	public string id {
		get {
			return _id;
		}
		set {
			_id = value;
		}
	}

	public int counts {
		get {
			return _counts;
		}
		set {
			_counts = value;
		}
	}

	public int price {
		get {
			return _price;
		}
		set {
			_price = value;
		}
	}

	public int moneyType {
		get {
			return _moneyType;
		}
		set {
			_moneyType = value;
		}
	}

	public string toString ()
	{
		return  "[id:" + id + ",counts:" + counts + ",price:" + price + ",moneyType:" + moneyType + "]";
	}

}
