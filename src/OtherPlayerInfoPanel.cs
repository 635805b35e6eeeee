/*
 * Builds a twelve-slot equipment display and a rotatable character model for the player being
 * viewed. Start runs createChildren, which gives each slot an EquipImage, a placeholder equipment
 * sprite and a grid background at the slot's btnPos position, then adds the background sprites.
 * setUsData turns one player record into UsData for the model (career, wing, talisman, clothes,
 * weapon and fashion), fills the slots, and hides the placeholder of each filled part. It then
 * builds the model and an intensify ring effect. Because setUsData indexes the slot lists,
 * createChildren must have run first. destroy releases the ring, the slot images, the model and
 * the pack atlas.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class OtherPlayerInfoPanel : MonoBehaviour {
	
	/// <summary>
	/// Copied into every slot's cellType inside createChildren, so a value set after Start does not
	/// reach the slots.
	/// </summary>
	public int imageType = -1;
	
	private List<EquipImage> imageArr                = null;
	private List<UIAtlasSimpleBg> equipGridList = null;
	private List<UIAtlasSimpleBg> equipSpriteList = null;
	
	public  RotationPlayer playerModel               = null;
	private UsData modelData;
	
	private UISprite leftBg;
	private UISprite playerBg;
	private UISprite playerAttack;
	private UISprite nameBg;
	private UIEffect intensifyRing;
	
	/// <summary>
	/// Local x,y positions of the twelve slots, where row i-1 belongs to slot i. The first five
	/// rows form the x=14 column and rows 7 to 11 form the x=363 column. Rows 6 and 12 sit between
	/// them at x=113 and x=267. The image, placeholder and grid of a slot all use the same row, so
	/// they stack.
	/// </summary>
	private float[,] btnPos = new float[,]{{14,5},{14,-82},{14,-169},{14,-256},{14,-341},
										   {113,-341},
										   {363,5},{363,-341},{363,-256},{363,-169},{363,-82},
										   {267,-341}};
	/// <summary>
	/// The equipment entry currently being handled in setUsData's loop.
	/// </summary>
	private ProtoItem tempItem;
	
	/// <summary>
	/// The ring is destroyed and set to null so a later setUsData does not try to destroy it again.
	/// The model is destroyed only if setUsData has created it.
	/// </summary>
	public void destroy()
	{
		if(intensifyRing != null){
			Destroy(intensifyRing.gameObject);
			intensifyRing = null;
		}
		
		DestoryUtil.disposeEquipImage(imageArr); imageArr = null;
		if(playerModel!=null)
			playerModel.destroy();
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("pack","uiatlas"));	
	}
	
	private void Start () 
	{
		createChildren();
		this.gameObject.transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Reapplies the stored model data when the panel becomes active again. Before setUsData has
	/// run, playerModel is null and nothing happens.
	/// </summary>
	void OnEnable()
	{
		if(playerModel!=null)playerModel.updateModel(modelData);
	}
	
	protected void createChildren() 
	{		
		imageArr       = new List<EquipImage>();
		equipSpriteList = new List<UIAtlasSimpleBg>();
        equipGridList = new List<UIAtlasSimpleBg>();
		
		string name = "equipImage";
		// Slots are numbered 1 to 12, which matches the 1-based index and part values that
		// setUsData uses to look up slots.
		for(int i = 1; i <= 12;i++) {
			
GameObject imageObj = new GameObject();
EquipImage equipImage = imageObj.AddComponent<EquipImage>();
imageObj.name    = LanUtil.StringProfile(name,i.ToString());
imageObj.layer   = this.gameObject.layer;
imageObj.transform.parent = gameObject.transform;
equipImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
equipImage.setLocation(btnPos[i - 1, 0], btnPos[i - 1, 1],0);
// Slot images and placeholders use depth 5, the grid frames use depth 4 beneath them, and the
// background sprites use depths 1 to 2.
equipImage.setPackImageDepth(5);
equipImage.showItemCount = false;
equipImage.showBind      = false;
equipImage.cellType      = imageType;
equipImage.ShowSingleGrid = false;
imageArr.Add(equipImage);
UIAtlasSimpleBg tempBg = UICreate.createUIAtlasSimpleBg(this.gameObject,
		UrlManager.ModuleAtlasPath("pack","equip_"+(i-1),"uiatlas"),0,0,1,1,0);
tempBg.name = "GetEquipSprite_" + i;
tempBg.transform.localPosition = new Vector3(btnPos[i - 1, 0],btnPos[i - 1, 1],0);
tempBg.depth = 5;
equipSpriteList.Add(tempBg); 

UIAtlasSimpleBg gridBg = UICreate.createUIAtlasSimpleBg(this.gameObject,
		UrlManager.ModuleAtlasPath("otherToolIcon","single_grid","uiatlas"),0,0,1,1,0);
gridBg.name = "equip_grid";
gridBg.depth = 4;
gridBg.transform.localPosition = new Vector3(btnPos[i - 1, 0],btnPos[i - 1, 1],0);
equipGridList.Add(gridBg);			
			
		}
		
UIWidget widget = UICreate.createSimpleBg(this.gameObject,
		UrlManager.GetImagesPath("others/view_bg.png"),190,-135,0,0, 0);
widget.depth = 1;
		
leftBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard1",189,-170, null, null);
leftBg.SetDimensions(464,465);
leftBg.name = "leftBg";
leftBg.depth = 1;

playerBg = UICreate.createUISprite(this.gameObject, "playerBg",190,-290, null, null);
playerBg.depth = 2;
playerBg.name = "PlayerBg";

playerAttack = UICreate.createUISprite(this.gameObject, "playerAttackBoard",200,5, null, null);
playerAttack.SetDimensions(244,46);
playerAttack.depth = 1;

nameBg = UICreate.createUISprite(this.gameObject, "titleBg7",191,50, null, null);
nameBg.depth = 2;
nameBg.SetDimensions(280,30);
	}
	
	/// <summary>
	/// Builds a fresh UsData on every call, so equipList and fashionList start empty and each part
	/// key is added at most once below.
	/// </summary>
	public void setUsData(Proto50100156 infoData)
	{
		modelData                           = new UsData();
		modelData.career                    = infoData.career;
		modelData.IsUI                      = true;
		modelData.srcCid = AnUtil.getUserCId(infoData.career,infoData.sex);
    	modelData.category = "roles";
		modelData.nickname = "";
		
		modelData.hp                        = 1;
		modelData.kind                      = AnKind.USER;
		modelData.wingId                    = infoData.top_wing_id;
		modelData.wingLvl                   = infoData.top_wing_level;
		modelData.talismanId                = infoData.mw_id;
		// The rank level is mapped to a grade. Levels 0 to 9 give grade 1, and 25 gives 25/10+1 =
		// 3.
		modelData.talismanGrade             = infoData.mw_rank_lvl / 10 + 1;
		modelData.allIntensifyLvl           = infoData.equip_refine_view_index;
		modelData.masterpiece				= infoData.fairy_act;
		modelData.spoorId					= infoData.spoor_id;
		modelData.soulId					= infoData.soul_weapon;
		modelData.clothId					= infoData.cloth_shape;
		
		EquipVO equip;
		// An id of 0 means the slot is empty, so only non-zero clothes, weapon and fashion ids
		// create an EquipVO for the model.
		if(infoData.clothes != 0)
		{
			equip = new EquipVO();
			equip = equip.getInstanceEquipVo(equip,infoData.clothes.ToString());
			modelData.equipList.Add(ToolUtil.PART_CLOTH,equip);     
		}
		if(infoData.weapon != 0)
		{
			equip = new EquipVO();
			equip = equip.getInstanceEquipVo(equip,infoData.weapon.ToString());
			modelData.equipList.Add(ToolUtil.PART_WEAPON,equip);   
		}
		
		if(infoData.fashion_clothes != 0)	
		{	
			equip = new EquipVO();
			equip = equip.getInstanceEquipVo(equip,infoData.fashion_clothes.ToString());
			modelData.fashionList.Add(ToolUtil.PART_CLOTH,equip);
		}
		if(infoData.fashion_weapon != 0)
		{
			equip = new EquipVO();
			equip = equip.getInstanceEquipVo(equip,infoData.fashion_weapon.ToString());
			modelData.fashionList.Add(ToolUtil.PART_WEAPON,equip);		
		}
		
		int equipCount = infoData.equip_list.Count;
		// Only the first twelve entries are used and any further entries are ignored.
		for(int i = 0; i < equipCount && i < 12; i++)
		{
			tempItem = infoData.equip_list[i];
			
			ToolVO tool = new ToolVO();
			// The new ToolVO is replaced by the result of MoreUtil.equip. The as-casts below then
			// copy refine level, jewels, special jewels and luck from the entry's equipment
			// record.
			tool = MoreUtil.equip(tempItem.id.ToString());
			tool.bind = infoData.equip_list[i].bind;
			(tool as EquipVO).intensifyLevel = infoData.equip_list[i].equipment.refine_level;
			(tool as EquipVO).jewel_list = infoData.equip_list[i].equipment.jewel_lists;
			(tool as EquipVO).specialJewel = infoData.equip_list[i].equipment.special_jewels;
			(tool as EquipVO).luckValue = infoData.equip_list[i].equipment.luck_value;
			
			// For the eleventh entry only, refine level and luck are also copied onto the weapon
			// EquipVO made from infoData.weapon, when one was added above.
			if(i==10)
			{
				if(modelData.equipList.TryGetValue(ToolUtil.PART_WEAPON,out equip))
				{
					equip.intensifyLevel = (tool as EquipVO).intensifyLevel;
					equip.luckValue = (tool as EquipVO).luckValue;
				}
			}
			SetEquipWashInfo(tool as EquipVO,infoData.equip_list[i].equipment);
			if(infoData.suit_info!=null)
			{
			    for(int j = 0;j<infoData.suit_info.Count;j++)
				{	
					// A suit entry is assigned when its color, its property name for the equipment
					// part and its level all match. If several entries match, the last one is
					// kept.
					if(tool.color == infoData.suit_info[j].color && 
					IntensifyUtil.GetPropertyNameByPart(ToolUtil.getEquipsPart(tool.id)) == ToolUtil.proType[infoData.suit_info[j].suit_type]
					&& tool.use_lvl == infoData.suit_info[j].level)
					(tool as EquipVO).suitInfo = infoData.suit_info[j];
				}
			}
			// The entry's index is 1-based, so index 1 fills imageArr[0]. The part is also 1-based
			// and hides the placeholder of that part, which lets the real item show in its place.
			imageArr[tempItem.index-1].Value = tool;
			equipSpriteList[(tool as EquipVO).part-1].gameObject.SetActive(false);
		}  
		
		// The model is built only after the loop, so modelData already holds the weapon refine and
		// luck values copied from the eleventh entry.
		playerModel = new RotationPlayer(this.gameObject, "", modelData);
		playerModel.updateModel(modelData);
		playerModel.setLocation(192,modelData.career == 3 ? -275 : -275,-260);
		
		// Any earlier ring is removed so repeated calls leave at most one ring.
		if(intensifyRing != null){
			Destroy(intensifyRing.gameObject);
			intensifyRing = null;
		}
		
		// The effect name ends in the intensify level, so level 3 gives GUI_guanghuan3. The ring
		// is created only when the level is above 0 and no child at root/GUI_guanghuan3 already
		// exists.
		string effectName = "GUI_guanghuan" + modelData.allIntensifyLvl;
		if (modelData.allIntensifyLvl > 0 && transform.FindChild("root/"+effectName) == null)
		{
			intensifyRing = UICreate.createEffect(
                this.gameObject, UrlManager.ModelPath(effectName, "effects"), 
                190, -275, -250, null);
		}
	
	}
	
	/// <summary>
	/// Replaces the wash data and the extra attributes of equip with new objects built from data.
	/// The method reads base_polish and extras_attr and their nested lists without null checks, so
	/// data must carry all of them. Each polish entry maps attr_type to attribute_type, color to
	/// color, cur_value to currPro, lock_index to index and max_value to maxPro.
	/// </summary>
	public static void SetEquipWashInfo(EquipVO equip,ProtoEquip data)
	{	// 装备洗练 
		equip.washInfo = new EquipWashInfo();
		equip.washInfo.processValue = data.base_polish.process_value;
		
		// Copies the current polish entries into currWashInfo, keeping server order.
		for(int j = 0; j < data.base_polish.cur_polish_info.equip_polish_info.Count;j++)
		{
			EquipWashGroupVO washGroup = new EquipWashGroupVO();
			washGroup.attribute_type = data.base_polish.cur_polish_info.equip_polish_info[j].attr_type;
			washGroup.color = data.base_polish.cur_polish_info.equip_polish_info[j].color;
			washGroup.currPro = data.base_polish.cur_polish_info.equip_polish_info[j].cur_value;
			washGroup.index = data.base_polish.cur_polish_info.equip_polish_info[j].lock_index;
			washGroup.maxPro = data.base_polish.cur_polish_info.equip_polish_info[j].max_value;
			equip.washInfo.currWashInfo.Add(washGroup);
		}
		
		// Copies the single-polish entries into singleWashInfo.
		for(int j = 0; j < data.base_polish.single_polish_info.equip_polish_info.Count;j++)
		{
			EquipWashGroupVO washGroup = new EquipWashGroupVO();
			washGroup.attribute_type = data.base_polish.single_polish_info.equip_polish_info[j].attr_type;
			washGroup.color = data.base_polish.single_polish_info.equip_polish_info[j].color;
			washGroup.currPro = data.base_polish.single_polish_info.equip_polish_info[j].cur_value;
			washGroup.index = data.base_polish.single_polish_info.equip_polish_info[j].lock_index;
			washGroup.maxPro = data.base_polish.single_polish_info.equip_polish_info[j].max_value;
			equip.washInfo.singleWashInfo.Add(washGroup);
		}
		
		// Each batch polish result becomes its own list, so batchWashInfo keeps one list per batch
		// entry in order.
		for(int j = 0; j < data.base_polish.batch_polish_info.Count;j++)
		{	List<EquipWashGroupVO> equipList = new List<EquipWashGroupVO>();
			for(int k = 0; k < data.base_polish.batch_polish_info[j].equip_polish_info.Count;k++)
			{
				EquipWashGroupVO washGroup = new EquipWashGroupVO();
				washGroup.attribute_type = data.base_polish.batch_polish_info[j].equip_polish_info[k].attr_type;
				washGroup.color = data.base_polish.batch_polish_info[j].equip_polish_info[k].color;
				washGroup.currPro = data.base_polish.batch_polish_info[j].equip_polish_info[k].cur_value;
				washGroup.index = data.base_polish.batch_polish_info[j].equip_polish_info[k].lock_index;
				washGroup.maxPro = data.base_polish.batch_polish_info[j].equip_polish_info[k].max_value;
				equipList.Add(washGroup);
			}
			equip.washInfo.batchWashInfo.Add(equipList);
		}
		
		equip.superInfo = new List<EquipWashGroupVO>();
		// Extra attributes take their bounds from configuration rather than from the data, so
		// maxPro here is the configured maximum.
		for(int j = 0; j < data.extras_attr.equip_polish_info.Count;j++)
		{
			EquipWashGroupVO washGroup = new EquipWashGroupVO();
			washGroup.attribute_type = data.extras_attr.equip_polish_info[j].attr_type;
			washGroup.color = data.extras_attr.equip_polish_info[j].color;
			washGroup.currPro = data.extras_attr.equip_polish_info[j].cur_value;
			washGroup.index = data.extras_attr.equip_polish_info[j].lock_index;
			// The config path is built from the attribute type, so type 5 looks up
			// "13.ex_proper_data.5". It is read as a two-item [min, max] list. If the lookup
			// returns no list, minPro and maxPro keep their default values.
			List<object> proRange =(JsonUtil.getMiniObject(IntensifyConfig.getConfig(),
			"13.ex_proper_data." + washGroup.attribute_type) as List<object>);
			if(proRange!=null)
			{	washGroup.minPro = Convert.ToInt32(proRange[0]);washGroup.maxPro = Convert.ToInt32(proRange[1]);}
			equip.superInfo.Add(washGroup);
		}
	}
}
