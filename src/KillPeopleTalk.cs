/*
 * Runs the reward dialog for a material hand-in: StartWindow plays drama 10012 and builds the UI
 * when it ends. The static buff field selects an entry in BuffId, and the same index picks the
 * required material and the award list from the activity config. Three panels stack above the NPC
 * talk popup: a base, a full-screen click-catcher that closes the talk and the dialog, and a top
 * layer with a claim button and award icons. Claiming sends the material id in a Proto10401402
 * through the sSendMaterial notification, then closes the same way.
 */
using AssemblyCSharp;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class KillPeopleTalk : MonoBehaviour
{
    private static KillPeopleTalk instance;
    private List<ToolImage> toolList;
    private Button btnGet;
    private GameObject boxObj;
    private int depth;
    public static List<object> awardList;//当前奖励的材料和数量

    /// <summary>
    /// True only when buff equals one of the four ids in BuffId.
    /// </summary>
    public static bool HaveBuff()
    {
        for (int i = 0; i < BuffId.Length; i++)
        {
            if (BuffId[i] == buff)
                return true;
        }
        return false;
    }
    
    public static KillPeopleTalk Instance
    {
        get
        {
            if (instance == null)
                instance = UICreate.create<KillPeopleTalk>(DataUtils.getMainUIGo);
            return instance;
        }
    }

    ///</summary>
    ///// 得到每个BUff对应的所需材料数目||建筑材料||
    ///</summary>
    private static List<object> needMaterial = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("activity"), "100000043" + ".sceneMaterial") as List<object>;
    /// <summary>
    /// Index i here matches index i in needMaterial and the sceneNeedAward.i entry of the activity
    /// config.
    /// </summary>
    private static int[] BuffId = new int[] { 505000021, 505000022, 505000023, 505000024 };//判断是否具备指定的BuffId
    private GameObject myGameObject;
    private object dic;

    public static int buff;
    public static string material;
    private string GetMaterialId()
    {
        for (int i = 0; i < BuffId.Length; i++)
        {
            if (BuffId[i] == buff)
            {
                return needMaterial[i].ToString();
            }
        }
        // Returns "0" when buff is not in BuffId, which becomes sort 0 when claiming.
        return "0";
    }


    private int GetBuffIndex()
    {
        for (int i = 0; i < BuffId.Length; i++)
        {
            if (BuffId[i] == buff)
            {
                return i;
            }
        }
        // Falls back to 0, so an unknown buff uses the first award list.
        return 0;
    }

    //开始大窗口
    public void StartWindow()
    {
        DramaPopup.play("10012");
        // InitUI runs only after the drama finishes playing.
        DramaPopup.instance.onPlayEnd = InitUI;
    }

    private void InitUI(GameObject go)
    {
        // Reads the depth of the NPC talk panel so each layer below sits one higher; without the
        // popup, the base depth stays 0.
        if (NpcTalkPopup.instance != null)
            depth = NpcTalkPopup.instance.transform.parent.gameObject.GetComponent<UIPanel>().depth;
        gameObject.AddComponent<UIPanel>().depth = depth+1;
        myGameObject = UICreate.createGameObject(gameObject, 0, 0, 0);
        myGameObject.gameObject.AddComponent<UIPanel>().depth = depth+2;
        // The click-catcher covers the full screen, so any click outside the top layer closes the
        // dialog.
        myGameObject.gameObject.AddComponent<BoxCollider>().size = new Vector3(GlobalVar.fullScreenWidth, GlobalVar.fullScreenHeight);
        UIEventListener.Get(myGameObject.gameObject).onClick = (btn) =>
        {
            DramaControl.instance.canMove = true;
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", -1, ModuleParam.ACTION_CLOSE));
            Destroy(gameObject);
        };

        boxObj = UICreate.createGameObject(gameObject, 0, 0, 0);
        boxObj.AddComponent<UIPanel>().depth = depth+3;
        btnGet = UICreate.createButton(boxObj, "领取奖励", 409, -253, 125, 60, 24);
        btnGet.onClick = (GameObject obj) =>
        {
            Proto10401402 protoObj = new Proto10401402();
            protoObj.sort = Convert.ToInt32(GetMaterialId());
            DramaControl.instance.canMove = true;
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", -1, ModuleParam.ACTION_CLOSE));
            AppFacade.getInstance().SendNotification("sSendMaterial", protoObj);
            Destroy(gameObject);
        };
        dic = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("activity"), "100000043" + ".sceneNeedAward." + GetBuffIndex());
        awardList = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("activity"), "100000043" + ".sceneNeedAward." + GetBuffIndex()) as List<object>;
        toolList = new List<ToolImage>();
        for (int i = 0; i < awardList.Count; i++)
        {
            // Icons sit 100 apart starting at x -124 (-124, -24, 76 and so on) at y -252.
            ToolImage ti = UICreate.create<ToolImage>(boxObj, -124 + i * 100, -252, 0);
            ti.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            ti.showBind = true;
            ti.showItemCount = true;
            ti.cellType = CellType.Cell_Prop;
            ti.setPackImageDepth(5);
            toolList.Add(ti);
        }
        // After half a second, a fully transparent black_bg sprite is added to the click-catcher
        // layer.
        Invoke("AddSprite",0.5f);
        SetData();
    }

    private void AddSprite()
    {
        UISprite bg = UICreate.createUISprite(myGameObject, "black_bg", 0, 0);
        bg.color = new Color(1, 1, 1, 0);
    }
    private void SetData()
    {
        for (int i = 0; i < toolList.Count; i++)
        {
            ToolVO vo = new ToolVO();
            // Each award entry is a list read as [item id, count, bind state].
            List<object> list = JsonUtil.getMiniObject(awardList, i.ToString()) as List<object>;
            vo = MoreUtil.getVoById(list[0].ToString());//道具id
            vo.bind = Convert.ToInt32(list[2].ToString());//绑定状态
            vo.counts = Convert.ToInt32(list[1].ToString());//数量
            toolList[i].Value = vo;
        }
    }

    private void Destroy()
    {
        instance = null;
    }
}
