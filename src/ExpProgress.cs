/*
 * Draws the experience bar on the bottom anchor. A lazily created singleton builds a background, a
 * left-pivoted fill sprite, an icon and ten tick marks in Awake. updateData sizes the fill and
 * recolours the ticks from the player's level and experience against the level table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;
public class ExpProgress : MonoBehaviour {
	
	public ExpProgress ()
	{
		
	}

	private UIPanel uipanel;
	private UISprite bg;
	protected UISlicedSprite pro;
	private UISprite expIcon;
	/// <summary>
	/// Full bar width; ticks are spaced at FULL_EXP_WIDTH/11, which is 99 by integer division, so
	/// ten ticks split the bar into eleven parts.
	/// </summary>
	private int FULL_EXP_WIDTH = 1090;
	private GameObject geBg;
	private const int LINE_NUM = 10;
	private UISprite[] line = new UISprite[LINE_NUM];
	
	private Dictionary<string,object> config;
	
	void Awake() {
		
		config = ConfigManager.getInstance().getMiniJson("level");
		if(bg == null){
			bg = UICreate.createUISprite(gameObject,"expBg",0,11);
			bg.SetDimensions(1140,10);
			bg.name = "expBg";
			bg.transform.localPosition = new Vector3(0, 11, -10);
		}
		if(pro == null){
			pro = NGUITools.AddWidget<UISlicedSprite>(gameObject);
			pro.name = "Foreground";
			pro.pivot = UIWidget.Pivot.Left;
			pro.atlas = MyUISettings.atlas;
			pro.spriteName = "expFg";
			// Starts 40 in from the background's left edge; the left pivot makes SetDimensions
			// grow the fill rightwards from this fixed point.
			pro.transform.localPosition = new Vector3(-bg.localSize.x / 2 + 40 , 11, 0);
			pro.depth = 1;
			pro.SetDimensions(1,8);//进度条
		}	
		if(expIcon == null){
			expIcon = UICreate.createUISprite(gameObject,"exp",0,0);
			expIcon.pivot = UIWidget.Pivot.Left;
			expIcon.SetDimensions(50, 20);
			expIcon.depth = 3;
			expIcon.name = "expIcon";
			expIcon.transform.localPosition = new Vector3(-bg.localSize.x / 2, 15, 0);
		}
		if(geBg == null){
			// Tick holder starts at the same x as the fill, so ticks land at 99, 198 and so on up
			// to 990.
			geBg = UICreate.createGameObject(gameObject,-bg.localSize.x / 2+ 40,11,0);
			geBg.name = "lineArray";
			int unidisance = 0;
			unidisance += FULL_EXP_WIDTH/11;
			for (int i=0; i<LINE_NUM; i++) {
				line[i] = UICreate.createUISprite(geBg.gameObject,"expFgCut",unidisance,0);
				line[i].transform.localScale = Vector3.one;
				line[i].SetDimensions(6,10);
				line[i].depth = 3;
				line[i].color = new Color(1f,1f,1f,.5f);
				unidisance += FULL_EXP_WIDTH/11;
			}	
		}
		if ( uipanel == null ){
			uipanel = gameObject.AddComponent<UIPanel>();
			uipanel.depth = 15;
		}
	}

	public void updateData()
	{
		int lvl = PlayerData.getInstance().data.lvl;
		// Levels above 1000 are taken modulo 1000, so 1005 reads the table row for level 5.
		if(PlayerData.getInstance().data.lvl > 1000)
			lvl = PlayerData.getInstance().data.lvl % 1000;
		int currentexp = 0;
		// At or above top_level the bar is simply drawn full.
		if (lvl < Convert.ToInt32(config["top_level"]))
		{
			List<object> arr = JsonUtil.getMiniObject(config,lvl.ToString()) as List<object>;
			long maxexp = long.Parse(arr[0].ToString());
			// Fill is exp/maxexp capped at 1: maxexp 1000 and exp 250 give 1090*0.25, truncated to
			// 272.
			float curpro = (float)(PlayerData.getInstance().data.exp/(float)maxexp);
			float w = FULL_EXP_WIDTH * (curpro > 1 ? 1:curpro);
			pro.SetDimensions((int)w, 8);//进度条
			// Tick i stands for (i+1)*(maxexp/11); ticks at or above the player's exp use the
			// background sprite, those below use the fill sprite. With maxexp 1100 and exp 250,
			// ticks 0 and 1 (100, 200) look filled.
			for(int i=0;i<LINE_NUM;i++)
			{		
				//更改图片贴上经验条线
				line[i].spriteName = (i+1)*(maxexp/11) >= PlayerData.getInstance().data.exp?"expBgCut":"expFgCut";
				if((i+1)*(maxexp/11) >= PlayerData.getInstance().data.exp)
					currentexp++;			
			}
		}else{
			pro.SetDimensions(FULL_EXP_WIDTH, 8);	
		}
	}
	
	private static ExpProgress instance;
	
	/// <summary>
	/// Lazily created under the bottom anchor, scaled by winScale and placed 6 below it.
	/// </summary>
	public static ExpProgress getInstance(){
		if(instance == null){
			GameObject go = new GameObject();		
			GameObject nGui = DataUtils.getBottomMiddleGo;
			instance = go.AddComponent<ExpProgress>();
			go.name = "ExpProgress";
			go.transform.parent = nGui.transform;
			
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GlobalVar.winScale,GlobalVar.winScale,GlobalVar.winScale);
			instance.gameObject.transform.localPosition = new Vector3(0, -6 , 0);
		}
		return instance;
	}
}
