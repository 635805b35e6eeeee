/*
 * Draws one skill: a background sprite, a name label, a hidden level label, a hidden lock icon
 * and, if wanted, an effect model loaded from an asset bundle. Start loads the config and creates
 * each widget if missing, so most other methods need Start to have run. setNameAndLvl fills the
 * text and starts the asynchronous effect load. loadlightenEffectComplete instantiates the effect
 * only if the bundle still matches the current skillID. resetFun and dispose destroy the effect
 * and clear skillID.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;

public class PetSkillItem : MonoBehaviour {

    /// <summary>
    /// Shared between the load request and its callback, which ignores bundles that lack this name.
    /// </summary>
    private string skillID = "";
    private GameObject skillImage;

    /// <summary>
    /// When false, setNameAndLvl never requests the effect.
    /// </summary>
    public bool isCreateEffect = true;

    private UISprite skillitemBG;

	private UILabel nameLab;
	private UILabel lvlLab;
	//宠物技能数据
	private Dictionary<string, object> skillData;

    private UISprite lockBg;

	// Use this for initialization
	void Start () {
		
		skillData = MountEvolutionConfig.getSkillConfig();
		
		if (skillitemBG == null)
        {
            skillitemBG = UICreate.createUISprite(this.gameObject, "hangBtnNormal", 0, 0);
            skillitemBG.SetDimensions(92, 92);
            skillitemBG.name = "hangBtnClick";
            skillitemBG.depth = 1;
        }
		//这需要反选位置
		if (nameLab == null)
        {
            nameLab = UICreate.createLabel(this.gameObject, "", -50, 0, 100, 30, 20);
            nameLab.depth = 5;
			nameLab.overflowMethod = UILabel.Overflow.ShrinkContent;
            nameLab.alignment = NGUIText.Alignment.Center;
            nameLab.SetDimensions(100, 20);
            nameLab.name = "nameLab";
        }

		if (lvlLab == null)
        {
            lvlLab = UICreate.createLabel(this.gameObject, "", -15, -20, 100, 30, 20);
            lvlLab.depth = 2;
            lvlLab.name = "lvlLab";
            lvlLab.gameObject.SetActive(false);
        }

        if (lockBg == null)
        {
            lockBg = UICreate.createUISprite(this.gameObject, "petskillLock", 26, 30);
            lockBg.depth = 2;
            lockBg.gameObject.SetActive(false);
        }
	}

	//大特效
	public void SetEffect( bool isShow ) {
		
		if (skillImage != null) skillImage.gameObject.SetActive(isShow);
		
	}

    //设置技能点名字
    public void SetName( string needText)
    {
		nameLab.text = needText;
    }

    public void dispose()
    {
           
        if (skillImage != null)
        {
            GameObject.Destroy(skillImage);
            skillImage = null;
        }
        skillID = "";
    }

    public void setNameAndLvl(ProtoBeastSkill psvo)
    {
		// A skill_id of 0 leaves the item untouched.
		if(psvo.skill_id == 0)
			return;
        if ( nameLab != null) {
			// quality counts from 1, so quality 3 reads "skillColor.2"; that string prefixes the
			// name.
			string quality = JsonUtil.getString(skillData,"skillColor."+(psvo.quality-1));
			nameLab.text = quality + JsonUtil.getString(skillData,psvo.skill_id+".name");
			lvlLab.text =  "LV." + psvo.skill_level;
        }
        //以下是技能特效
        skillID = psvo.skill_id.ToString();
        int skillIDi = Convert.ToInt32(skillID);
        // Ids at or below 418100050 lose 100000 to form the effect asset name; for example,
        // 418100050 becomes 418000050, while 418100051 stays as it is.
        if (skillIDi <= 418100050) skillIDi -= 100000;
        skillID = skillIDi.ToString();
        if (isCreateEffect) LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(skillID, "effects/petMount"), loadlightenEffectComplete, null, null, null, 2);
    }

	public void setProDepth( int depth) {
	}

	public void setBG( string name ) {
		if(skillitemBG!=null){
			skillitemBG.spriteName = name;
		}
	}

	public GameObject GetBg() {
		if (skillitemBG != null) return skillitemBG.gameObject;
		return null;
	}

    /// <summary>
    /// lockBg exists only after Start, so calling earlier throws.
    /// </summary>
    public void showLockBg( bool isShow)
    {
        this.lockBg.gameObject.SetActive(isShow);
    }

    void loadlightenEffectComplete(LoadParam param)
    {
		// No effect is created while MountWindow is open.
		if(MountWindow.instance != null){
			return;
		}
		// Unity reports a destroyed component as null, so a load that finishes after destruction
		// stops here.
		if (this == null)
		{
			return;
		}
        // After OnDestroy skillID is null, and resetFun or a newer request changes it, so a bundle
        // loaded for a different skill is dropped.
        if (skillID == null || !param.assetbundle.Contains(skillID)) return;

        if (skillImage != null)
        {
            GameObject.Destroy(skillImage);
            skillImage = null;
        }
        skillImage = Instantiate(param.assetbundle.Load(skillID, typeof(GameObject))) as GameObject;
        skillImage.transform.parent = this.gameObject.transform;
        skillImage.transform.localScale = new Vector3(1, 1, 1);
        skillImage.transform.eulerAngles = new Vector3(0, 180, 180);
        skillImage.transform.localPosition = new Vector3(0, 0, 0);
        skillImage.SetActive(true);

        EffectUitl.resetShader(skillImage.transform);
        // The loaded resource is released once the instance has been created from it.
        LoadManager.getInstance().removeResource((UrlManager.ModelPath(skillID, "effects/petMount")));
    }

    void OnDestroy()
    {
        skillID = null;
    }

    public void resetFun()
    {
        // Only resets once Start has created the labels; it also restores the default background
        // and hides the lock icon.
        if (nameLab != null)
        {
            nameLab.text = "";
            lvlLab.text = "";
            skillID = "";
            GameObject.Destroy(skillImage);
            skillImage = null;
            skillitemBG.spriteName = "hangBtnNormal";
            this.lockBg.gameObject.SetActive(false);
        }
    }

	public GameObject GetEffect() {
		if (skillImage != null) return skillImage;
		return null;
	}
}
