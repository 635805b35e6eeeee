/*
 * Shows one pet record as a selectable list cell, with a head image, name, force, badges and a
 * highlight. createChildren loads config, sets onClick and builds the widgets once; setData stores
 * the record and sends it down one of two display paths by beast_sort. Values 1 and 2 mark slot
 * entries: 1 shows a level requirement from petNumberLimit, and 2 shows an empty slot. Any other
 * value is drawn as a pet. Selection is shared through MountAndPetDataCenter: lastSelectetPetImage
 * holds the single visible highlight, so a click hides the previous cell's highlight and shows
 * this one.
 */
using UnityEngine;
using System.Collections.Generic;

using Proto;
using AssemblyCSharp;

public class PetImageItem : DragListCell
{

	public string thisItemFrom = "PetPanelList"; // 区分 宠物出战

	public ProtoBaseBeastInfo itemVO;

	/// <summary>
	/// Selection highlight; whichever cell is selected stores its own sprite in
	/// MountAndPetDataCenter.lastSelectetPetImage.
	/// </summary>
	public UISprite shadeSprite;
	private Transform mTrans;
	private Transform mParent;
	private UILabel petNameLabel;
	private UILabel damageLabel;
	private UILabel limitLabel;
	private Vector3 drapPosition;
	private bool _isLongPress;
	private UIAtlasSimpleBg headImage;
	private UIAtlasSimpleBg isFightBG;//是否出战
	private UIAtlasSimpleBg isProtect;
	private bool mIsDragging = false;
	private UISprite itemBG;
	private UISprite imageBG;
	private bool iswaiting = false;
	private string[] nameColor = new string[]{"[ffffff]","[07ff01]","[00deff]","[cc00ff]","[ffb400]","[ff0000]"};

	List<object> growUpData;
	/// <summary>
	/// Holds parallel lists "numberArr" and "lvlArr" that otherconditionSetData reads by matching
	/// index.
	/// </summary>
	Dictionary<string,object> petlimitData;
	private void Awake()
	{
		mTrans = transform;
	}

	/// <summary>
	/// Cleans the three atlas images and drops the two sprite references before the base cleanup.
	/// </summary>
	public override void clean(){
		if(shadeSprite != null){
			shadeSprite = null;
		}
		if(headImage != null){
			headImage.Clean();
		}

		if(isFightBG != null){
			isFightBG.Clean();
		}
		if(imageBG != null){
			imageBG = null;
		}
		if(isProtect != null){
			isProtect.Clean();
		}
		base.clean();
	}


	/// <summary>
	/// Config and the click handler are set before base.createChildren; widgets are built only
	/// while headImage is still null.
	/// </summary>
	protected override void createChildren()
	{
		growUpData = JsonUtil.getMiniObject (MountEvolutionConfig.getGrowUpConfig(), "aptitude") as List<object>;
		petlimitData = JsonUtil.getMiniObject (MountEvolutionConfig.getPetConfig(), "petNumberLimit" )as Dictionary<string,object>;
		onClick = onAllClick;
		base.createChildren();

		if(headImage == null)
		{
			shadeSprite = UICreate.createUISprite(gameObject, "cellSelect", 93, -10, null);
			shadeSprite.SetDimensions(225, 101);
			shadeSprite.gameObject.SetActive(false);
			shadeSprite.depth = 1;

			headImage = UICreate.createUIAtlasSimpleBg (gameObject, "", 0f, -10f, 70, 70);
			headImage.setLocation (28,-9, -1);
			headImage.setDepth (3);
			
			isFightBG = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("pet","petFighting","uiatlas"), 0, 0, 50, 54);
			isFightBG.setLocation (175, 15, 0);
			isFightBG.gameObject.SetActive(false);
			isFightBG.setDepth(4);

			isProtect = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("pet","protect","uiatlas"), 0, 0, 50, 54);
			isProtect.setLocation (175, 15, 0);
			isProtect.gameObject.SetActive(false);
			isProtect.setDepth(4);


			petNameLabel = UICreate.createLabel(gameObject,"", 0, 0, 100, 30, 20);
			petNameLabel.depth = 2;
			petNameLabel.name = "petNameLabel";
			petNameLabel.transform.localPosition = new Vector3(70, -12, 0);
			petNameLabel.text = "";

