using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class DramaExeAddUser : IExeAction{
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;
	GameObject bossObj;
	GameObject effectObj;
	private bool disposed;
	private List<string> lst;
	public DramaExeAddUser(){
		var lst = new List<string>();
		// Each row holds, in order, career, nickname, weapon equip id, cloth equip id, x, y and an
		// angle. start reads the fields by these positions.
		lst.Add("1,洞虚子,100111102,100021202,3805,656,35");
		lst.Add("2,诸葛轻云,100112302,100022202,3955,750,-30");
		lst.Add("3,晓如,100113302,100023202,3919,933,-118");
		lst.Add("1,秀一,100111102,100021202,3752,956,180");
		lst.Add("2,上官无敌,100112302,100022202,3614,873,90");
		lst.Add("3,晓月,100113302,100023202,3668,682,45");
		this.lst = lst;
		disposed = false;
	}
	
	public void start() {
		DramaExeFuben0.currentExe = this;

		for(var i=0;i<lst.Count;i++) {
			var s = lst[i].Split(',');
			var userData = new UsData();
			// playBeat and dispose find these users again by the same 50 + i, so the ids must
			// follow the row order.
			userData.roleId = (50 + i);
			userData.nickname = s[1];
			userData.career = int.Parse(s[0]);
			userData.hp = userData.maxHp = 5;
			userData.px = int.Parse(s[4]);
			userData.py = int.Parse(s[5]);
			// The stored angle becomes 90 minus its value. The first row's 35 gives dir 55, and
			// the fifth row's 90 gives 0.
			userData.dir = 90 - int.Parse(s[6]);
			userData.category = "roles";
			userData.kind = AnKind.USER;
			userData.srcCid = AnUtil.getUserCId(userData.career, userData.gender);
			userData.equipList[ToolUtil.PART_WEAPON] = MoreUtil.equip(s[2]) as EquipVO;
			userData.equipList[ToolUtil.PART_CLOTH] = MoreUtil.equip(s[3]) as EquipVO;
			var p = ThingUtil.addUser(userData);
			p.performancePriority = 1;
			p.updateInView();
		}
		FrameTimerManager.getInstance().add(40, 1, loadBoss);
	}
	
	private void loadBoss() {
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("500000033", "monster"), loadMonsterComplete);
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("506001003Down", "effects"), loadEffectComplete);
		
	}
	
	void loadEffectComplete(LoadParam param) {
		if (disposed) {
			return;	
		}
		effectObj = GameObject.Instantiate(param.assetbundle.Load("506001003Down", typeof(GameObject))) as GameObject;
		// The effect and the boss get the same zeroed rotation, the same 180 degree turn about z
		// and the same position, so the two overlap.
		effectObj.transform.localRotation = new Quaternion(0,0,0,0);			
		effectObj.transform.Rotate(new Vector3(0,0,180));
		effectObj.transform.localScale = Vector3.one;
		effectObj.transform.localPosition = new Vector3 (3790, 0, 777);
		EffectUitl.resetShader (effectObj.transform);	
	}
	
	private void loadMonsterComplete(LoadParam param) {
		if (disposed) {
			return;	
		}
		bossObj = GameObject.Instantiate(param.assetbundle.Load("500000033", typeof(GameObject))) as GameObject;
		bossObj.transform.localRotation = new Quaternion(0,0,0,0);							
		bossObj.transform.Rotate(new Vector3(0,0,180));
		bossObj.transform.localScale = Vector3.one;
		bossObj.transform.localPosition = new Vector3 (3790, 0, 777);
		bossObj.GetComponent<Animator>().SetInteger("action", 25);
		
		// The delays 40, 60 and 70 set the order: reaction first, then the step notification, then
		// completion.
		FrameTimerManager.getInstance().add(40, 1, playBeat);
		FrameTimerManager.getInstance().add(60, 1, over0);
		FrameTimerManager.getInstance().add(70, 1, over);

	}
	
	private void playBeat() {
		for(int i=0;i<lst.Count;i++) {
			var p = ThingUtil.getThingById(50+i) as AnimalPlayer;
			p.forceUpdate(10,1);
		}		
	}
	
	private void over0() {
		AppFacade.getInstance().SendNotification("sDramaFubenStep", 4);

	}
	private void over(){
		// onOver runs before dispose, so listeners see completion while the users and the boss
		// still exist.
		onOver(null);
		dispose();
	}
	public void dispose() {
		disposed = true;
		for (int i=0;i<lst.Count;i++) {
			ThingUtil.removeThing(50+i);
		}
		GameObject.Destroy(bossObj);
		GameObject.Destroy(effectObj);
		
		FrameTimerManager.getInstance().remove(playBeat);
		FrameTimerManager.getInstance().remove(over);
		FrameTimerManager.getInstance().remove(over0);
	}
}
