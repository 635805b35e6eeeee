using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Fashion tab for clothes. It asks for fashion info with category 2, the category whose reply
/// FashionPanel hands to this tab.
/// </summary>
public class ClothPanel : FashionBasePanel
{
	public override void init()
	{
		AppFacade.getInstance().SendNotification("rFashionInfo", 2);
	}

	public override bool isCreated()
	{
		return true;
	}

	public override string getTitle()
	{
		return LanUtil.getValue(101002);
	}

	public override string getEnglishTitle()
	{
		return "cloth";
	}
}