			damageLabel = UICreate.createYellowLabel(gameObject,"label", 0, 0, 100, 30, 20);
			damageLabel.depth = 2;
			damageLabel.name = "damageLabel";
			damageLabel.transform.localPosition = new Vector3(70, -35, -1);
			damageLabel.text = "";

			limitLabel = UICreate.createLabel(gameObject,"", 0, 0, 100, 30, 20);
			limitLabel.depth = 2;
			limitLabel.name = "demageLabel";
			limitLabel.transform.localPosition = new Vector3(70, -20, -1);
			limitLabel.text = LanUtil.getValue("105450");

			itemBG = UICreate.createUISprite(gameObject, "chooseBlank", 93, -10, null);
			itemBG.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			itemBG.name = "petItemBg";
			itemBG.SetDimensions(224, 96);
			itemBG.depth = 0;
			itemBG.transform.localPosition = new Vector3(93,-10, 0);


			imageBG = UICreate.createUISprite(gameObject, "single_grid", 35, -10, null);
			imageBG.SetDimensions(76, 76);
			imageBG.name = "petHeadGrid";
			imageBG.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			imageBG.transform.localPosition = new Vector3(28,-10, 0);
			imageBG.depth = 2;

			// Resizes the cell's existing BoxCollider to 224 by 88, centred close to the item
			// background.
			BoxCollider collider = gameObject.GetComponent<BoxCollider>();
			collider.size = new Vector3(224,88,0f);
			collider.center = new Vector3(90,-10, -1.3f);

