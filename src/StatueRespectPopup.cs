/*
 * Shows the statue respect prompt. CallShowStatu takes the server's statue message, keeps it in
 * static fields, and adds an NPC to the scene built from the leader's name, career and equipment.
 * ShowRespectWindow then creates the popup once. On Start, if a leader was set, a drama clip
 * plays; when it ends, the popup builds its labels, two buttons, and a double-size copy of the
 * statue model under the NPC talk popup. Either button closes the popup, re-enables movement and
 * reopens NPC talk; only the confirm button also sends "rRespectStatu".
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class StatueRespectPopup : MonoBehaviour
{
    public static StatueRespectPopup instance = null;
    private static Proto80401402 data = null;

    private UILabel text1 = null;
    private UILabel text2 = null;
    private Button confirmBnt = null;
    private Button cancelBnt = null;

    /// <summary>
    /// myMsg is set on every CallShowStatu call, but data only when a leader exists; initUI reads
    /// both.
    /// </summary>
    private static Proto80401402 myMsg;

    void Start()
    {
        // Without a leader message nothing is shown, and the component stays on its object with no
        // UI.
        if (data == null)
            return;

        DramaPopup.play("0-1");
        // The UI is built only when the drama clip ends, through this callback.
        DramaPopup.instance.onPlayEnd = initUI;
    }

    void initUI(GameObject go)
    {
        gameObject.AddComponent<UIPanel>().depth = 200;
        // The vertical offset comes from the screen height, e.g. a height of 640 gives (-640 +
        // 140) / 2 + 35 = -215.
        transform.localPosition = new Vector3(0f, (-GlobalVar.fullScreenHeight + 140f) / 2f + 35f, 0f);

        text1 = UICreate.createLabel(gameObject, "", -165, 20, 100, 30, 20);
        text1.color = new Color(1, 1, 0/255f, 1);

        text2 = UICreate.createLabel(gameObject, "", -165, -10, 100, 30, 20);

        confirmBnt = UICreate.createButton(gameObject, LanUtil.getValue(110281), -103, -70, 100, 50, 24);
        confirmBnt.onClick = OnButtonClick;
        confirmBnt.name = "yes";
        confirmBnt.FontSize = 22;

        cancelBnt = UICreate.createButton(gameObject, LanUtil.getValue(110282), 60, -70, 100, 50, 24);
        cancelBnt.onClick = OnButtonClick;
        cancelBnt.name = "no";
        cancelBnt.FontSize = 22;

        if (text2 != null)
        {
            text1.text = data.leader_name;
            text2.text = string.Format(LanUtil.getValue(110284), data.leader_name);
        }

        // The clone is taken from the NPC that CallShowStatu added under role id 10000001, so
        // CallShowStatu must have run. NpcTalkPopup.instance must exist to act as its parent.
        GameObject go2 = MonoBehaviour.Instantiate(ThingUtil.getThingById(10000001).self);
        go2.transform.parent = NpcTalkPopup.instance.transform;
        go2.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        go2.transform.localScale = Vector3.one * 2;
        go2.transform.localPosition = new Vector3(-388f, -69f, -100f);

        //处理武器显示
        string path = GlobalVar.player._weapon_hand_path_when_rideon[myMsg.admire_sort - 1];
        // admire_sort picks two adjacent weapon paths, e.g. 1 uses indices 0 and 1, so it must be
        // at least 1 and below the array's length. Each weapon object is hidden only if the path
        // and both child levels exist.
        if (go2.transform.Find(path) != null && go2.transform.Find(path).childCount != 0 && go2.transform.Find(path).GetChild(0).childCount != 0)
            go2.transform.Find(path).GetChild(0).GetChild(0).gameObject.SetActive(false);

        path = GlobalVar.player._weapon_hand_path_when_rideon[myMsg.admire_sort];
        if (go2.transform.Find(path) != null && go2.transform.Find(path).childCount != 0 && go2.transform.Find(path).GetChild(0).childCount != 0)
            go2.transform.Find(path).GetChild(0).GetChild(0).gameObject.SetActive(false);

        // This Find has no null check, so the model must contain this name path.
        go2.transform.Find("root/root_zhixing/name").gameObject.SetActive(false);

        // Half a second later, the talk popup's direction child is hidden.
        Invoke("showDirection", 0.5f);
    }

    public static void CallShowStatu(Proto80401402 msg)
    {
        myMsg = msg;

        // A leader id of 0 adds no NPC. The message is still kept in myMsg, and data keeps its
        // previous value.
        if (msg.leader_id == 0) return;

        //init show statu data
        data = msg;
        UsData userData = new UsData();
        userData.roleId = 10000001;
        userData.cid = userData.roleId.ToString();
        userData.nickname = msg.leader_name;
        userData.career = msg.admire_sort;
        userData.scale = Vector3.one * 1.5f;
        userData.hp = userData.maxHp = 5;
        // The NPC is placed at a fixed map position and direction, with 5 of 5 hp.
        userData.px = 4379;
        userData.py = 4113;
        userData.dir = 65;
        userData.category = "roles";
        userData.kind = AnKind.NPC;
        userData.srcCid = AnUtil.getUserCId(userData.career, userData.gender);

        //容错
        if (msg.fashion_clothes != 0 && msg.fashion_weapon == 0)
        {
            // If exactly one fashion part is non-zero, the missing one is filled with the matching
            // equipment id. This writes into msg, which myMsg and data also refer to.
            msg.fashion_weapon = msg.weapon_id;
        }else if (msg.fashion_weapon != 0 && msg.fashion_clothes == 0) {
            msg.fashion_clothes = msg.clothes_id;
        }

        if (msg.weapon_id != 0)
            userData.equipList[ToolUtil.PART_WEAPON] = MoreUtil.equip(msg.weapon_id.ToString()) as EquipVO;
       
        if(msg.clothes_id != 0)
            userData.equipList[ToolUtil.PART_CLOTH] = MoreUtil.equip(msg.clothes_id.ToString()) as EquipVO;

        // When either fashion part is set, both fashion slots are filled. After the fallback
        // above, a slot is 0 only if its equipment id was also 0.
        if(msg.fashion_weapon !=0 || msg.fashion_clothes != 0)
        {
            userData.fashionList[ToolUtil.PART_WEAPON] = MoreUtil.equip(msg.fashion_weapon.ToString()) as EquipVO;
            userData.fashionList[ToolUtil.PART_CLOTH] = MoreUtil.equip(msg.fashion_clothes.ToString()) as EquipVO;
        }

        ThingUtil.addUser(userData);
        ThingUtil.getThingById(userData.roleId).performancePriority = 1;
        // The NPC is removed from playerDic only after its priority has been set through
        // getThingById.
        ThingUtil.playerDic().Remove(userData.roleId.ToString());
    }

    public static void ShowRespectWindow()
    {
        // Only one popup exists at a time; Destroy clears instance.
        if (instance == null)
            instance = UICreate.create<StatueRespectPopup>(DataUtils.getMainUIGo, 0, 0, 0);
    }

    void showDirection()
    {
        if(NpcTalkPopup.instance != null)
        {
            // Does nothing if the talk popup or its direction child is missing.
            Transform trans = NpcTalkPopup.instance.transform.FindChild("direction");
            if (trans != null)
                trans.gameObject.SetActive(false);
        }
    }


    private void OnButtonClick(GameObject go)
    {
        if (go.name == "yes")
        {
            // Only the confirm button, named "yes", sends the respect notification; both buttons
            // then close the popup.
            AppFacade.getInstance().SendNotification("rRespectStatu");
        }
        Destroy(gameObject);

        DramaControl.instance.canMove = true;
        AppFacade.getInstance().SendNotification("menuOpen", new AssemblyCSharp.ModuleParam("npcTalk", -1, 2));
    }

    void Destroy()
    {
        // Resets the statics, so a later Start without a new message shows nothing, and re-enables
        // movement.
        instance = null;
        data = null;
        DramaControl.instance.canMove = true;
    }
}
