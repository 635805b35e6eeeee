/*
 * Routes pet-related PureMVC notifications to CutePetProxy. The notification name picks a request
 * method, and the body, if there is one, is passed on as that method's argument. The proxy is
 * looked up by CutePetProxy.NAME on the first Execute of this instance and reused after that, so
 * it must be registered with the facade before these notifications are sent. Bodies are converted
 * in three ways: unboxing casts for ints and longs, direct casts for Hashtable and protocol
 * messages, and 'as' casts for PetSkillFuseVO.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using Proto;

public class CutePetcommand : SimpleCommand
{
    private CutePetProxy proxy;

    public override void Execute(INotification notification)
    {
        object data = notification.Body;
        string str = notification.Name;
        // If no proxy is registered under that name, proxy stays null and the first case that
        // calls it throws a NullReferenceException.
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(CutePetProxy.NAME) as CutePetProxy;
        }


        switch (str)
        {
            #region 宠物
            //宠物详细信息
            case "sGetPetInfo":
                proxy.sPetDetailInfo();
                break;
            case "sGetPetLIst":
                proxy.sPetLists();
                break;
            //改名
            case "sChangePetName":
                // ToString throws on a null body; a body that is not a string is sent as its text
                // form.
                proxy.sChangePetName(data.ToString());
                break;
            //放生
            case "sFreePetLife":
                proxy.sReleasePet();
                break;
            //成长
            case "sGetPetGrowUp":
                proxy.getGrowUpinfo();
                break;
            case "sPromotoPetGrowUp":
                // (int)data unboxes, so the body must be exactly a boxed int; a boxed long or a
                // string throws InvalidCastException.
                proxy.growUpHandler((int)data);
                break;
            //淬灵
            case "sGetPetSoul":
                proxy.sRefinePetSoulInfo();
                break;
            //淬灵
            case "sUpdatePetSoul":
                proxy.sForgeSoul((int)data);
                break;
            //宠物骑乘状态
            case "sFightOrSitePet":
                proxy.sPetFightORrest();
                break;
            #endregion
            //技能
            case "sGetPetSkillList":
                proxy.sPetSkillList();
                break;
            case "sRealizePetSkill":
                proxy.sPetSkillComprehend((int)data);
                break;
            case "sGetPetSkillPackList":
                proxy.sPetSkillPackList();
                break;
            case "sLockPetSkill":
                proxy.sLockPetSkill((int)data);
                break;
            case "sFuseAllSkill":
                proxy.sFuseAllPetSkill((int)data);
                break;
            //添加主动
            case "sAddPetSkillList":
                // 'as' turns a body of the wrong type into null instead of throwing, so in that
                // case the proxy method receives null.
                proxy.sAddPetSkillList(data as PetSkillFuseVO);
                break;
            //吃掉主动
            case "sEatPetSkillList":
                proxy.sEatPetSkillList(data as PetSkillFuseVO);
                break;
            //添加被动
            case "sAddPetSkillPack":
                proxy.sAddPetSkillPack(data as PetSkillFuseVO);
                break;
            //吃掉被动
            case "sEatPetSkillPack":
                proxy.sEatPetSkillPack(data as PetSkillFuseVO);
                break;
            //主动保存
            case "sPetSkillEat":
                proxy.sPetSkillEat(data as PetSkillFuseVO);
                break;
            //查询该骑宠吃的大小关系
            case "sListEatList":
                proxy.slistEatList(data as PetSkillFuseVO);
                break;
            //被动移动位置
            case "sMovePetSkillPack":
                proxy.sPetSkillPackMove(data as PetSkillFuseVO);
                break;
            case "sFusePet":
                // The body is passed on untyped, and any type check is left to sPetFuse.
                proxy.sPetFuse(data);
                break;
            //主动，                返还界面
            case "sMovePetSkillList":
                proxy.sPetSkillListMove(data as PetSkillFuseVO);
                break;
            case "sPetMove":
                proxy.sPetMove((Hashtable)data);
                break;
            case "sEatPetSkill":
                proxy.sEatPetSkill((Hashtable)data);
                break;
            case "S_PANEL_MONEY":
                // A protocol-message cast throws InvalidCastException when the body is another
                // type, and passes a null body through as null.
                proxy.sPanelMoney((Proto11400152)data);
                break;
            //购买数量
            case "sFuseAdd":
                // This unboxing needs a boxed long, unlike the int cases above.
                proxy.sGetFuseWindowData((long)data);
                break;
            //购买
            case "sFuseBuy":
                proxy.sBuyFuse((Proto11400522)data);
                break;
            //保护
            case "sSendProtect":
                proxy.sSendProtect((Proto11400523)data);
                break;
            //删除主动技能
            case "sDeleteSkill":
                proxy.sDeleteSkill((Proto11400509)data);
                break;
            case "sAddSkill":
                proxy.sAddSkill((Proto11400504)data);
                break;
            case "sGetLuck":
                proxy.sGetLuck();
                break;
            case "sCreateSkill":
                proxy.sCreatePetSkill((Proto11400510)data);
                break;
            //宠物技能上面的选择框
            case "sChoosePetSkill":
                proxy.sChooseSkill((Proto11400511)data);
                break;
            case "sMixBook":
                proxy.sMixSkill((Proto11400512)data);
                break;
            // Names that match no case are ignored.
            default:
                break;
            // This label still matches even though it comes after default, because C# chooses a
            // switch section by its label, not by its position.
            case "sPetEggFuse":
                proxy.sPetEggFuse((Proto11400525)data);
                break;
        }

    }

}