			// Applies a record that setData received before the widgets existed.
			if(iswaiting){
				iswaiting = false;
				setDataTrue(itemVO);
			}
		}

	}


	/// <summary>
	/// Records with beast_sort below 10, including slot types 1 and 2, ignore clicks. Otherwise the
	/// previous highlight is hidden, then the pet id and the "&lt;beast_sort&gt;.modelID" config
	/// value are stored, then this highlight is registered and shown, and finally "selectePet" is
	/// sent.
	/// </summary>
	public void onAllClick(GameObject go ){
		if(itemVO.beast_sort < 10){
			return;
		}
		else{
			if(MountAndPetDataCenter.lastSelectetPetImage != null){ 
				MountAndPetDataCenter.lastSelectetPetImage.gameObject.SetActive(false);
			}
			
			
			PetFuse.isPetImageItemClicked = true;
			MountAndPetDataCenter.currentSelectPet = itemVO.beast_id;
			int modelID = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(),itemVO.beast_sort.ToString() + ".modelID");
			MountAndPetDataCenter.currentSelectPetModel = modelID;
			MountAndPetDataCenter.lastSelectetPetImage = shadeSprite;
			shadeSprite.gameObject.SetActive(true);
			AppFacade.getInstance().SendNotification("selectePet");
			
		}
	}

	/// <summary>
	/// Walks the "PetPhase" list and takes the "lvl.1" value of every phase whose "lvl.0" lower
	/// bound lvl reaches, so the last match wins. With lower bounds 1, 10 and 20 and lvl 15, the
	/// second phase's value is returned; if nothing matches, the result is 0.
	/// </summary>
	private int getPetsPhaseLvl(int petId, int lvl){

		int tmpPhaseGrow = 0;
		List<object> tmpAsPhase = JsonUtil.getMiniObject(MountEvolutionConfig.getPetConfig(),petId + ".PetPhase") as List<object>;
		for(int i = 0; i<tmpAsPhase.Count; i++){
			 int phaseLower = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(),petId + ".PetPhase."+i+".lvl.0");
			if(lvl >= phaseLower){
				tmpPhaseGrow = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(),petId + ".PetPhase."+i+".lvl.1");
			}
		}
		return tmpPhaseGrow;
	}

	protected override void setData(object v)
	{
		ProtoBaseBeastInfo vo = v as ProtoBaseBeastInfo;
		if(vo == null)return;
		itemVO = vo;
		setDataTrue(itemVO);
	}


	/// <summary>
	/// headImage being null means the widgets are not built yet, so the record is held until
	/// createChildren.
	/// </summary>
	private void setDataTrue(ProtoBaseBeastInfo vo){
		if(headImage == null){
			iswaiting = true;
			return;
		}
		headImage.gameObject.SetActive(true);
		
		// A BoxCollider on the head image, if present, is marked non-trigger and destroyed; Unity
		// carries out Destroy after the current update.
		BoxCollider c1 = headImage.GetComponent<BoxCollider>();
		if(c1 != null){
			c1.isTrigger = false;
			GameObject.Destroy(c1);
		}



		switch (vo.beast_sort) {
			case 1:
				otherconditionSetData(vo.beast_sort, vo.beast_id);
				break;
			case 2: 
				otherconditionSetData(vo.beast_sort, vo.beast_id);
				break;
			default :
				normalSetData(vo);
				break;
		}


	}

	/// <summary>
	/// index is the beast_id. For type 1 the loop scans from the last entry down. An id equal to
	/// numberArr[i] shows lvlArr[i], and a larger id shows lvlArr[i+1]. With numberArr 2,4,6 and
	/// lvlArr 10,20,30, id 4 shows 20 and id 5 shows 30. If no entry matches, the label keeps its
	/// previous text.
	/// </summary>
	private void otherconditionSetData(int type, long index )
	{
		damageLabel.text = "";
		petNameLabel.text = "";
		if (type == 1) {
			int tmpNum = (JsonUtil.getMiniObject(petlimitData, "lvlArr") as List<object>).Count;
			for(int i =tmpNum -1; i>=0;i--){
				if(index == JsonUtil.getInt(petlimitData, "numberArr."+i)){
					limitLabel.text = "≥"+JsonUtil.getInt(petlimitData, "lvlArr."+i) +LanUtil.getValue("105451");
					break;
				}else if(index > JsonUtil.getInt(petlimitData, "numberArr."+i)){
					limitLabel.text = "≥"+JsonUtil.getInt(petlimitData, "lvlArr."+(i+1)) +LanUtil.getValue("105451");
					break;
				}
			}	
			headImage.Url = UrlManager.ModuleAtlasPath("pet","petLimit","uiatlas");
			headImage.setSize(50,51);
			isFightBG.gameObject.SetActive(false);
			isProtect.gameObject.SetActive(false);
			shadeSprite.gameObject.SetActive(false);
		} else {
			isFightBG.gameObject.SetActive(false);
			isProtect.gameObject.SetActive(false);
			limitLabel.text = "";
			headImage.gameObject.SetActive(false);
			shadeSprite.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same descending scan over the "aptitude" thresholds as PetGrowUpItem.nameColorValue,
	/// returning -1 below every threshold.
	/// </summary>
	private int nameColorValue(int lvl){
		int i;
		for( i=5; i >= 0 ;i--){
			if(lvl >= JsonUtil.getInt(MountEvolutionConfig.getGrowUpConfig(),"aptitude."+i)){
				return i;
			}
		}
		
		return -1;
	}


	/// <summary>
	/// The head image comes from the "&lt;beast_sort&gt;.headPortrait" config value. The fight and
	/// guard badges sit at the same position and show when action_state or guard equals 1.
	/// </summary>
	private void normalSetData(ProtoBaseBeastInfo vo){
		limitLabel.text = "";
		string bg = JsonUtil.getString(MountEvolutionConfig.getPetConfig(),vo.beast_sort.ToString() + ".headPortrait");
		headImage.Url = UrlManager.ModuleAtlasPath("petIcon",bg,"uiatlas");
		headImage.setSize(64,64);
		
		damageLabel.text = LanUtil.getValue("105452") + vo.beast_force;
		
		isFightBG.gameObject.SetActive(vo.action_state == 1);
		isProtect.gameObject.SetActive(vo.guard == 1);
		petNameLabel.text = vo.beast_name;
		
		// firstOpen is cleared before the notification is sent, so only the first pet cell filled
		// while it is set sends "selectePet".
		if(MountAndPetDataCenter.firstOpen){
			MountAndPetDataCenter.firstOpen = false;
			AppFacade.getInstance().SendNotification("selectePet");
			
		}
		// The cell matching currentSelectPet registers its highlight as lastSelectetPetImage, so a
		// later click can hide it.
		if(MountAndPetDataCenter.currentSelectPet == vo.beast_id){
			MountAndPetDataCenter.lastSelectetPetImage = shadeSprite;
			shadeSprite.gameObject.SetActive(true);
			
		}else{
			shadeSprite.gameObject.SetActive(false);
		}

		// Replaces the plain name set above with the color-tagged version.
		petNameLabel.text =nameColor[nameColorValue(vo.ability)]+ vo.beast_name + "[-]";
	}

}
