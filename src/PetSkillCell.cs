/*
 * Clickable slot showing one ProtoBeastSkill through a PetSkillItem on the same GameObject. Start
 * loads the skill config and builds the children once, guarded by created. setData stores the
 * skill and draws it 0.1 seconds later with delaySetData. Clicking a filled slot opens the
 * "flaunt" module and then sends the skill wrapped with type 3. resetData clears the slot and may
 * show the lock icon based on beastLvl.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;

public class PetSkillCell : MonoBehaviour {

    public ProtoBeastSkill  thisVO;
    
    private PetSkillFuseVO currentDropVO;

	public PetSkillItem items;
	public bool _isLock = false;
	
	private UISprite forbiddenIcon;

    /// <summary>
    /// A value of 100 makes resetData skip the level lock check.
    /// </summary>
    public int currentIndex=100;

    public int beastLvl=0;

    private bool created = false;

    //宠物技能数据
    private Dictionary<string, object> petSkillData;

    // Use this for initialization
    void Start ()
    {
        petSkillData = MountEvolutionConfig.getSkillConfig();
        createChildren();
	}

    public void dispose( ) 
    {
		if(items!=null) {
            items.dispose();
        }
    }

	protected void createChildren( )
    {
        if (!created)
        {
            items = this.gameObject.AddComponent<PetSkillItem>();
            this.gameObject.AddComponent<ScreenLongPress>();
            BoxCollider box = this.gameObject.AddComponent<BoxCollider>();
            box.size = new Vector3(80,80,1);
            box.center = new Vector3(0, 0, -1.3f);
            UIEventListener.Get(this.gameObject).onClick = onAllClick;

            //技能未开放,上锁

            forbiddenIcon = UICreate.createUISprite(this.gameObject, "petSkillLockBG", 0, 0);
            forbiddenIcon.SetDimensions(61, 61);
            forbiddenIcon.gameObject.SetActive(false);
            forbiddenIcon.depth = 3;
            created = true;
        }
	}
	
	//宠物技能背包点击
	private void onAllClick(GameObject go) {
		AudioUtil.biaoqianClickBtnSound();
		// Empty slots ignore clicks. The "menuOpen" notification goes out before "rGetFlauntInfo"
		// carries the skill data.
		if(thisVO!=null){
			PetSkillInfoVO petSkillInfoVO = new PetSkillInfoVO();
			petSkillInfoVO.type = 3;
			petSkillInfoVO.petskillInfo = thisVO;
			FlauntVO flVO = new FlauntVO();
			flVO.type = 70001;
			flVO.petskillvo = petSkillInfoVO;
			AppFacade.getInstance().SendNotification ("menuOpen",new ModuleParam("flaunt",0,ModuleParam.ACTION_AUTO));
			AppFacade.getInstance().SendNotification ("rGetFlauntInfo",flVO);
		}
	}

	public void setData(object v) {
        ProtoBeastSkill vo = v as ProtoBeastSkill;

        if (vo == null) return;
        thisVO = vo;
		_isLock = false;

        // delaySetData uses items and forbiddenIcon, which exist only after createChildren has
        // run.
        this.Invoke("delaySetData",0.1f);
    }

    public void delaySetData()
    {
        this.items.setBG("hangBtnNormal");

        forbiddenIcon.gameObject.SetActive(false);
        items.setNameAndLvl(thisVO);
    }

	public void setProDepth( int depth =2)
    {
        items.setProDepth(depth);
	}

	public void resetData(string bgName ="hangBtnNormal") {
		_isLock = false;
		thisVO = null;
		if(items!=null){
			items.resetFun();
		}
		//设置该的锁状态
		if (!(currentIndex == 100) && beastLvl <=  AssemblyCSharp.JsonUtil.getInt(petSkillData, "lvlArr."+currentIndex))
		{
			if (forbiddenIcon != null)
			{
				forbiddenIcon.gameObject.SetActive(true);
			}
			if (items != null)
			{
				items.setBG("hangBtnNormal");
			}
		}

	}
}
