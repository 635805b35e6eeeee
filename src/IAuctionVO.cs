/**
 * 拍卖接口
 * */
public interface IAuctionVO
{
	/// <summary>
	/// All four members are read-write, so every implementer needs a setter for each.
	/// </summary>
	string id
	{
		get;
		set;
	}

	int counts
	{
		get;
		set;
	}

	int price
	{
		get;
		set;
	}

	int moneyType
	{
		get;
		set;
	}
}
