/*
 * Shows a pet's nickname colored by its aptitude tier, plus a title sprite chosen by its growth
 * level. Data may arrive before Start builds the label; setTitleAndName then stores it and sets
 * isChange, and initUI applies it once the label exists. The thresholds come from the growUp
 * config: the aptitude list sets the colors and title.0 to title.3 set the titles.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class PetTitleAndName : MonoBehaviour
{	
	/// <summary>
	/// Indexed by the aptitude tier found in setData, so its entries line up with the aptitude
	/// thresholds.
	/// </summary>
	private string[] nameColor = new string[]{"[ffffff]","[07ff01]","[00deff]","[ff45e7]","[ffb400]","[ff0000]"};
	
	private UILabel nameLabel;
	private UISprite titleSprite;

	private List<Vector3> titlePosVect3;
	private List<object> growUpData;

	private void Start()
	{
		growUpData = AssemblyCSharp.JsonUtil.getMiniObject(MountEvolutionConfig.getGrowUpConfig(), "aptitude") as List<object>;
		initUI();
	}
	
	private void initUI()
	{
		nameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		nameLabel.name = "nameText";
		nameLabel.depth = 0;
		nameLabel.pivot = UIWidget.Pivot.Bottom;
		nameLabel.transform.localPosition = Vector3.zero;
		nameLabel.transform.localScale = Vector3.one;
		nameLabel.effectStyle = UILabel.Effect.Shadow;
		nameLabel.effectColor = Color.black;
		nameLabel.applyGradient = true;
		nameLabel.gradientTop = Color.white;
		
		isCreated = true;
		if(isChange){
			setData();
			isChange = false;
		}
	}
	
	bool isChange = false;
	bool isCreated  = false;
	AssemblyCSharp.PetData currentPetData = null;
	public void setTitleAndName(AssemblyCSharp.PetData data){
		if(data==null)
			return;
		currentPetData = data;
		if(isCreated){
			setData();
		}else
		{
			isChange = true;
		}
	}
	private void setData(){
		int index = isHaveTitle(currentPetData.growth_lvl);
			// Scans from the highest threshold down; for example, thresholds [0,40,80] with
			// ability 55 stop at i=1. If the ability is below every threshold, the text is left
			// unchanged.
			for(int i=growUpData.Count-1;i>=0;i--){
				if(currentPetData.ability>=Convert.ToInt16(growUpData[i])){
					nameLabel.text = nameColor[i]+currentPetData.nickname+"[-]";
					break;
				}
			}
		if(index >=0){
			if(titlePosVect3 == null){
				titlePosVect3 = new List<Vector3>();
				titlePosVect3.Add(new Vector3(-72f, -5f, 0f));
				titlePosVect3.Add(new Vector3(-72f, -5f, 0f));
				titlePosVect3.Add(new Vector3(-72f, -5f, 0f));
				titlePosVect3.Add(new Vector3(-72f, -5f, 0f));
			}
			if(titleSprite==null)
			{
				titleSprite = UICreate.createUISprite(gameObject,"petTitle"+(index+1) ,0,0,null,null);
				titleSprite.name = "titleSprite";
				titleSprite.pivot = UIWidget.Pivot.Right;
				// Places the sprite relative to the label's left edge; a width of 100 gives x = 0
				// - 50 + 51 = 1.
				titleSprite.transform.localPosition = new Vector3(nameLabel.transform.localPosition.x - nameLabel.width/2+51f ,-5f, 0f);
			}else{
				titleSprite.transform.localPosition = new Vector3(nameLabel.transform.localPosition.x - nameLabel.width/2+51f ,-5f, 0f);
			}
			// The sprite name is petTitle1 to petTitle4, one above the title index.
			titleSprite.spriteName = "petTitle"+(index+1);
		}
	}
	
	private int isHaveTitle(int lvl){
		// Returns the highest title index whose threshold lvl meets, or -1 if none; the config is
		// read on each call.
		for(int i=3;i>=0;i--){
			if(lvl>=JsonUtil.getInt(MountEvolutionConfig.getGrowUpConfig(),"title."+i))
				return i;
		}
		return -1;
	}
}
