/*
 * Connects the pet window to PureMVC notifications. It declares which names it wants, then
 * forwards each matching notification body to the window or to one of its sub-panels. Each body is
 * cast to the type its handler expects.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections;
using System.Collections.Generic;

public class CutePetMediator:Mediator
{
	/// <summary>
	/// new hides the base Mediator NAME. The constructor registers under this name, which is the
	/// key the facade uses to look the mediator up.
	/// </summary>
	public new const string NAME = "CutePetMediator";
	public CutePetMediator(object viewComponent):base(NAME,viewComponent)
    {

    }
	
	/// <summary>
	/// Returns null if the view component isn't a CutePetWindow, and every handler below would then
	/// throw on the call.
	/// </summary>
	public CutePetWindow getView(){
		return ViewComponent as CutePetWindow;
    }

	
	/// <summary>
	/// A new list is built on each call, and only names listed here reach HandleNotification.
	/// </summary>
	public override IList<string> ListNotificationInterests()
    {
        List<string> nList = new List<string>();
        nList.Add("rFusePet");
        nList.Add("rGetPetInfo");
        nList.Add("selectePet");
        nList.Add("rGetPetLIst");
		nList.Add("rGetPetGrowUp");
		nList.Add("rPromotoPetGrowUp");
        nList.Add("rGetPetSoul");
        nList.Add("rUpdatePetSoul");
		nList.Add("rGetPetSkillList");
		nList.Add("rGetPetSkillPackList");
		nList.Add("addPetSkill");
		nList.Add("setPetListIndex");
		nList.Add("delPetSkill");
		nList.Add("rAddPetSkillList");
		nList.Add("rEatPetSkillList");
		nList.Add("rAddPetSkillPack");
		nList.Add("rEatPetSkillPack");
		nList.Add("rListEatList");
		nList.Add("rRealizePetSkillError");
		nList.Add("rFusePetSuss");
		nList.Add("rRemoveFusePet");
		nList.Add("rsPetSkillEat");
		nList.Add("enableChangeNameBtn");
		nList.Add("UpdateMoney");
		nList.Add("R_PANEL_MONEY");
		nList.Add("rPetEggFuse");
        return nList;
    }
	 public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;

        // Some names in ListNotificationInterests have no case here, such as the skill and
        // skill-pack names. They arrive and pass through the switch with no action.
        switch (name)
        {
			case "rGetPetLIst":
				getView().setPetList(body as List<object>);
			    break;
			case "selectePet":
				getView().petsPanel.setSelectPet();
			    break;
			case "rGetPetInfo":
				getView().setPetDetailInfo(body as PetDetailInfoVO);
				break;
			case "rPromotoPetGrowUp":
				getView().petsPanel.petGrowUP.rGrowUpHandler(body as PetGrowUpVO);
				break;
			case "rGetPetSoul":
			    getView().petsPanel.petForgeSoul.setSoulData(body as PetSoulVO);
			    break;
			case "rUpdatePetSoul":
			    getView().petsPanel.petForgeSoul.forgeSoulReturn(body as PetSoulVO);
			    break;
			case "rGetPetGrowUp":
			    getView().petsPanel.petGrowUP.setGrowUpValue(body as PetGrowUpVO);
			    break;
			case "rRemoveFusePet":
			    getView().petsPanel.petFuse.resetFuseData();
			    break;
			case "rFusePet":
			    getView().petsPanel.petFuse.setFuseData(body as PetDetailInfoVO);
			    break;
			case "setPetListIndex":
			  	  // This is a direct unbox, so the body must be a boxed int or it throws. The as
			  	  // casts elsewhere pass null on a type mismatch instead.
			  	  getView().petsPanel.petListPanel.setIndex((int)body);
			    break;
			case "rFusePetSuss":
				getView().petsPanel.petFuse.playEffect();
				break;
			case "enableChangeNameBtn":
				getView().petsPanel.petInfomations.enableNameBtn();
				break;
			case "UpdateMoney":
				getView().setMoney();
				break;
			case "R_PANEL_MONEY":
				getView().setPanelMoney(body as Proto.Proto51400152);
				break;
			case "rPetEggFuse":
				getView().setFuseEggData(body as Proto.Proto51400525);
				break;
				
        }
    }
}
