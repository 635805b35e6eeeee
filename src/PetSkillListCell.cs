/*
 * Slot in the pet skill list. Start loads the config and builds a child PetSkillItem, a lock or
 * status label, current and next experience labels, a collider and a lock icon. 0.1 seconds later,
 * initData locks the slot when the player's level is below the value at "lvlArr.<currentIndex>".
 * setData shows the skill with either a max-level message or the experience still needed. Clicking
 * a filled slot stores the skill in EatUtil.selectSkillVo and opens the "flaunt" module with type
 * 2. resetData clears the slot and runs the lock check again.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;

public class PetSkillListCell : MonoBehaviour {
	
	public ProtoBeastSkill  thisVO;
	
	private PetSkillItem items;
	private UILabel lockdesLab;
	private UILabel currentLab;
	private UILabel nextLab; 
    private GameObject noLockGO;
	
	public bool _isLock = false;
	
private Vector3 drapPosition;
    private bool _isLongPress = false;
    /// <summary>
    /// Read by initData, so it has to be set before that delayed call runs.
    /// </summary>
    public int currentIndex;
    private GameObject tempGO;
    
    private PetSkillFuseVO currentDropVO;

    //宠物技能背包数据
    private Dictionary<string, object> petSkillData;

     private UISprite forbiddenIcon;

    void Start()
    {
        petSkillData = MountEvolutionConfig.getSkillConfig();
        createChildren();
        
    }

    public void dispose()
    {
        items.dispose();
    }

    //技能列表布局
    protected void createChildren()
    {
        //设置技能的底框
        GameObject itemGo = UICreate.createGameObject(this.gameObject, 0, 0);
        itemGo.transform.localScale = Vector3.one;
        itemGo.transform.parent = this.transform;
        items = itemGo.AddComponent<PetSkillItem>();
        items.transform.localPosition = new Vector3(0, 0, 0);


        //创建未开启界面

        noLockGO = new GameObject();
        noLockGO.name = "noLockGO";
        noLockGO.transform.parent = this.gameObject.transform;
        noLockGO.transform.localScale = Vector3.one;
        noLockGO.transform.localPosition = new Vector3(0, 28, 0);

        lockdesLab = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lockdesLab.depth = 1;
        lockdesLab.name = "lockdesLab";
        lockdesLab.transform.localPosition = new Vector3(44, -4.6f, 0);
        lockdesLab.text = LanUtil.getValue("105450");
        lockdesLab.gameObject.SetActive(false);

        currentLab = UICreate.createBlackLabel(noLockGO, "label", 0, 0, 100, 30, 20);
        currentLab.depth = 1;
        currentLab.name = "coolLab";
        currentLab.maxLineCount = 1;
        currentLab.transform.localPosition = new Vector3(42, -16.4f, -1);
        currentLab.text = "";

        nextLab = UICreate.createLabel(noLockGO, "", 0, 0, 100, 30, 20);
        nextLab.depth = 1;
        nextLab.name = "expLab";
        nextLab.maxLineCount = 1;
        nextLab.transform.localPosition = new Vector3(42, -50f, -1);
        nextLab.text = "";

        


        BoxCollider box = this.gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(90, 77, 0);
        box.center = new Vector3(0, 0, -1.3f);
        this.gameObject.AddComponent<ScreenLongPress>();
        UIEventListener.Get(this.gameObject).onClick = onAllClick;


        //技能未开放,上锁

        forbiddenIcon = UICreate.createUISprite(this.gameObject, "petSkillLockBG", 0, 0);
        forbiddenIcon.SetDimensions(61, 61);
        forbiddenIcon.gameObject.SetActive(false);
        forbiddenIcon.depth = 3;

        //只能指向一次,时序问题

        this.Invoke("initData",0.1f);


    }

    private void initData()
    {
        // Strictly below the threshold locks. For example, a threshold of 20 with player level 19
        // shows "  ≥20" followed by the text for "105451".
        if (PlayerData.getInstance().data.lvl < AssemblyCSharp.JsonUtil.getInt(petSkillData, "lvlArr."+ currentIndex) )
            {
                _isLock = true;
		        lockdesLab.gameObject.SetActive(true);
                lockdesLab.text = "  ≥" + AssemblyCSharp.JsonUtil.getInt(petSkillData, "lvlArr." + currentIndex) + LanUtil.getValue("105451");
                forbiddenIcon.gameObject.SetActive(true);
            } else {
                _isLock = false;
                forbiddenIcon.gameObject.SetActive(false);
            }
    }

    private void onAllClick(GameObject go)
    {
		AudioUtil.biaoqianClickBtnSound();
        if (thisVO != null)
        {
			PetSkillInfoVO petSkillInfoVO = new PetSkillInfoVO();
			petSkillInfoVO.type = 2;
			petSkillInfoVO.petskillInfo = thisVO;
			FlauntVO flVO = new FlauntVO();
			flVO.type = 70001;
			flVO.petskillvo = petSkillInfoVO;
			
			// The selection is stored before the notifications that open the flaunt view.
			EatUtil.selectSkillVo = petSkillInfoVO;
			
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("flaunt",0,ModuleParam.ACTION_AUTO));
			AppFacade.getInstance().SendNotification ("rGetFlauntInfo",flVO);
        }
    }

	public void setData(object v) {
		ProtoBeastSkill vo = v as ProtoBeastSkill;

		if (vo == null) return;
		thisVO = vo;
		items.setBG ("hangBtnNormal");
		items.setNameAndLvl (vo);
		lockdesLab.gameObject.SetActive(false);
		// The length of the "<id>.update" list is the maximum level; a skill at that level shows
		// the max-level text and hides the experience labels.
		if ((JsonUtil.getMiniObject (petSkillData, vo.skill_id+".update") as List<object>).Count == vo.skill_level) {
			//满级
			currentLab.gameObject.SetActive(false);
			nextLab.gameObject.SetActive(false);
			lockdesLab.text = LanUtil.getValue("105446");
			lockdesLab.gameObject.SetActive(true);
		} else {
			// Remaining experience is the threshold at "<id>.update.<level>" minus cur_exp; for
			// example, 100 minus 30 shows 70.
			nextLab.text = LanUtil.getValue ("105479")+(JsonUtil.getInt (petSkillData, vo.skill_id + ".update." + (vo.skill_level)) - vo.cur_exp);
			currentLab.text = LanUtil.getValue ("105480")+petUtils.countCurrentExp(vo.skill_id, vo.skill_level, vo.cur_exp);
		}
	}

    /// <summary>
    /// Shows both experience labels again, which setData hides at max level, then rechecks the
    /// lock.
    /// </summary>
    public void resetData()
    {
        _isLock = false;
        thisVO = null;
        nextLab.text = "";
        currentLab.text = "";
        lockdesLab.gameObject.SetActive(false);
		currentLab.gameObject.SetActive(true);
		nextLab.gameObject.SetActive(true);
        items.resetFun();
        initData();
    }
}
