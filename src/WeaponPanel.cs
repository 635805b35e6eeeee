/*
 * Fashion tab for weapons: it reuses FashionBasePanel's layout, and init requests its data by
 * sending rFashionInfo with 11; dispose does nothing here.
 */
using UnityEngine;
using AssemblyCSharp;

public class WeaponPanel : FashionBasePanel
{

	protected override void createChildren()
	{
		base.createChildren ();
	}
	public override void init()
	{
		AppFacade.getInstance().SendNotification ("rFashionInfo",11);
	}
	public override void dispose()
	{

	}
	public override bool isCreated()
	{
		return true;
	}
	
	public override string getTitle()
	{
		return LanUtil.getValue(101003);
	}
	public override string getEnglishTitle()
	{
		return "weapon";
	}

}
