/*
 * Builds pet growth-level cards and title cells from growth and pet configuration and from
 * PetGrowUpVO records. PetGrowUpItem creates its widgets once in OnStart. resetData fills them
 * with fixed text, and setData fills them from a record, the growth config held in objData and the
 * pet detail table in MountAndPetDataCenter. Both methods use labels that OnStart creates, so
 * OnStart must run first. PetTitle is a list cell that shows one title image and its requirement
 * text. It greys the image out while the record's growth level is below that title's threshold. If
 * data arrives before its widgets exist, PetTitle holds the record and applies it later.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class PetGrowUpItem : BasePanel {

	/// <summary>
	/// Color tags indexed by nameColorValue, from 0 to 5; setData closes each tag with "[-]".
	/// </summary>
	string[] nameColor = new string[]{"[ffffff]","[07ff01]","[00deff]","[cc00ff]","[ffb400]","[ff0000]"};

	private UISprite cellBg;
	private UISprite cellGrid;
	private UISprite titleBg;

	private UILabel petName;
	private UILabel petGrowUp;
	private UILabel gongjiLab;
	private UILabel mingzhongLab;
	private UILabel baojiLab;
	private UIAtlasSimpleBg petImage;

	/// <summary>
	/// Growth config keyed by growth level as a string, each entry holding a "property" list;
	/// loaded inside the petImage block of OnStart.
	/// </summary>
	Dictionary<string,object> objData;

	protected override void OnStart ()
	{
		// Each widget is created only when its field is null, so a repeated OnStart call only
		// fills in what is missing.
		if(cellBg == null)
		{
			cellBg = UICreate.createUISprite(gameObject, "defaultBaseboard3", 0, 0, null);
			cellBg.SetDimensions(250, 165);
			cellBg.depth = 1;
			cellBg.name = "cellBg";
		}
		if(cellGrid == null)
		{
			cellGrid = UICreate.createUISprite(gameObject, "single_grid", -75, 0, null);
			cellGrid.SetDimensions(70,70);
			cellGrid.depth = 2;
			cellGrid.name = "cellGrid";
		}
		// This single petImage check covers loading objData and creating every label, so they are
		// created together or not at all.
		if(petImage == null)
		{
			objData = MountEvolutionConfig.getGrowUpConfig();
			petName = UICreate.createLabel(gameObject,LanUtil.getValue("105436"), 0, 0, 100, 30, 20);
			petName.pivot = UIWidget.Pivot.Center;
			petName.transform.localPosition = new Vector3(0, 60, 0);
			petName.depth = 3;

			petGrowUp = UICreate.createYellowLabel(gameObject, LanUtil.getValue("105437"), 0, 0, 100, 30, 20);
			petGrowUp.overflowMethod = UILabel.Overflow.ShrinkContent;
			petGrowUp.pivot = UIWidget.Pivot.Center;
			petGrowUp.alignment = NGUIText.Alignment.Left;
			petGrowUp.transform.localPosition = new Vector3(45, 25, 0);
			petGrowUp.SetDimensions(145, 20);
			petGrowUp.name = "petGrowUp";
			petGrowUp.depth = 3;

			gongjiLab = UICreate.createYellowLabel(gameObject, LanUtil.getValue("105438") + "0", 0, 0, 100, 30, 20);
			gongjiLab.overflowMethod = UILabel.Overflow.ShrinkContent;
			gongjiLab.pivot = UIWidget.Pivot.Center;
			gongjiLab.alignment = NGUIText.Alignment.Left;
			gongjiLab.transform.localPosition = new Vector3(45, -5, 0);
			gongjiLab.SetDimensions(145, 20);
			gongjiLab.name = "gongjiLab";
			gongjiLab.depth = 3;

			mingzhongLab = UICreate.createYellowLabel(gameObject, LanUtil.getValue("105439") + "0", 0, 0, 100, 30, 20);
			mingzhongLab.overflowMethod = UILabel.Overflow.ShrinkContent;
			mingzhongLab.pivot = UIWidget.Pivot.Center;
			mingzhongLab.alignment = NGUIText.Alignment.Left;
			mingzhongLab.transform.localPosition = new Vector3(45, -30, 0);
			mingzhongLab.SetDimensions(145, 20);
			mingzhongLab.name = "mingzhongLab";
			mingzhongLab.depth = 3;

			baojiLab = UICreate.createYellowLabel(gameObject, LanUtil.getValue("105440") + "0", 0, 0, 100, 30, 20);
			baojiLab.overflowMethod = UILabel.Overflow.ShrinkContent;
			baojiLab.pivot = UIWidget.Pivot.Center;
			baojiLab.alignment = NGUIText.Alignment.Left;
			baojiLab.transform.localPosition = new Vector3(45, -55, 0);
			baojiLab.SetDimensions(145, 20);
			baojiLab.name = "baojiLab";
			baojiLab.depth = 3;

			petImage = UICreate.createUIAtlasSimpleBg (gameObject, "", 0f, -10f, 65, 65);
			petImage.setLocation (-75, 0, 0);
			petImage.setDepth (3);
			transform.localScale = Vector3.one;

		}
		if(titleBg == null)
		{
			titleBg = UICreate.createUISprite(gameObject, "titleBg1", 0, 60, null);
			titleBg.SetDimensions(175, 30);
			titleBg.depth = 2;
		}
	}

	/// <summary>
	/// Sets placeholder texts and an icon URL with an empty name; des "currentLvl" selects one
	/// growth heading, and any other value selects the other.
	/// </summary>
	public void resetData(string des){
		petName.text = LanUtil.getValue("105436");
		petImage.Url = UrlManager.ModuleAtlasPath("petIcon","","uiatlas");
		gongjiLab.text = LanUtil.getValue("105441");
		mingzhongLab.text = LanUtil.getValue("105442");
		baojiLab.text = LanUtil.getValue("105443");

		if(des == "currentLvl"){
			petGrowUp.text =LanUtil.getValue("105444");
		}
		else{
			petGrowUp.text = LanUtil.getValue("105445");
		}
	}

	/// <summary>
	/// For des other than "currentLvl" the shown level is one higher: growth_level 3 gives
	/// tmpGrowUpLvl 4. If objData has no key "4", the heading switches to the cap text and stats
	/// come from "3.property".
	/// </summary>
	public void setData(object data,string des){
		PetGrowUpVO vo = data as PetGrowUpVO;
		int tmpGrowUpLvl = vo.growth_level;

		if(des == "currentLvl")
		{
			petGrowUp.text = LanUtil.getValue("105444")+vo.growth_level;
		}
		else
		{
			tmpGrowUpLvl += 1;
			petGrowUp.text = LanUtil.getValue("105445")+tmpGrowUpLvl;
		}

		List<object> nextGrowUpData;
		if (objData.ContainsKey (tmpGrowUpLvl + "")) { //根据生长度 读取下一等级属性
			nextGrowUpData = JsonUtil.getMiniObject (objData, tmpGrowUpLvl + ".property") as List<object>;
		} else {
			petGrowUp.text = LanUtil.getValue("105446");
			// 达到生长度上限显示，最高等级
			nextGrowUpData = JsonUtil.getMiniObject (objData, (tmpGrowUpLvl-1) + ".property") as List<object>;
		}
		
		// The pet must already be in _petDetailInfoDic, since the dictionary indexer throws for a
		// missing key.
		Proto.ProtoBaseBeastInfo vo1 = MountAndPetDataCenter._petDetailInfoDic[vo.petID];
		int t = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(),vo.petTypeID.ToString()+ ".growUpValue");
		petName.text = nameColor[nameColorValue(vo1.ability)] + vo.petName + "[-]";
		string bg = JsonUtil.getString(MountEvolutionConfig.getPetConfig(),vo.petTypeID.ToString() + ".headPortrait");
		petImage.Url = UrlManager.ModuleAtlasPath("petIcon",bg,"uiatlas");
		// Entries 0, 1 and 2 of the property list go to gongjiLab, mingzhongLab and baojiLab in
		// that order, so the list needs at least three items.
		gongjiLab.text = LanUtil.getValue("105438") + nextGrowUpData[0];
		mingzhongLab.text = LanUtil.getValue("105439")  + nextGrowUpData[1];
		baojiLab.text = LanUtil.getValue("105440")+nextGrowUpData[2].ToString ();


	}

	/// <summary>
	/// Checks thresholds "aptitude.5" down to "aptitude.0" and returns the first index that lvl
	/// reaches. With thresholds 0,10,20,30,40,50 and lvl 25, the loop fails at 5, 4 and 3 and
	/// returns 2. It returns -1 when lvl is below all of them.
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
	/// Releases only the pet icon image; the other widgets are left as they are.
	/// </summary>
	public void dispose(){
		if (petImage != null) {
			petImage.Clean ();
		}
	}
}


/// <summary>
/// List cell for one growth title. createChildren builds the widgets, and setData stores the
/// record. When the widgets are missing, setDataTrue sets iswaiting and createChildren replays the
/// stored record.
/// </summary>
public class PetTitle : DragListCell {
	UILabel proLab;
	Dictionary<string,object> growData;
	UIAtlasSimpleBg isFightBG;
	UISprite petGrowUpBG;
	private int currentIndex = 0;
	private PetGrowUpVO itemVO;
	
	public override void clean(){
		if(isFightBG != null){
			isFightBG.Clean();
		}
		base.clean();
	}
	protected override void createChildren(){
		growData = MountEvolutionConfig.getGrowUpConfig();
		proLab = UICreate.createYellowLabel(gameObject,LanUtil.getValue("105447"), 0, 0, 100, 30, 20);
		proLab.pivot = UIWidget.Pivot.Top;
		proLab.depth = 1;
		proLab.transform.localPosition = new Vector3(2,-10,-1);
		
		isFightBG = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("pet","petTitle1","uiatlas"), 0, 10, 126, 35);
		isFightBG.setDepth(1);
		isFightBG.transform.localPosition = new Vector3(6,10,0);
		
		petGrowUpBG = UICreate.createUISprite(gameObject, "defaultBaseboard1", 0, 0, null);
		petGrowUpBG.SetDimensions(280, 90);

		transform.localScale = Vector3.one;
		
		base.createChildren();
		if(iswaiting){
			iswaiting = false;
			setDataTrue(itemVO);
		}
	}

	protected override void setData(object v){
		PetGrowUpVO vo = v as PetGrowUpVO;
		if(vo == null)return;
		itemVO = vo;
		setDataTrue(itemVO);
	}

	private bool iswaiting = false;
	
	/// <summary>
	/// petGrowUpBG being null marks that createChildren has not run yet. The image name uses index
	/// plus one, so index 0 loads "petTitle1s".
	/// </summary>
	private void setDataTrue(PetGrowUpVO vo){
		if(petGrowUpBG == null){
			iswaiting = true;
			return;
		}
		currentIndex = vo.index;
		isFightBG.gameObject.SetActive(true);
		isFightBG.Url = UrlManager.ModuleAtlasPath("pet","petTitle"+(vo.index+1)+"s","uiatlas");
		
		// Below the "title.<index>" threshold, the image loses its red channel and the label turns
		// gray; otherwise the image is set to white.
		if(vo.growth_level < JsonUtil.getInt(growData, "title." + currentIndex)){
			isFightBG.color = new Color(0,isFightBG.color.g,isFightBG.color.b);
			proLab.color = Color.gray;
		}
		else{
			isFightBG.color = Color.white;
		}

		// Joins the "title.<index>" and "titlePro.<index>" config values between two fixed text
		// fragments.
		proLab.text = LanUtil.getValue("105448")+JsonUtil.getInt(growData, "title." + vo.index).ToString()+LanUtil.getValue("105449")+JsonUtil.getInt(growData, "titlePro." + vo.index).ToString();
	}
	
	
}
/// <summary>
/// Plain record passed to PetGrowUpItem.setData and PetTitle.setData; growth_level, index, petID,
/// petTypeID and petName are the fields read here.
/// </summary>
public class PetGrowUpVO{
	public string petName;
	public long petID;
	public int petTypeID;
	public int growth_level;
	public int growth_value;
	public int index;
	public int success_flag;
	public int change_value;
	public int upgrade_flag;	// 是否发生生长等级变化  0:未发生变化 1:发生变化
}
