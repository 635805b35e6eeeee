using AssemblyCSharp;

/// <summary>
/// Module names that the hunter, lucky shop and instrument windows open through "menuOpen".
/// </summary>
public class ModuleName
{
	public const string Hunter = ModuleParam.HUNTER;
	public const string HunterRank = ModuleParam.HUNTERRANK;
	public const string HunterAward = ModuleParam.HUNTERAWARD;
	public const string HunterShop = ModuleParam.HUNTERSHOP;
	public const string LuckyShop = ModuleParam.LUCKYSHOP;
	public const string RechargeLucky = ModuleParam.RECHARGELUCKY;
	public const string InstrumentSmelt = ModuleParam.INSTRUMENTSMELT;
	public const string InstrumentSeal = ModuleParam.INSTRUMENTSEAL;
}
