/*
 * Item contract with pack position, id, count, tooltip, url, bind and suit data.
 */
using Proto;

/**
 * 道具接口
 * */
public interface IToolVO
{
	int packType
	{
		get;
		set;
	}

	int index
	{
		get;
		set;
	}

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

	string tooltip
	{
		get;
		set;
	}

	string url
	{
		get;
		set;
	}

	int bind
	{
		get;
		set;
	}

	ProtoSuit suitInfo
	{
		get;
		set;
	}

	/// <summary>
	/// How deep the copy goes is left to each implementer.
	/// </summary>
	IToolVO Clone();
}
