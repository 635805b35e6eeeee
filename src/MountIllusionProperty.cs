/*
 * Shows a window comparing the seven illusion property values at the current level with those at
 * the next level. getInstance keeps one shared instance, and showWindow stores the level before
 * show, because OnStart reads it once the rows exist. initUI builds seven rows of label, arrow and
 * next-value label, and setdata then fills them from the "illusionProperty" config. Closing cleans
 * the arrow images and unloads the module atlas resource.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MountIllusionProperty : Window {

	private int level;

	private List<UILabel> nowPropList = new List<UILabel>();

	private List<UILabel> nextPropList = new List<UILabel>();

	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	
	private static MountIllusionProperty instance;

	private Dictionary<string,object> config;

	/// <summary>
	/// setdata depends on the labels and the config that initUI sets up, so the order of these
	/// calls matters.
	/// </summary>
	protected override void OnStart(){
		initUI();
		setdata();
		z = -600;
		updateReaderQ(3410);
	}

	void initUI(){
		setSize(422,378);
		setBGStyle("defaultBaseboard0");

		config = MountEvolutionConfig.getConfig();

		UISprite bg = UICreate.createUISprite(content, "defaultBaseboard7", 210, -159);
		bg.SetDimensions(374, 298);
		bg.depth = 1;
		
		UISprite bg_top = UICreate.createUISprite(content, "titleBg7", 210, 13);
		bg_top.SetDimensions(392, 33);
		bg_top.depth = 1;
		
		// Rows step down 37 units from y = -63, so row 0 sits at -63 and row 6 at -285.
		for(int i = 0 ;i < 7 ;i ++){
			UIAtlasSimpleBg arrow = UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("sworn", "arrow", "uiatlas"),
			                                               222,-63 - 37 * i);
			arrow.depth = 2;
			cleanList.Add(arrow);
			
			// Each row's label starts with its own language text, and the value is appended later.
			int languageId = 110714 + i;
			UILabel lblNowProp = UICreate.createLabel(content,LanUtil.getValue(languageId),37,-63 - 37 * i);
			lblNowProp.name = "lblNowProp" + i;
			lblNowProp.effectStyle = UILabel.Effect.None;
			lblNowProp.depth = 2;
			nowPropList.Add(lblNowProp);
			
			UILabel lblNextProp = UICreate.createLabel(content,"",284,-63 - 37 * i);
			lblNextProp.name = "lblNextProp" + i;
			lblNextProp.effectStyle = UILabel.Effect.None;
			lblNextProp.depth = 2;
			lblNextProp.color = Color.green;
			nextPropList.Add(lblNextProp);
		}
		
		
		UISprite cutoffRule = UICreate.createUISprite(content,"cutoffRule2",209,-44);
		cutoffRule.depth = 2;
		cutoffRule.SetDimensions(350,3);
		
		UILabel lblNow = UICreate.createLabel(content, LanUtil.getValue(110712),
		                                      117, -29);
		lblNow.name = "lblNow";
		lblNow.effectStyle = UILabel.Effect.None;
		lblNow.depth = 2;
		
		
		UILabel lblNext = UICreate.createLabel(content, LanUtil.getValue(110713),
		                                       282, -29);
		lblNext.name = "lblNext";
		lblNext.effectStyle = UILabel.Effect.None;
		lblNext.depth = 2;
		
		UILabel lblTitle = UICreate.createLabel(bg_top.gameObject, LanUtil.getValue(110762),
		                                        -38, 0);
		lblTitle.name = "lblTitle";
		lblTitle.effectStyle = UILabel.Effect.None;
		lblTitle.depth = 2;
	}

	void setdata(){
		// Each level entry must hold at least seven values, one for each row.
		List<object> now = JsonUtil.getMiniObject(config,"illusionProperty." + level) as List<object>;
		
		List<object> next = null;
			
		var dic = JsonUtil.getMiniObject(config,"illusionProperty") as Dictionary<string,object>;
			
		// With ten level entries, any level below ten reads level+1; at level ten, the next column
		// stays empty.
		int count = dic.Count;
		if(level < count){
			next = JsonUtil.getMiniObject(config,"illusionProperty." + (level + 1)) as List<object>;
		}
		
		for(int i = 0 ;i < nowPropList.Count ;i ++){
			// The value is appended to the language prefix instead of replacing it.
			nowPropList[i].text += now[i].ToString();
			if(next != null) nextPropList[i].text = next[i].ToString();
		}
	}

	override public void destroy(){
		// Only the arrow images are listed here; the labels and sprites go away with the window.
		for(int i = 0;i < cleanList.Count;i ++){
			cleanList[i].Clean();
		}
		cleanList.Clear();
		
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("mountIllusion", "uiatlas"));
		LoadManager.UnloadUnusedAssets();
		base.destroy ();
	}

	public static MountIllusionProperty getInstance(){
		if(instance == null){
			GameObject allNew = new GameObject();
			instance = allNew.AddComponent<MountIllusionProperty>();
			allNew.name = "MountIllusionProperty";
		}
		return instance;
	}

	internal void showWindow(int level)
	{
		this.level = level;
		show ();
	}
}
