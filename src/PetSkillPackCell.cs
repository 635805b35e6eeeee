/*
 * Slot in a pet's skill bag. When PetSkillDataCenter.isLockState is set, a click asks for the
 * slot's lock to be toggled and flips the local copy in EatUtil.listSkill at once. Otherwise a
 * click stores the skill in EatUtil.removeSkillVo and opens the "flaunt" module with type 1.
 * setData shows the lock icon from the skill's lock_state.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class PetSkillPackCell : MonoBehaviour {
	
	public ProtoBeastSkill  thisVO;
	
	public bool _isLock = false;
    public int currentIndex;

    private PetSkillFuseVO currentDropVO;

    private PetSkillItem items;
    
    void Start()
    {
        createChildren();
    }

    public void dispose()
    {
        items.dispose();
    }

    //宠物背包布局
    protected void createChildren() {
        GameObject itemGo = UICreate.createGameObject(this.gameObject, 0, 0);
        itemGo.name = "skillItem";
        items = itemGo.AddComponent<PetSkillItem>();

        BoxCollider box = this.gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(88, 88, 1);
        box.center = new Vector3(0, 0, -1.3f);
        UIEventListener.Get(this.gameObject).onClick = onAllClick;

    }
    
    private void onAllClick(GameObject go)
    {
		AudioUtil.biaoqianClickBtnSound();
        if (PetSkillDataCenter.isLockState)
        {
            if (thisVO != null)
            {
				// Sends the request with the slot index, then updates the local list without
				// waiting for a reply.
				AppFacade.getInstance().SendNotification("sLockPetSkill",currentIndex);
				//前端同步
				ProtoBeastSkill item;
				int len =EatUtil.listSkill.Count;
				// Every entry whose skill_index matches is flipped: 0 becomes 1, and any other
				// value becomes 0.
				for (int i = 0; i < len; i ++){
					item = EatUtil.listSkill[i];
					if(item.skill_index == currentIndex){
						if(item.lock_state == 0){
							item.lock_state = 1;
						}else{
							item.lock_state = 0;
						}
					}
				}
            }
        }
        else
        {
            if (thisVO != null)
            {
				PetSkillInfoVO petSkillInfoVO = new PetSkillInfoVO();
				petSkillInfoVO.type = 1;
				petSkillInfoVO.petskillInfo = thisVO;
				FlauntVO flVO = new FlauntVO();
				flVO.type = 70001;
				flVO.petskillvo = petSkillInfoVO;
				
				EatUtil.removeSkillVo = petSkillInfoVO;
				
				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("flaunt",0,ModuleParam.ACTION_AUTO));
				AppFacade.getInstance().SendNotification ("rGetFlauntInfo",flVO);
            }
        }
    }
	public void setData(object v) {
		ProtoBeastSkill vo = v as ProtoBeastSkill;
		
		if (vo == null) return;
		thisVO = vo;
		//设置该的锁状态
		if(vo.lock_state == 0){
			 _isLock = false;
		}else{
			_isLock = true;
		}
		items.showLockBg (_isLock);
		items.setBG("hangBtnNormal");
		items.setNameAndLvl(vo);
	}
	
	public void setProDepth( int depth =2) {
		items.setProDepth(depth);
	}

	public void resetData() {
		_isLock = false;
		thisVO = null;
		// resetFun also hides the lock icon that setData may have shown.
		items.resetFun();
	}
}
