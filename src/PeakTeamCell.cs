/*
 * Controls one member slot of a team panel. A filled slot shows the member's name, combat power,
 * leader badge and 3D model. An empty slot shows, only to a team leader, a plus button that opens
 * the request module, plus a badge with the pending-request count. data and isFilled may be set
 * before Start, and initUI applies them after building its widgets. setData asks for the member's
 * full details through "sGetOtherInfo", and setModel builds the model from that reply. Clicking
 * the member opens a context menu, and a half-second poll then hides or shows the panel's models.
 */
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class PeakTeamCell : MonoBehaviour
{
    private ModelPlayer playerModel;

    private UILabel lblTeamName;
    private UILabel lblTeamBattle;
    private UILabel lblTips;

    private UISprite teamIcon;
    private UISprite tipsIcon;
    private UISprite plusIcon;

    private GameObject model;

    /// <summary>
    /// Holds the empty/filled state until Start builds the widgets, so setFilled can be called before
    /// Start.
    /// </summary>
    private bool isFilled = true;

    public bool isLeader = false;

    /// <summary>
    /// Pending-request count shown on the tips badge; it is read only inside setFilled and setData.
    /// </summary>
    public int apply_amount;

    public ProtoRoleInfo data;

    void Start()
	{
		initUI();
	}
	
	private void initUI()
	{
        UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS","stone","uiatlas"),0,85);

        //先放空间那里  然后命令控制显示隐藏
        teamIcon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS", "team", "uiatlas"), -58, 364);
        tipsIcon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS", "tips", "uiatlas"), 56,325);
        plusIcon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS", "+", "uiatlas"),0,230);

        // The badge text comes from apply_amount at build time, and setFilled and setData refresh
        // it later.
        lblTips = UICreate.createNormalLabel(tipsIcon.gameObject, apply_amount.ToString(), -7, 10, 100, 30,25);
        // The plus button stays hidden until setFilled decides whether this viewer should see it.
        plusIcon.gameObject.SetActive(false);

        lblTeamName = UICreate.createNormalLabel(gameObject, "", -37, 384, 150, 30, 20);
        lblTeamBattle = UICreate.createNormalLabel(gameObject, "", -37, 360, 150, 30, 20);

        UIEventListener listener = UIEventListener.Get(plusIcon.gameObject);
        listener.onClick = plus;
        BoxCollider box = plusIcon.gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(99, 80, 0);

        listener = UIEventListener.Get(lblTeamBattle.gameObject);
        listener.onClick = onMenu;
        // The collider is far larger than the label and centred 121 units below it, so clicks
        // across the member area under the name open the menu.
        box = lblTeamBattle.gameObject.AddComponent<BoxCollider>();
        box.center = new Vector3(21, -121, 0);
        box.size = new Vector3(143, 283, 0);

        // Applies any state stored by setFilled before Start.
        setFilled(isFilled);

        // Passing data to itself finds the same role_id in setData, so no "sGetOtherInfo" request
        // is sent here; only the labels are filled.
        if (data != null)
            setData(data);
    }
  
  	/// <summary>
  	/// True shows member widgets and false turns the slot into an empty one,
  	/// clearing data and destroying the model.
  	/// </summary>
  	public void setFilled(bool filled)
	{
        isFilled = filled;

        // Before initUI runs, only isFilled is stored.
        if (lblTeamName == null)
            return;

        // Clearing data makes the next setData count as a role change, so the details are fetched
        // again.
        if (!filled)
            data = null;

        lblTeamName.gameObject.SetActive(filled);
        lblTeamBattle.gameObject.SetActive(filled); 
        teamIcon.gameObject.SetActive(filled);
        // For example, an empty slot seen by a leader with apply_amount 2 shows the badge reading
        // "2", while apply_amount 0 hides it.
        tipsIcon.gameObject.SetActive(!filled && PeakVSData.isLeader && apply_amount != 0);
        plusIcon.gameObject.SetActive(!filled && PeakVSData.isLeader);
        lblTips.text = apply_amount.ToString();

        if (!filled && model != null)
        {      
            Destroy(model);
        }
    }

    public void setData(ProtoRoleInfo info)
    {
        // Details are requested only when the slot had no member or the role_id differs, which
        // keeps repeated setData calls for the same member from resending.
        if (data == null || data.role_id != info.role_id)
        {       
            // The OtherPlayerData statics are set only around the send and reset right after.
            // PureMVC delivers SendNotification synchronously, so whatever handles "sGetOtherInfo"
            // must read them during that call.
            OtherPlayerData.op_Type =2;
            OtherPlayerData.currentWantLookRoleID = info.role_id;
            AppFacade.getInstance().SendNotification("sGetOtherInfo");

            OtherPlayerData.op_Type = 0;
            OtherPlayerData.currentWantLookRoleID = 0;

            // The old member's model is removed so the reply for the new member is not shown over
            // it.
            if (model != null)
                Destroy(model);
        }

        data = info;
        
        // Before Start, only data is stored, and initUI replays it.
        if (teamIcon == null)
            return;

        // The badge shows whether this member leads the team; it does not depend on the viewer.
        teamIcon.gameObject.SetActive(isLeader);
        lblTips.text = apply_amount.ToString();

        //设置玩家信息
        lblTeamName.text = info.role_name;
        lblTeamBattle.text = "战力:" + info.role_force.ToString();
    }

    /// <summary>
    /// Turns a detailed-info reply into a display model. The talisman grade is mw_rank_lvl / 10 +
    /// 1, so 25 gives 3 and 0 gives 1. Equipment and fashion entries are added only for nonzero
    /// ids, keyed by cloth or weapon part.
    /// </summary>
    public void setModel(Proto50100156 infoData)
    {
        UsData userData = new UsData();

        userData.career = infoData.career;

        userData.IsUI = true;
        userData.srcCid = AnUtil.getUserCId(infoData.career, infoData.sex);
        userData.category = "roles";
        userData.nickname = "";
        userData.hp = 1;
        userData.kind = AnKind.USER;
        userData.wingId = infoData.top_wing_id;
        userData.wingLvl = infoData.top_wing_level;
        userData.talismanId = infoData.mw_id;
        userData.talismanGrade = infoData.mw_rank_lvl/10+1;
        userData.allIntensifyLvl = infoData.equip_refine_view_index;
        userData.masterpiece = infoData.fairy_act;
        userData.spoorId = infoData.spoor_id;

        if (infoData.clothes != 0)
        {
            EquipVO eqVO = new EquipVO();
            eqVO = eqVO.getInstanceEquipVo(eqVO, infoData.clothes.ToString());
            userData.equipList.Add(ToolUtil.PART_CLOTH, eqVO);
        }


        if (infoData.weapon != 0)
        {
            EquipVO eqVO = new EquipVO();
            eqVO = eqVO.getInstanceEquipVo(eqVO, infoData.weapon.ToString());
            userData.equipList.Add(ToolUtil.PART_WEAPON, eqVO);
        }

        if (infoData.fashion_clothes != 0)
        {
            EquipVO eqVO = new EquipVO();
            eqVO = eqVO.getInstanceEquipVo(eqVO, infoData.fashion_clothes.ToString());
            userData.fashionList.Add(ToolUtil.PART_CLOTH, eqVO);
        }

        if (infoData.fashion_weapon != 0)
        {
            EquipVO eqVO = new EquipVO();
            eqVO = eqVO.getInstanceEquipVo(eqVO, infoData.fashion_weapon.ToString());
            userData.fashionList.Add(ToolUtil.PART_WEAPON, eqVO);
        }

        // The container object is reused when present, but a new ModelPlayer is built and
        // initialised on every call.
        if (model == null)
            model = UICreate.createGameObject(gameObject, 0, 0, 0);

        playerModel = new ModelPlayer();
        playerModel.init(model, new Vector3(0, 104, -200), new Vector3(0, 180, 0), userData, null, 1.2f);
        playerModel.updateBody(userData);
    }

    private void onMenu(GameObject g)
    {
        // No menu opens for the local player's own slot.
        if (data.role_id == GlobalVar.player.data.roleId)
            return;

        MenuListVO vo = new MenuListVO();
        vo.roleID = data.role_id;
        vo.roleName = data.role_name;
        vo.type = 1;
        vo.roleLevel = data.role_level;
        if (PeakVSData.isLeader)
            MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_PEAK_VS_LEAdER, vo);
        else
            MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_PEAK_VS_TEAMER, vo);

        // A slot at local x 326 places the menu 120 units to the right, and every other slot
        // places it 141 to the right.
        if (transform.localPosition.x == 326)
            MenuPopUpList.getInstance().gameObject.transform.localPosition = transform.localPosition + new Vector3(120, 161, -300);
        else
            MenuPopUpList.getInstance().gameObject.transform.localPosition = transform.localPosition + new Vector3(141, 161, -300);

        // Starts polling so the panel's models can be hidden while another module is open over
        // them.
        InvokeRepeating("check",0.5f,0.5f);
    }

    private void check()
    {
        // Polling stops once the slot leaves the active hierarchy.
        if (!gameObject.activeInHierarchy)
        {
            CancelInvoke();
        }
        else if (ModuleConfig.getInstance().getModule("otherPlayerInfo", false) != null)
            transform.parent.parent.GetComponent<MyTeamPanel>().showModel(false);
        else
            transform.parent.parent.GetComponent<MyTeamPanel>().showModel(true);
    }

    public void showModel(bool b)
    {
        if (model != null)
            model.SetActive(b);
    }

    private void plus(GameObject g)
    {
        // The request list opens only for a team leader.
        if(PeakVSData.isLeader)
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsRequest", 0, ModuleParam.ACTION_AUTO));
    }
}
