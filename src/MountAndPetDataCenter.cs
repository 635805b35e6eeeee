/*
 * Holds static pet and mount state shared across screens, and turns a pet's stored info into a pet
 * in the scene. searchPet reads the detail dictionary, which must be filled before use. callOutPet
 * combines that info with the pet configuration, where getPetsPhaseLvl maps an evolve level onto a
 * model phase.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class MountAndPetDataCenter
{
    public static Dictionary<long, ProtoBaseBeastInfo> _petDetailInfoDic;
    public static int MountLvl = 0;

    public static long currentSelectPet = 0; //当前选择宠物
    public static int petForgeSoulAutoBuy = 0,currentSelectPetModel = 70000001;//当前选择宠物的model
    public static bool firstOpen = false;
    public static Dictionary<long, UISprite> selectetPetImageDic;
    public static UISprite lastSelectetPetImage = null; //存放最近的宠物动画
    public static bool mountAutoBuy = false;
    public static bool petGrowAutoBuy = false;
    public static bool petSoulAutoBuy = false;
    public static bool petSkillAutoBuy = false;

    public static PetDetailInfoVO currentVO;

    //存放Pet列表上的info，为了刷新面板使用
    public static List<object> ListPet = null;//存放列表上面的info主要是


    //当时查询信息（使用到了此列表，主要用于骑宠界面快速查看信息）
    public static ProtoBaseBeastInfo searchPet(long id)
    {

        // Throws if _petDetailInfoDic has not been created; an unknown id returns null.
        if (_petDetailInfoDic.ContainsKey(id))
        {
            return _petDetailInfoDic[id];
        }
        return null;

    }
    //传入一：宠物模板id        传入二：宠物阶段    返回结果小于零：无对应阶段，原始模板
    private static int getPetsPhaseLvl(int petId, int lvl)
    {
        int modelP = 0;
        // The config must hold a PetPhase list for petId; otherwise phaselist is null and Count
        // throws.
        List<object> phaselist = JsonUtil.getMiniObject(MountEvolutionConfig.getPetConfig(), petId + ".PetPhase") as List<object>;

        // There is no break, so every entry whose threshold is at or below lvl overwrites modelP
        // and the last match in list order wins. With thresholds 0, 3, 6 and lvl 4, entries 0 and
        // 1 match and entry 1's value is returned. With no match the result is 0.
        for (int i = 0; i < phaselist.Count; i++)
        {
            int needlvl = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), petId + ".PetPhase." + i + ".lvl.0");
            //如果传入阶段大于配表，则可以匹配，。例：lvl=0 和 lvl=3            
            if (lvl >= needlvl)
            {
                modelP = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), petId + ".PetPhase." + i + ".lvl.1");
            }
        }

        return modelP;
    }

    //召唤已出战宠物
    public static void callOutPet(long id)
    {

        ProtoBaseBeastInfo vo = searchPet(id);
        // An id with no stored info only becomes the current selection, and no pet is added.
        if (vo == null)
        {
            MountAndPetDataCenter.currentSelectPet = id;
            return;
            int modelid;
            if (vo.evolve_lvl >= JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), vo.beast_sort + ".PetPhase.0.lvl.0"))
            {
                modelid = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), vo.beast_sort + ".modelPhaseID." + getPetsPhaseLvl(vo.beast_sort, vo.evolve_lvl));
            }
            else
            {
                modelid = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), vo.beast_sort + ".modelID");
            }
            currentSelectPetModel = modelid;

        }
        else
        {

            PetData pd = new PetData();
            pd.roleId = id;
            pd.cid = vo.beast_sort.ToString();
            // Reaching the first phase threshold picks a phase model from modelPhaseID, indexed by
            // the value getPetsPhaseLvl returns; below that threshold the pet keeps its base
            // modelID.
            if (vo.evolve_lvl >= JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), pd.cid + ".PetPhase.0.lvl.0"))
            {
                pd.srcCid = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), pd.cid + ".modelPhaseID." + getPetsPhaseLvl(vo.beast_sort, vo.evolve_lvl));
            }
            else
            {
                pd.srcCid = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), pd.cid + ".modelID");
            }
            pd.nickname = vo.beast_name;
            pd.kind = AnKind.PET;
            pd.category = "mounts";
            pd.px = 0;
            pd.py = 0;
            // The growth value goes into lvl, not evolve_lvl.
            pd.lvl = vo.beast_growth;
            // PlayerData must already be loaded, because the pet is owned by the local player.
            pd.ownerId = PlayerData.getInstance().data.roleId;
            pd.spd = 1;//来自于原来的坐骑，为了调用NEW 出主人的坐骑模型，后期不需要拿走可以
            pd.self = true;
            ThingUtil.addPet(pd);
        }
    }


}
