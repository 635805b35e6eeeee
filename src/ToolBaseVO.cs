using Proto;

/// <summary>
/// What every item record has: where it lies (pack type and slot), its id and amount, icon and
/// tooltip, binding and suit.
/// </summary>
public class ToolBaseVO : IToolVO
{
	public int packType { get; set; }
	public int index { get; set; }
	public string id { get; set; }
	public int counts { get; set; }
	public string url { get; set; }
	public string tooltip { get; set; }
	public int bind { get; set; }
	public ProtoSuit suitInfo { get; set; }

	public ToolBaseVO (int packType, int index, string id, int counts, string url, string tooltip, int bind, ProtoSuit suitInfo)
	{
		this.packType = packType;
		this.index = index;
		this.id = id;
		this.counts = counts;
		this.url = url;
		this.tooltip = tooltip;
		this.bind = bind;
		this.suitInfo = suitInfo;
	}

	public IToolVO Clone ()
	{
		return MemberwiseClone () as IToolVO;
	}
}
