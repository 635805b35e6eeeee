/*
 * Builds a keepsake record by copying fields from an existing ToolVO and adding defence, tenacity
 * and dodge as strings.
 */
using AssemblyCSharp;

public class KeepsakeVO : ToolVO
{
	public string defence;
	public string tenacity;
	public string dodge;

	/// <summary>
	/// Copies only the listed fields, so others such as shortDes or attack_min keep their defaults.
	/// Reference fields such as proList, shopData and suitInfo are shared with the source and not
	/// duplicated.
	/// </summary>
	public KeepsakeVO(string defence, string tenacity, string dodge, ToolVO vo)
	{
		packType = vo.packType;
		index = vo.index;
		id = vo.id;
		counts = vo.counts;
		url = vo.url;
		tooltip = vo.tooltip;
		bind = vo.bind;
		suitInfo = vo.suitInfo;
		name = vo.name;
		goldPrice = vo.goldPrice;
		sysPrice = vo.sysPrice;
		sellMoneyType = vo.sellMoneyType;
		shopData = vo.shopData;
		mallData = vo.mallData;
		des = vo.des;
		outputDes = vo.outputDes;
		color = vo.color;
		use_lvl = vo.use_lvl;
		auctionData = vo.auctionData;
		auction = vo.auction;
		serverMore = vo.serverMore;
		overlap = vo.overlap;
		cannotDestroy = vo.cannotDestroy;
		type = vo.type;
		winIndex = vo.winIndex;
		referenceId = vo.referenceId;
		batchUse = vo.batchUse;
		vipType = vo.vipType;
		proList = vo.proList;
		this.defence = defence;
		this.tenacity = tenacity;
		this.dodge = dodge;
	}
}
