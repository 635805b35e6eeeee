/*
 * Builds and fills the pet skill tab: a ten-cell skill grid, a drag list of skill books, and
 * buttons that open other windows through "menuOpen" notifications. The first setData runs 0.1 s
 * after init. It reads the current pet from MountAndPetDataCenter, fills the pack list with skill
 * books from the bag, sorted by colour and padded to seven slots, and then fills the skill cells.
 * PlayEffect and loadCompelete share index and effectObj to show a learn effect on one skill cell.
 * showGuide steps a newbie guide through two targets.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class PetSkillPanel:MonoBehaviour,ITabbed
{
	/// <summary>
	/// Set in the constructor and cleared in dispose so other code can reach the live panel.
	/// </summary>
	public static PetSkillPanel instance;
	private List<PetSkillCell2> petSkillCellList;
	private Dictionary<string,object> petSkillDic;
	private GameObject skillGroup;
	private GameObject effectObj;
	private List<PropsVO> packDataList; 
	private DragList packDragList;	
	private PetDetailInfoVO currentPetVO;	
	private Button btnGetSkill;	
	private Button btnMixSkill;	
	private Button btnAllSkill;	
	
	private UIEffect getBtnEffect;
	
	private int newBieStep = 0;
	
	public PetSkillPanel ()
	{
		instance = this;	
	}
	
	/// <summary>
	/// Guards init so that only the first call builds the UI.
	/// </summary>
	private bool isCreate=false;
	
	public void init ()
	{
		if (isCreate) {
			// Later calls only request fresh pet info when a pet is selected; they do not refill
			// the panel directly.
			if (MountAndPetDataCenter.currentSelectPet != 0) {
				AppFacade.getInstance ().SendNotification ("sGetPetInfo");
			}
			return;
		}
		
		this.gameObject.name = "PetSkillPanel";
		this.transform.localScale = Vector3.one;
		
		//设置技能区域		
		skillGroup = UICreate.createGameObject (gameObject, 99, -102, 0);			
		petSkillCellList = new List<PetSkillCell2> ();
		int index = 0;
		// Two rows of five at 122 × 88 spacing give the ten cells that CleanSkill and SetSkillData
		// index as 0 to 9.
		for (int i = 0; i < 2; i++) {						
			for (int j = 0; j < 5; j++) {
				GameObject cellObject = UICreate.createGameObject (skillGroup, j * 122, -i * 88, 0);
				petSkillCellList.Add (cellObject.AddComponent<PetSkillCell2> ());
				cellObject.name = "skill_" + index;
				index++;
			}
		}
		
	
		
		packDragList = new DragList (this.gameObject, new Vector4 (270, 0, 630, 100), DragList.Vertical,"dragList");
		packDragList.setCell<PetSkillPageItem> (100, 90, 1, 1, 0, 0);
		packDragList.setLocation (70, -322, 0);
		packDragList.setBarVisible (false);
		packDragList.depth = PopupUtil.getNewDepth ();
		
		//设置按钮
		btnGetSkill = UICreate.createButton (gameObject, "获得技能", 449, -394, 125, 52, 24);
		btnGetSkill.onClick = (GameObject go) => {				
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("GetSkillWindow", 0, ModuleParam.ACTION_AUTO, null));
		};		
				

		getBtnEffect = UICreate.createEffect (btnGetSkill.gameObject, UrlManager.ModelPath ("GUI_CW_JN_buttom", "effects/pet"), 0, 0, 0);		
		// Stretches the button effect horizontally by 1.33 to cover the button width.
		getBtnEffect.SetScale (133 / 100f, 1, 1);
		
		btnMixSkill = UICreate.createButton (gameObject, "技能合成", 599, -394, 125, 52, 24);
		btnMixSkill.onClick = (GameObject go) => {				
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("MixSkillWindow", 0, ModuleParam.ACTION_AUTO, null));
		};	
		
		btnAllSkill = UICreate.createButton (gameObject, "技能图鉴", 91, -394, 125, 52, 24);
		btnAllSkill.onClick = (GameObject go) => {				
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("AllSkillPanel", 0, ModuleParam.ACTION_AUTO, null));
		};		
		UIAtlasSimpleBg upBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("pet", "currentBook", "uiatlas"), 340, -262, 1, 1);
		upBg.setDepth (4);
		UIAtlasSimpleBg downBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("pet", "currentSkill", "uiatlas"), 340, -38, 1, 1);
		downBg.setDepth (4);
		
		UISprite sprite3 = UICreate.createUISprite (gameObject, "defaultBaseboard6", 342, -333);
		sprite3.SetDimensions (678, 180);
		sprite3.name = "bgs1";		
		UISprite sprite6 = UICreate.createUISprite (gameObject, "defaultBaseboard12", 342, -322);
		sprite6.SetDimensions (660, 87);
		sprite6.name = "bgs2";
		
		UISprite sprite1 = UICreate.createUISprite (gameObject, "defaultBaseboard1", 342, -125);
		sprite1.SetDimensions (678, 231);
		sprite1.name = "bgs3";		
		UISprite sprite4 = UICreate.createUISprite (gameObject, "titleBg1", 340, -262);
		sprite4.SetDimensions (317, 30);
		sprite4.name = "bgs4";
		UISprite sprite5 = UICreate.createUISprite (gameObject, "titleBg1", 340, -38);
		sprite5.SetDimensions (317, 30);
		sprite5.name = "bgs5";
		// Delays the first fill by 0.1 seconds, after the layout above exists.
		Invoke("setData",0.1f);
		isCreate=true;
	}
	
	//Set Data
	public void setData ()
	{			
		// Cells are cleared first, so with no current pet the grid stays empty.
		CleanSkill ();
		
		currentPetVO = MountAndPetDataCenter.currentVO;		
		if (currentPetVO == null)
			return;
		
		GetPackData ();
		SetPackData ();
		SetSkillData ();
		// Springs the list content toward (1,1,0) at strength 15 after new data arrives.
		SpringPanel.Begin (packDragList.myDragScrollList.gameObject, new Vector3 (1, 1, 0), 15);
	}
	
	//clean skill
	private void CleanSkill ()
	{
		for (int i = 0; i < 10; i++) {
			petSkillCellList [i].SetNull ();
		}
	}
	
	//Data for package
	public void GetPackData ()
	{
		packDataList = new List<PropsVO> ();
		Hashtable ht_list = PackListUtil.getInstance ().getDataProvides (0);		
		foreach (var c in ht_list.Values) {
			// Only PropsVO entries are considered; the id bounds below are inclusive.
			if (c is PropsVO) {
				//技能书
				if (Convert.ToInt32 ((c as PropsVO).id) >= 200001101 && Convert.ToInt32 ((c as PropsVO).id) <= 200001205)
					packDataList.Add (c as PropsVO);
			}			
		}
		
		SortList ();
	}
	
	public void SortList ()
	{
		// List.Sort is not stable, so books of the same colour may change order between fills.
		packDataList.Sort (SortRule);
	}
	
	/// <summary>
	/// Higher colour comes first: a.color 5 against b.color 3 returns -1, which places a ahead.
	/// </summary>
	private int SortRule (PropsVO a, PropsVO b)
	{
		if (a.color < b.color) {
			return 1;
		} else if (a.color == b.color) {
			return 0;
		} else {
			return -1;
		}
	}
	
	//Set Data Pack
	public void SetPackData ()
	{
		
		List<object> pageList = new List<object> ();
		for (int i = 0; i < packDataList.Count; i++) {
			PageVO PageVO = new PageVO ();
			PageVO.ID = packDataList [i].id;
			PageVO.count = packDataList [i].counts;
			pageList.Add (PageVO);
		}
		
		//空余
		for (int j = packDataList.Count; j < 7; j++) {
			PageVO PageVO = new PageVO ();
			PageVO.ID = "0";
			PageVO.count = 0;
			pageList.Add (PageVO);
		}
		
		// Dragging is enabled only when there are more entries than the seven padded slots.
		if (packDataList.Count > 7)
			packDragList.dragable(true);
		else
			packDragList.dragable (false);
		packDragList.setListData (pageList);
	}
	
	public void SetSkillData ()
	{
		if (currentPetVO == null)
			return;
		
		List<object> resultList = new List<object> ();		
		for (int i = 0; i < currentPetVO.skillList.Count; i++) {
			// Each cell gets a Hashtable carrying the skill, the pet's level and its slot index.
			Hashtable ht = new Hashtable ();
			ht ["listdata"] = currentPetVO.skillList [i];
			ht ["beastLvl"] = currentPetVO.beastLevel;
			ht ["currentIndex"] = i;
			resultList.Add (ht);
		}				
		
		CleanSkill ();
		
		// Cells 0 to skillList.Count-1 show learned skills.
		for (int i = 0; i < resultList.Count; i++) {
			petSkillCellList [i].Set (resultList [i]);
		}
		
		int skill_block = currentPetVO.skill_block;
		// Slots from the skill count up to skill_block stay empty and open for learning.
		for (int i = currentPetVO.skillList.Count; i < skill_block; i++) {
			//可学习技能
			petSkillCellList [i].SetNull ();
		}
		
		petSkillDic = ConfigManager.getInstance ().getMiniJson ("petSkill");
		
		MixDataCenter.Instance.GetIndex ();
		
		int index = 0;
		// The remaining cells from skill_block to 9 take captions from MixDataCenter.textList in
		// order until it runs out. For example, with 3 skills and skill_block 5, cells 0–2 show
		// skills, 3–4 stay empty and 5–9 are labelled with textList[0..4].
		for (int i = skill_block; i < 10; i++) {
			if (MixDataCenter.Instance.textList.Count > index) {
				petSkillCellList [i].SetName (MixDataCenter.Instance.textList [index]);
				index++;
			}
		}		
	}
	
	//clean data
	public void CleanData ()
	{
		// petSkillCellList is null until init has run, so a call before init does nothing.
		if (petSkillCellList == null)
			return;
		
		CleanSkill ();
		CleanPack ();
	}
	
	//clean pack
	private void CleanPack ()
	{
		List<object> pageList = new List<object> ();
		// Seven empty placeholders match the minimum that SetPackData pads to.
		for (int i = 0; i < 7; i++) {
			PageVO PageVO = new PageVO ();
			PageVO.ID = "0";
			PageVO.count = 0;
			pageList.Add (PageVO);
		}
		
		packDragList.dragable(false);
		packDragList.setListData (pageList);
	}
	
	public void SetEffect (bool isShow)
	{
		if (petSkillCellList == null)
			return;
		
		for (int i = 0; i < petSkillCellList.Count; i++) {
			petSkillCellList [i].SetEffectActive (isShow);
		}
		
		// Hides or shows the get-skill button together with the cell effects.
		btnGetSkill.gameObject.SetActive (isShow);
	}
	
	
	/// <summary>
	/// Cell index chosen by PlayEffect and read by loadCompelete.
	/// </summary>
	private int index = 0;
	//load effect
	public void PlayEffect (int id)
	{
		// If no learned skill matches id, index keeps its previous value.
		for (int i = 0; i < MountAndPetDataCenter.currentVO.skillList.Count; i++) {
			if (id == MountAndPetDataCenter.currentVO.skillList [i].skill_id) {
				index = i;
				break;
			}
		}
		
		AssemblyCSharp.LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("GUI_CW_getSkill", "effects/pet"), loadCompelete, null, null, null, 2);
	}
	
	
	private void loadCompelete (AssemblyCSharp.LoadParam param)
	{
		// Stops when the panel was destroyed during the load.
		if (transform == null) return;
		// Only one learn effect exists at a time; the previous one is destroyed.
		if (effectObj != null)
			UnityEngine.Object.Destroy (effectObj);
		
		PetSkillCell2 skillCell = petSkillCellList [index];		
		
		effectObj = UnityEngine.Object.Instantiate (param.assetbundle.Load ("GUI_CW_getSkill", typeof(GameObject))) as GameObject;
		effectObj.transform.parent = skillCell.gameObject.transform;
		effectObj.transform.localScale = Vector3.one;
		effectObj.transform.eulerAngles = Vector3.zero;
		effectObj.transform.localPosition = new Vector3 (0, 0, 0);
		AssemblyCSharp.LoadManager.getInstance().removeResource(UrlManager.ModelPath ("GUI_CW_getSkill", "effects/pet"));
	}
	
	public void CleanEffectObj ()
	{
		if (effectObj != null && this.gameObject != null && effectObj != null)
			UnityEngine.Object.Destroy (effectObj);
	}	
	
	public void showGuide ()
	{
		// Each call advances one step: first the get-skill button, then the first pack cell; from
		// step 2 on nothing happens.
		if (newBieStep == 0) {
			NewBieUtil.ShowGuiding (btnGetSkill, null, 1, 0.01f);
			newBieStep++;
		} else if (newBieStep == 1) {			
			NewBieUtil.ShowGuiding (packDragList.getTileList.cellList [0], null, 1, 0.01f);	
			newBieStep++;
			NewBieUtil.curGuideFun = "tips_ok";
		}		
	}
	
	public void dispose ()
	{
		instance = null;
		
		// Ends the newbie guide if it is still running on this panel.
		if (NewBieUtil.IsGuiding ("PetSkillPanel")) {
			NewBieUtil.GuideOver();
		}
	}
	
	/// <summary>
	/// Always reports true.
	/// </summary>
	public bool isCreated ()
	{
		return true;
	}
	
	public string getTitle ()
	{
		return "技能";
	}

	public string getEnglishTitle()
	{
		return "PetSkillPanel";
	}
	
}
