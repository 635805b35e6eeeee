/*
 * Builds one selectable tile in the achievement type strip. Start creates the tile's sprites, two
 * labels and a click listener as children of its own game object, then schedules setData. setData
 * reads the assigned data entry and the achievement config to fill in the name, a done/total count
 * and a progress sprite. The owning window writes data before Start runs and calls setBgLight to
 * mark the chosen tile, and clean releases the sprite widgets when the window is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;


public class AchievementListBall : MonoBehaviour
{
	/// <summary>
	/// 成就名称
	/// </summary>
	private UILabel name;
	
	/// <summary>
	/// 完成进度
	/// </summary>
	private UILabel targetText;
	
	/// <summary>
	/// 完成要求
	/// </summary>
	private UIAtlasSimpleBg finishImage;
	
	/// <summary>
	/// 高亮边框
	/// </summary>
	private UIAtlasSimpleBg highLightImage;
	
	/// <summary>
	/// 背景图片 正常
	/// </summary>
	private UIAtlasSimpleBg bgImage;
	/// <summary>
	/// 背景高亮
	/// </summary>
	private UIAtlasSimpleBg bgLightImage;
	
	/// <summary>
	/// 边框背景图片
	/// </summary>
	private UIAtlasSimpleBg frameBase;
	
	/// <summary>
	/// 当前数据
	/// </summary>
	private Hashtable currData;
	
	/// <summary>
	/// Whole achievement config; setData looks up this tile's type entry in it and reads that
	/// entry's "name" and "detail" list.
	/// </summary>
	private Dictionary<string, object> objData;
	private Dictionary<string, object> typedata;
	
	private UIAtlasUIFilledSprite processImage;
	
	//接受当前指定类型的成就
	public object data;
	
	/// <summary>
	/// Last value passed to setBgLight, kept so that a highlight requested before Start, when
	/// bgLightImage does not exist yet, is still applied once Start creates that sprite.
	/// </summary>
	bool selected = false;
	
	public AchievementListBall ()
	{
		
	}
	
	private void Start ()
	{
		objData = AchievementConfig.getConfig ();
		
		//完成状态
		finishImage = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("achievement", "listCompleteTip", "uiatlas"), 0, 3, 92, 44, -0.1f);
		finishImage.setDepth(5);
		
		highLightImage = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("achievement", "listHighLight", "uiatlas"), -3, -5, 102, 98, -0.1f);
		highLightImage.setDepth(4);
		
		processImage = UICreate.createUIAtlasUIFilledSprite(this.gameObject, "", 0, 0, 79, 73, 0);
	
		processImage.setDepth(1);
		
		
		frameBase = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("achievement", "listBg", "uiatlas"), 0, -4, 84, 84, 0);
		
		
		//名称
		name = UICreate.createLabel (this.gameObject, "", 0, -36, 100, 30, 20);
		name.depth = 7;
		name.applyGradient = true;
		name.name = "name";
		name.gradientBottom = new Color(255/255f,216/255f,73/255f);
		name.effectStyle = UILabel.Effect.DropShadow;
		name.effectDistance = new Vector2(1.0f,1.0f);
		name.pivot = UIWidget.Pivot.Center;
		name.fontSize = 20;
		name.transform.localPosition = new Vector3(0, -36, 0);
		
		//提示文字
		targetText = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
		targetText.name = "targetText";
		targetText.pivot = UIWidget.Pivot.Center;
		targetText.depth = 4;
		targetText.transform.localPosition = Vector3.zero;
		targetText.fontSize = 24;
		
		bgImage = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("achievement", "listBg_normal", "uiatlas"), 0, 0, 96, 102, 0.1f);
		bgImage.setDepth(2);
		bgLightImage = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("achievement", "listBg_click", "uiatlas"), -1, -1, 104, 110, 0.1f);
		bgLightImage.setDepth(2);
		// The highlight is hidden first and then set from selected, so a setBgLight call made
		// before Start takes effect here.
		bgLightImage.gameObject.SetActive (false);
		bgLightImage.gameObject.SetActive (selected);
		
		gameObject.AddComponent<UIEventListener>().onClick = onAllClick;
		
		// setData writes to the labels and the progress sprite created above, so it is deferred
		// until 0.1 s after Start.
		Invoke ("setData", 0.1f);
	}
	
	/// <summary>
	/// Expects data to be a Hashtable with "type" and "finishNum" entries, as built by
	/// AchievementWindow.setTypeData; returns without filling anything if the config has no entry
	/// for that type.
	/// </summary>
	private void setData ()
	{
		currData = data as Hashtable;
		typedata = JsonUtil.getMiniObject(objData,currData["type"].ToString() ) as Dictionary<string, object>;
		if (typedata == null)
			return;
		
		name.text = typedata ["name"].ToString ();
		
		// A type counts as complete when its done count reaches the number of entries in its
		// "detail" list; the count text is then cleared and the finished badge shown, otherwise
		// the text reads for example "3/8".
		if( Convert.ToInt16( currData["finishNum"] ) >= (typedata["detail"] as List<object>).Count ) {
			targetText.text = "";
			setFinish(true);
		} else {
			targetText.text = Convert.ToInt16( currData["finishNum"] ) + "/"+ (typedata["detail"] as List<object>).Count;
			setFinish(false);
		}
		
		float currValue = float.Parse(currData["finishNum"].ToString());
		float countValue = float.Parse( (typedata["detail"] as List<object>).Count.ToString() );
		
		// The fraction done picks one of four progress sprites and sets the fill: with 3 of 8
		// done, 0.375 is above 0.25 and at most 0.5, so level2 is used with fill 0.375.
		float currImg = currValue / countValue;
		
		if(currImg <= 0.25f){
			processImage.Url = UrlManager.ModuleAtlasPath("achievement","level1","uiatlas");
		}else if(currImg <= 0.5f){
			processImage.Url = UrlManager.ModuleAtlasPath("achievement","level2","uiatlas");
		}else if(currImg <= 0.75f){
			processImage.Url = UrlManager.ModuleAtlasPath("achievement","level3","uiatlas");
		}else{
			processImage.Url = UrlManager.ModuleAtlasPath("achievement","level4","uiatlas");
		}
		
		processImage.setFillAmount(currImg);
	}
	
	/// <summary>
	/// Sends the tile's type as an int with the clickAchievement_Type_List notification; currData
	/// is only set once setData has run.
	/// </summary>
	private void onAllClick (GameObject gameObject)
	{
		AudioUtil.playClickBtnSound ();
		AppFacade.getInstance ().SendNotification ("clickAchievement_Type_List", Convert.ToInt32 (currData ["type"]));
	}
	
	/// <summary>
	/// Always records the state; the highlight sprite is toggled only once Start has created it.
	/// </summary>
	public void setBgLight(bool light){
		selected = light;
		if (bgImage != null && bgLightImage != null){
			bgLightImage.gameObject.SetActive (light);
		}
	}
	
	private void setFinish (bool finish)
	{
		finishImage.gameObject.SetActive (finish);
	}

	/// <summary>
	/// Cleans and drops each sprite widget that still exists, so a second call does nothing
	/// further; the two labels are left as they are.
	/// </summary>
	public void clean(){
		if (finishImage != null){
			finishImage.Clean();
			finishImage = null;
		}
		if (highLightImage != null){
			highLightImage.Clean();
			highLightImage = null;
		}
		if (bgImage != null){
			bgImage.Clean();
			bgImage = null;
		}
		if (bgLightImage != null){
			bgLightImage.Clean();
			bgLightImage = null;
		}
		if (frameBase != null){
			frameBase.Clean();
			frameBase = null;
		}
		if (processImage != null) {
			processImage.Clean();
			processImage = null;
		}
	}
}
